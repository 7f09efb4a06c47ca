/*
 * Menu game state over a MainMenu, optionally opened at a given page type, with ClearColor
 * disabled.
 */
using System;
using Engine.Framework;
using Engine.UserInterface;

namespace ReefShot {
	public class ReefShotMenuState : MenuState {
		public ReefShotMenuState()
			: base(new MainMenu())
		{
			ClearColor = false;
		}
		public ReefShotMenuState(Type pageType)
			: base(new MainMenu(pageType))
		{
			ClearColor = false;
		}

	}
}
