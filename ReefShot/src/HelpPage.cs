using System;
using System.ComponentModel;

using Engine.ObjectSystem;
using Engine.UserInterface;

namespace ReefShot
{
	/// <summary>
	/// Help page of the in-game menu, opened from the pause page; Escape closes it (InGameMenu).
	/// </summary>
	public class HelpPage : Page
	{
		public HelpPage()
		{
			LoadLayeredImage("interface\\help.psd");
		}

		[Browsable(false)]
		public GameWorld GameWorld
		{
			get { return gameWorld_; }
			set { gameWorld_ = value; }
		}

		private GameWorld gameWorld_;
	}
}
