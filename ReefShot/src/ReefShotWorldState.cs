// $Id$
using System;
using System.ComponentModel;
using Engine;
using Engine.Framework;
using Engine.Graphics;
using Engine.Input;
using Engine.Math;
using Engine.ObjectSystem;
using Engine.Physics;
using Engine.UserInterface;
using ReefShot.ObjectSystem;

namespace ReefShot
{
	/// <summary>
	/// The world state of the game environment.
	/// </summary>
	public class ReefShotWorldState : GameWorldState
	{
		/// <summary>
		/// Only the level constructor sets this, so with the path constructor it stays null and
		/// OnUpdate never runs the deferred load.
		/// </summary>
		private LevelInfo level_;
		/// <summary>
		/// Owned by this state and disposed in Dispose.
		/// </summary>
		private InGameMenu menu_;

		/// <summary>
		/// Initializes a new instance of the <see cref="ReefShotWorldState"/> class.
		/// </summary>
		/// <param name="path">Physical path to the world resource.</param>
		public ReefShotWorldState(string path)
			: base(path)
		{
			ClearColor = false;
			// ApplyGameOptions does nothing while GameWorld is null, and the handler keeps later
			// option changes in sync.
			ApplyGameOptions();
			ReefShotOptions.Instance.PropertyChanged += HandleGameOptionsPropertyChanged;

			menu_ = new InGameMenu();
			menu_.ActivePageChanged += HandleActivePageChanged;
			menu_.PausePage.Activated += HandlePausePageActivated;
			menu_.Briefing.Deactivate += HandleBriefingDeactivate;
			menu_.Debriefing.Activated += HandleDebriefingActivated;
			// The pages get the world at construction here, whereas the level constructor hands it
			// to them only after the deferred load in OnUpdate.
			menu_.PausePage.GameWorld = GameWorld;
			menu_.Debriefing.GameWorld = GameWorld;
			menu_.OptionsPage.GameWorld = GameWorld;
			menu_.HelpPage.GameWorld = GameWorld;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReefShotWorldState"/> class.
		/// </summary>
		/// <param name="level">Level that shall be loaded fisrt.</param>
		public ReefShotWorldState(LevelInfo level)
		{
			ClearColor = false;
			// No world is loaded here; the briefing is shown first and OnUpdate loads the level
			// once the briefing reports CanLoadLevel.
			level_ = level;

			menu_ = new InGameMenu();
			menu_.ActivePageChanged += HandleActivePageChanged;
			menu_.PausePage.Activated += HandlePausePageActivated;
			menu_.Briefing.Deactivate += HandleBriefingDeactivate;
			menu_.Debriefing.Activated += HandleDebriefingActivated;
			menu_.Briefing.Level = level;
			// While the briefing is active, updating, painting and input bypass the base world
			// handling and go only to the menu.
			menu_.Briefing.Activate();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removing a handler that was never added has no effect, which covers a level
				// state whose world never finished loading.
				ReefShotOptions.Instance.PropertyChanged -= HandleGameOptionsPropertyChanged;
				if (menu_ != null)
				{
					menu_.Dispose();
					menu_ = null;
				}
			}

			base.Dispose( disposing );
		}

		#region Properties

		[Browsable( false )]
		public LevelInfo Level
		{
			get { return level_; }
		}

		[Browsable( false )]
		public InGameMenu Menu
		{
			get { return menu_; }
		}
		#endregion

		#region WorldState Members

		/// <override></override>
		protected override void OnSuspended( EventArgs e )
		{
			base.OnSuspended( e );
			menu_.Suspend();

			// Pause background music while loading resources
			if( ( menu_.ActivePage is Briefing ) && ( GameWorld != null ) )
			{
				GameWorld.Components.OfType<BackgroundMusic>().SoundPlayer.Pause();
			}
		}

		/// <override></override>
		protected override void OnResume(EventArgs e)
		{
			// Resume background music after unloading resources
			if( ( menu_.ActivePage is Briefing ) && ( GameWorld != null ) )
			{
				GameWorld.Components.OfType<BackgroundMusic>().SoundPlayer.Play();
			}

			menu_.Resume();

			base.OnResume( e );
		}

		/// <override></override>
		protected override void OnUpdate(UpdateEventArgs e)
		{
			if (menu_.ActivePage is Briefing)
			{
				// The GameWorld null check makes this load happen only once, even though the
				// briefing stays active for later frames.
				if( GameWorld == null && level_ != null && menu_.Briefing.CanLoadLevel )
				{
					GameWorld = GameWorld.Load( level_.LevelPath, true );
					ApplyGameOptions();
					// The level path subscribes here rather than in its constructor, because only
					// now does a world exist to apply the options to.
					ReefShotOptions.Instance.PropertyChanged += HandleGameOptionsPropertyChanged;
					menu_.PausePage.GameWorld = GameWorld;
					menu_.Debriefing.GameWorld = GameWorld;
					menu_.OptionsPage.GameWorld = GameWorld;
					menu_.HelpPage.GameWorld = GameWorld;

					// Enable continue button after level is loaded
					menu_.Briefing.AllowContinue = true;

					// Play background music after loading is complete
					GameWorld.Components.OfType<BackgroundMusic>().SoundPlayer.Play();
				}
			}
			else
			{
				// The world advances only when the briefing is not the active page.
				base.OnUpdate(e);
			}

			// Update menu system and let global world transition after it has finished
			menu_.Update(e.Time, e.TimeStep);
			// Once the menu reports it is finished, its tag is passed on through Finish to the
			// state transition.
			if (menu_.IsFinished)
			{
				Finish( menu_.FinishTag );
			}
		}

		/// <override></override>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Render menu system
			if (!(menu_.ActivePage is Briefing))
			{
				// The menu is painted after the world so it draws on top, and during the briefing
				// it is drawn alone.
				base.OnPaint(e);
			}
			menu_.Paint(e.Renderer);
		}

		/// <override></override>
		protected override void OnReshape(EventArgs e)
		{
			base.OnReshape(e);
			menu_.Reshape();
		}

		/// <override></override>
		protected override void OnKeyPressed(KeyEventArgs e)
		{
			if (!(menu_.ActivePage is Briefing))
			{
				base.OnKeyPressed(e);
			}
			// The menu always receives raw input, even when the world is held back during the
			// briefing.
			menu_.RaiseKeyPressedEvent(e);
		}

		/// <override></override>
		protected override void OnKeyReleased(KeyEventArgs e)
		{
			if (!(menu_.ActivePage is Briefing))
			{
				base.OnKeyReleased(e);
			}
			menu_.RaiseKeyReleasedEvent(e);
		}

		/// <override></override>
		protected override void OnMouseButtonPressed(MouseButtonEventArgs e)
		{
			if (!(menu_.ActivePage is Briefing))
			{
				base.OnMouseButtonPressed(e);
			}
			menu_.RaiseMouseButtonPressedEvent(e);
		}

		/// <override></override>
		protected override void OnMouseButtonReleased(MouseButtonEventArgs e)
		{
			if (!(menu_.ActivePage is Briefing))
			{
				base.OnMouseButtonReleased(e);
			}
			menu_.RaiseMouseButtonReleasedEvent(e);
		}

		/// <override></override>
		protected override void OnMouseAxisChanged(MouseAxisEventArgs e)
		{
			if (!(menu_.ActivePage is Briefing))
			{
				base.OnMouseAxisChanged(e);
			}
			menu_.RaiseMouseAxisChangedEvent(e);
		}
		#endregion

		#region GameWorldState Members

		/// <override></override>
		protected override void OnButtonPressed( ButtonEventArgs e )
		{
			// Bound game buttons and axes reach the world only while no menu page is shown.
			if( menu_.ActivePage == null )
			{
				base.OnButtonPressed( e );
			}
		}

		/// <override></override>
		protected override void OnButtonReleased( ButtonEventArgs e )
		{
			if( menu_.ActivePage == null )
			{
				base.OnButtonReleased( e );

				// Pause game with escape key
				if( e.Bindings.Contains( "PauseMenu" ) )
				{
					// The base handler runs before this check, and once the pause page is active
					// further buttons are ignored until the page is cleared.
					menu_.ActivePage = menu_.PausePage;
				}
			}
		}

		/// <override></override>
		protected override void OnAxisChanged( AxisEventArgs e )
		{
			if( menu_.ActivePage == null )
			{
				base.OnAxisChanged( e );
			}
		}
		#endregion

		private void HandleActivePageChanged( object sender, EventArgs e )
		{
			// Disable player control for menus
			if( GameWorld != null )
			{
				PlayerControl playerControl =
					GameWorld.GameObjects.FindComponentByType<PlayerControl>();
				// The player can steer only while no page is active, and this is re-evaluated on
				// every page change.
				playerControl.Enabled = ( menu_.ActivePage == null );
			}
		}

		private void HandlePausePageActivated( object sender, EventArgs e )
		{
			// Move mouse cursor to tailback icon position
			InputHandler.SetMousePosition( Renderer.Viewport.Width / 4, Renderer.Viewport.Height * 3 / 4 );
		}

		private void HandleBriefingDeactivate( object sender, EventArgs e )
		{
			// Reset world time offset to set world time to zero
			TimeOffset = -Time;
		}

		private void HandleDebriefingActivated( object sender, EventArgs e )
		{
			// Move mouse cursor to continue button position
			InputHandler.SetMousePosition( Renderer.Viewport.Width / 2, Renderer.Viewport.Height * 2 / 3 );
		}

		private void HandleGameOptionsPropertyChanged( object sender,
			PropertyChangedEventArgs e )
		{
            // Only these four option names lead to a reapply, and any other property change is
            // ignored.
            if (e.PropertyName == "CausticsVisible" ||
                e.PropertyName == "PlanktonVisible" || e.PropertyName == "RotationSpeedFactor"
                || e.PropertyName == "YAxisInversion")
            {
                ApplyGameOptions();
            }
		}

		private void ApplyGameOptions()
		{
			// Without a world nothing happens, and each component is looked up separately so that
			// one which is absent is just skipped.
			if( GameWorld != null )
			{
				AnimatedCaustics animatedCaustics = GameWorld.Components.TryGetItemOfType<AnimatedCaustics>();
				if( animatedCaustics != null )
				{
					animatedCaustics.Visible = ReefShotOptions.Instance.CausticsVisible;
				}
				PlanktonEmitter planktonEmitter = GameWorld.Components.TryGetItemOfType<PlanktonEmitter>();
				if( planktonEmitter != null )
				{
					planktonEmitter.Visible = ReefShotOptions.Instance.PlanktonVisible;
				}
				PlayerControl playerControl =
					GameWorld.GameObjects.FindComponentByType<PlayerControl>();
				if( playerControl != null )
				{
					playerControl.RotationSpeedFactor = ReefShotOptions.Instance.RotationSpeedFactor;
					playerControl.YAxisInversion = ReefShotOptions.Instance.YAxisInversion;
				}
			}
		}
	}
}
