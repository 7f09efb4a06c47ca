/*
 * Defines the in-game menu and its pause page. PausePage stacks seven buttons in slots of the
 * "SelectionBar" layer's size and moves a hover background and selection bar to whichever of them
 * has focus. Back and Quit share one yes/no popup, and the popup label's TextId is what tells the
 * yes button which action to run. InGameMenu owns the pause, briefing, debriefing, options and
 * help pages and uses Escape to open or close them. No active page means the game is running.
 * PausePage.GameWorld must be set before the page is activated, because activation reads the
 * world's StillCamera.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using Engine.Audio;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Framework;
using Engine.Input;
using Engine.Math;
using Engine.ObjectSystem;
using Engine.UserInterface;

using ReefShot.ObjectSystem;

namespace ReefShot
{
	public class PausePage : Page
	{
		public PausePage()
		{
			this.LoadLayeredImage("interface\\pause_menu.psd");

			// Start with the plain background. OnPaint shows the hover background and bar only
			// while a menu button has focus, and the popup stays hidden until ShowPopup.
			this.Geometry.Layers["BackgroundNormal"].Visible = true;
			this.Geometry.Layers["BackgroundHover"].Visible = false;
			this.Geometry.Layers["SelectionBar"].Visible = false;
			this.Geometry.Layers["PopupBackground"].Visible = false;

			// The SelectionBar rectangle serves as the first button's slot, and button n sits at Y
			// + Height * n. For example, with Y = 200 and Height = 40, Quit (n = 6) sits at y =
			// 440.
			GeometryLayer layer = this.Geometry.Layers["SelectionBar"];

			btnResume_ = new Button("pause_menu_resume", layer.X, layer.Y, layer.Width, layer.Height);
			btnResume_.TextColorFocused = Color3.White;
			// Leaving no page active returns to play, and InGameMenu's Escape handler reopens the
			// pause page from that state.
			btnResume_.Click += delegate(object a, EventArgs b) { Menu.ActivePage = null; };
			this.Widgets.Add(btnResume_);

			btnRestart_ = new Button("pause_menu_restart", layer.X, layer.Y + layer.Height,
				layer.Width, layer.Height);
			btnRestart_.TextColorFocused = Color3.White;
			btnRestart_.Click += delegate(object a, EventArgs b) { gameWorld_.Finish(WorldFinishStatus.Replay); };
			this.Widgets.Add(btnRestart_);

			// The initial text id is replaced by UpdateRecordButtonText every time the page is
			// activated.
			btnRecord_ = new Button("pause_menu_save_on", layer.X, layer.Y + layer.Height * 2,
				layer.Width, layer.Height);
			btnRecord_.TextColorFocused = Color3.White;
			btnRecord_.Click += delegate(object a, EventArgs b) { ToggleRecordMode(); };
			this.Widgets.Add(btnRecord_);

			btnOptions_ = new Button("pause_menu_options", layer.X, layer.Y + layer.Height * 3,
				layer.Width, layer.Height);
			btnOptions_.TextColorFocused = Color3.White;
			btnOptions_.Click += delegate(object a, EventArgs b) { Menu.ActivePage = Menu.Pages[typeof(OptionsPage)]; };
			this.Widgets.Add(btnOptions_);

			btnHelp_ = new Button("pause_menu_help", layer.X, layer.Y + layer.Height * 4,
				layer.Width, layer.Height);
			btnHelp_.TextColorFocused = Color3.White;
			btnHelp_.Click += delegate(object a, EventArgs b) { Menu.ActivePage = Menu.Pages[typeof(HelpPage)]; };
			this.Widgets.Add(btnHelp_);

			btnBack_ = new Button("pause_menu_back", layer.X, layer.Y + layer.Height * 5,
				layer.Width, layer.Height);
			btnBack_.TextColorFocused = Color3.White;
			// The question's TextId has to be set before the popup opens, because btnYes_ later
			// compares it to choose between the main menu and quitting.
			btnBack_.Click += delegate(object a, EventArgs b) { label_.TextId = "generic_back_question"; ShowPopup(); };
			this.Widgets.Add(btnBack_);

			btnQuit_ = new Button("pause_menu_quit", layer.X, layer.Y + layer.Height * 6,
				layer.Width, layer.Height);
			btnQuit_.TextColorFocused = Color3.White;
			btnQuit_.Click += delegate(object a, EventArgs b) { label_.TextId = "generic_quit_question"; ShowPopup(); };
			this.Widgets.Add(btnQuit_);

			label_ = Label.FromGeometryLayer(this.Geometry.Layers["PopupBackground"], -40, -40);
			label_.TextAlignment = TextAlignment.CenterCenter;
			label_.SetTextColor(Color3.White);
			label_.Visible = false;
			this.Widgets.Add(label_);

			btnYes_ = Button.FromGeometryLayers(
				this.Geometry.Layers["YesButtonNormal"], this.Geometry.Layers["YesButtonHover"]);
			btnYes_.TextId = "generic_yes";
			btnYes_.SetTextOffset(-3, -3);
			btnYes_.Click += delegate(object a, EventArgs b)
				{
					// Any text other than the back question, including the quit question, leads to
					// Quit.
					if (label_.TextId == "generic_back_question")
						GoToMainMenu();
					else
						Quit();
				};
			btnYes_.Visible = false;
			this.Widgets.Add(btnYes_);

			btnNo_ = Button.FromGeometryLayers(
				this.Geometry.Layers["NoButtonNormal"], this.Geometry.Layers["NoButtonHover"]);
			btnNo_.TextId = "generic_no";
			btnNo_.SetTextOffset(-3, -3);
			btnNo_.Click += delegate(object a, EventArgs b) { HidePopup(); };
			btnNo_.Visible = false;
			this.Widgets.Add(btnNo_);

			this.Font = new RenderableFont("fonts\\CPMono_v07_Plain_0.otf", 20.0f);
		}

		/// <summary>
		/// Hidden from property browsers. Restart, record, back and activation all dereference
		/// gameWorld_, so it must be assigned first.
		/// </summary>
		[Browsable(false)]
		public GameWorld GameWorld
		{
			get { return gameWorld_; }
			set { gameWorld_ = value; }
		}

		/// <summary>
		/// The getter reads only label_.Visible. The setter shows or hides the popup layer, label
		/// and yes/no buttons together, and disables the seven menu buttons so they can't be
		/// clicked behind the popup.
		/// </summary>
		private bool PopupVisible
		{
			get { return label_.Visible; }
			set
			{
				this.Geometry.Layers["PopupBackground"].Visible = value;
				btnResume_.Enabled = !value;
				btnRestart_.Enabled = !value;
				btnRecord_.Enabled = !value;
				btnOptions_.Enabled = !value;
				btnHelp_.Enabled = !value;
				btnBack_.Enabled = !value;
				btnQuit_.Enabled = !value;
				btnYes_.Visible = value;
				btnNo_.Visible = value;
				label_.Visible = value;
			}
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			// The camera's record mode may have changed while the page was away, so the button
			// text is refreshed on each activation.
			UpdateRecordButtonText();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Only a focused main menu button moves the highlight. Focus on yes or no, or no
			// focus, shows the plain background.
			Button button = this.FocusedWidget as Button;
			if (button != null && this.FocusedWidget != btnYes_ && this.FocusedWidget != btnNo_)
			{
				this.Geometry.Layers["BackgroundNormal"].Visible = false;
				// The hover background shifts by the focused button's distance from the first
				// button. Focused Options, at Y + 3 * Height, moves it down by 3 * Height.
				this.Geometry.Layers["BackgroundHover"].Transformation = AffineTransform.Translation(
					new Vector3(0, button.Y - btnResume_.Y, 0));
				this.Geometry.Layers["BackgroundHover"].Visible = true;
				this.Geometry.Layers["SelectionBar"].SetBounds(button.X, button.Y, button.Width, button.Height);
				this.Geometry.Layers["SelectionBar"].Visible = true;
			}
			else
			{
				this.Geometry.Layers["BackgroundNormal"].Visible = true;
				this.Geometry.Layers["BackgroundHover"].Visible = false;
				this.Geometry.Layers["SelectionBar"].Visible = false;
			}

			// Layer changes are made before the base paint so they appear in this frame.
			base.OnPaint(e);
		}

		protected override void OnKeyReleased(KeyEventArgs e)
		{
			base.OnKeyReleased(e);
			// Escape only closes an open popup if base handling left the key unhandled. Marking it
			// handled makes InGameMenu's check of e.Handled skip it, so the pause page stays open.
			if (!e.Handled && e.KeyCode == KeyCode.Escape && PopupVisible)
			{
				HidePopup();
				e.Handled = true;
			}
		}

		private void ToggleRecordMode()
		{
			// Flips the world camera's record mode and relabels the button to match.
			StillCamera camera = gameWorld_.GameObjects.FindComponentByType<StillCamera>();
			camera.RecordMode = !camera.RecordMode;
			UpdateRecordButtonText();
		}

		private void ShowPopup()
		{
			PopupVisible = true;
		}

		private void HidePopup()
		{
			PopupVisible = false;
		}

		private void GoToMainMenu()
		{
			gameWorld_.Finish(WorldFinishStatus.Abandon);
		}

		private void Quit()
		{
			// In demo mode the menu finishes with a ReefShotMenuState carrying DemoEndPage's type
			// instead of a plain finish.
			if (ReefShotGame.Current.DemoMode)
				Menu.Finish(new ReefShotMenuState(typeof(DemoEndPage)));
			else
				Menu.Finish();
		}

		private void UpdateRecordButtonText()
		{
			StillCamera camera = gameWorld_.GameObjects.FindComponentByType<StillCamera>();
			btnRecord_.TextId = (camera.RecordMode ? "pause_menu_save_on" : "pause_menu_save_off");
		}

		private GameWorld gameWorld_;
		private Button btnResume_;
		private Button btnRestart_;
		private Button btnRecord_;
		private Button btnOptions_;
		private Button btnHelp_;
		private Button btnBack_;
		private Button btnQuit_;
		private Button btnYes_;
		private Button btnNo_;
		private Label label_;
	}

	public class InGameMenu : Menu
	{
		public InGameMenu()
		{
			this.HoverSound = new SoundPlayer("sounds\\hover.wav", 0.0f);
			this.ClickSound = new SoundPlayer("sounds\\click.wav", 0.0f);

			// The hotspot sits 2 pixels right and down inside the cursor image. Image 0 is normal
			// and image 1 is pressed, chosen each frame in OnPaint.
			this.Cursor = new Cursor();
			this.Cursor.HotspotX = 2;
			this.Cursor.HotspotY = 2;
			this.Cursor.Visible = false;
			this.Cursor.LoadImages(new string[] {
				"interface\\cursor_normal.psd", "interface\\cursor_active.psd" });

			pausePage_ = new PausePage();
			this.Pages.Add(pausePage_);

			briefing_ = new Briefing();
			this.Pages.Add(briefing_);

			debriefing_ = new Debriefing();
			this.Pages.Add(debriefing_);

			optionsPage_ = new OptionsPage();
			this.Pages.Add(optionsPage_);

			helpPage_ = new HelpPage();
			this.Pages.Add(helpPage_);

			// No page is active at start, so play begins unpaused with the cursor hidden.
			this.ActivePage = null;
		}

		public PausePage PausePage
		{
			get { return pausePage_; }
		}

		public Briefing Briefing
		{
			get { return briefing_; }
		}

		public Debriefing Debriefing
		{
			get { return debriefing_; }
		}

		public OptionsPage OptionsPage
		{
			get { return optionsPage_; }
		}

		public HelpPage HelpPage
		{
			get { return helpPage_; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The pressed image shows while the left mouse button is held.
			this.Cursor.ImageIndex = InputHandler.IsMouseButtonDown(MouseButton.Left) ? 1 : 0;
			// The cursor is shown only while a page is open, and on the briefing only once it
			// allows continuing.
			this.Cursor.Visible = (this.ActivePage != null
				&& (this.ActivePage != briefing_ || briefing_.AllowContinue));

			base.OnPaint(e);
		}

		protected override void OnKeyReleased(KeyEventArgs e)
		{
			base.OnKeyReleased(e);
			// With no page open, Escape opens the pause page. From pause or help it closes the
			// menu, so help returns straight to play. Briefing, debriefing and options ignore it
			// here.
			if (!e.Handled && e.KeyCode == KeyCode.Escape)
			{
				if (this.ActivePage == null)
				{
					this.ActivePage = pausePage_;
				}
				else if (this.ActivePage == pausePage_ || this.ActivePage == helpPage_)
				{
					this.ActivePage = null;
				}
			}
		}

		private PausePage pausePage_;
		private Briefing briefing_;
		private Debriefing debriefing_;
		private OptionsPage optionsPage_;
		private HelpPage helpPage_;
	}
}
