using System;

using Engine.Audio;
using Engine.UserInterface;

namespace ReefShot
{
	/// <summary>
	/// Holds the pages outside the levels. Without a page type it starts with the intro, which
	/// leads to the title page.
	/// </summary>
	public class MainMenu : Menu
	{
		public MainMenu()
		{
			this.HoverSound = new SoundPlayer("sounds\\hover.wav", 0.0f);
			this.ClickSound = new SoundPlayer("sounds\\click.wav", 0.0f);

			this.Cursor = new Cursor();
			this.Cursor.HotspotX = 2;
			this.Cursor.HotspotY = 2;
			this.Cursor.LoadImages(new string[] {
				"interface\\cursor_normal.psd", "interface\\cursor_active.psd" });
			this.Cursor.ImageIndex = 0;

			// The first page added is the active one.
			this.Pages.Add(new Intro());
			this.Pages.Add(new TitlePage());

			mapPage_ = new MapPage();
			this.Pages.Add(mapPage_);

			this.Pages.Add(new OptionsPage());
			this.Pages.Add(new DemoEndPage());
			this.Pages.Add(new Briefing());
		}

		/// <summary>
		/// Creates the menu with the page of the given type active.
		/// </summary>
		public MainMenu(Type pageType)
			: this()
		{
			this.ActivePage = this.Pages[pageType];
		}

		public MapPage MapPage
		{
			get { return mapPage_; }
		}

		private MapPage mapPage_;
	}
}
