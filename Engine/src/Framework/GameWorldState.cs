/*
 * Hosts one GameWorld, either supplied or loaded from a file path, and forwards the game state's
 * update, paint, reshape and input callbacks to it whenever one is present. Each update advances
 * the world, and once the world reports finished its finish tag decides what happens next. A tag
 * that is itself a GameWorld replaces the current world, while any other tag finishes this state.
 * An ownership flag decides whether disposal or replacement also disposes the hosted world.
 */
using System;
using System.ComponentModel;
using System.IO;
using Engine.ObjectSystem;
using Engine.Input;
using Engine.Imaging;

namespace Engine.Framework
{
	public class GameWorldState : GameState
	{
		private string path_;
		private GameWorld gameWorld_;
		/// <summary>
		/// When false, disposal and replacement leave gameWorld_ alive, so a caller that passed
		/// takeOwnership = false keeps responsibility for it.
		/// </summary>
		private bool disposeWorld_;
		private bool fillForegroundBeforeFirstUpdate_ = true;

		public GameWorldState()
		{
		}

		/// <summary>
		/// Takes ownership, so the supplied world is disposed together with this state.
		/// </summary>
		public GameWorldState(GameWorld gameWorld)
		{
			gameWorld_ = gameWorld;
			disposeWorld_ = true;
		}

		public GameWorldState(GameWorld gameWorld, bool takeOwnership)
		{
			gameWorld_ = gameWorld;
			disposeWorld_ = takeOwnership;
		}

		/// <summary>
		/// Loads synchronously; path_ is kept only so Name and Path can report where the world came
		/// from.
		/// </summary>
		public GameWorldState(string path)
		{
			path_ = path;
			gameWorld_ = GameWorld.Load(path);
			disposeWorld_ = true;
		}

		public GameWorldState(string path, bool raiseLoadEvent)
		{
			path_ = path;
			gameWorld_ = GameWorld.Load(path, raiseLoadEvent);
			disposeWorld_ = true;
		}

		public GameWorldState(string path, bool raiseLoadEvent, bool preloadResources)
		{
			path_ = path;
			gameWorld_ = GameWorld.Load(path, raiseLoadEvent, preloadResources);
			disposeWorld_ = true;
		}

		public GameWorldState(string path, bool raiseLoadEvent, bool preloadResources,
			ProgressDelegate progressCallback)
		{
			path_ = path;
			gameWorld_ = GameWorld.Load(path, raiseLoadEvent, preloadResources, progressCallback);
			disposeWorld_ = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (gameWorld_ != null)
				{
					if (disposeWorld_)
						gameWorld_.Dispose();
					gameWorld_ = null;
				}
				path_ = null;
			}
			base.Dispose(disposing);
		}

		public static GameWorldState Current
		{
			get
			{
				if (Game.Instance == null)
					return null;
				return Game.Instance.GameState as GameWorldState;
			}
		}

		[Browsable(false)]
		public string Name
		{
			get
			{
				// Null for states built from a GameWorld instead of a path.
				if (path_ == null)
					return null;
				// For example "levels/one.map" yields "one".
				return System.IO.Path.GetFileNameWithoutExtension(path_);
			}
		}

		public string Path
		{
			get { return path_; }
		}

		[Browsable(false)]
		public GameWorld GameWorld
		{
			get
			{
				return gameWorld_;
			}
			protected set
			{
				// Assigning the same world is a no-op, which avoids disposing a world that is
				// still in use.
				if (gameWorld_ != value)
				{
					// The old world is disposed only if owned, while the new one always becomes
					// owned.
					if (gameWorld_ != null && disposeWorld_)
						gameWorld_.Dispose();
					gameWorld_ = value;
					disposeWorld_ = true;
					TimeOffset = -Time;
				}
			}
		}

		[Browsable(false)]
		public bool FillForegroundBeforeFirstUpdate
		{
			get { return fillForegroundBeforeFirstUpdate_; }
			set { fillForegroundBeforeFirstUpdate_ = value; }
		}

		protected override void OnUpdate(UpdateEventArgs e)
		{
			base.OnUpdate(e);
			if (gameWorld_ != null)
			{
				gameWorld_.Update(e.Time, e.TimeStep);
				// Checked right after Update so a finish raised during this step is handled in the
				// same frame.
				if (gameWorld_.IsFinished)
					RaiseGameWorldFinishedEvent(new FinishEventArgs(gameWorld_.FinishTag));
			}
		}
	
		protected override void OnClearBackground(PaintEventArgs e)
		{
			// A hosted world's scene background colour and opacity take precedence over the
			// state's BackgroundColor.
			e.Renderer.ClearBuffers(ClearColor ? ColorMask.All : ColorMask.Zero,
				gameWorld_ != null ? new Color4(gameWorld_.Scene.BackgroundColor, gameWorld_.Scene.BackgroundOpacity) : BackgroundColor,
				ClearDepth, BackgroundDepth, ClearStencil, BackgroundStencil);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (gameWorld_ != null)
			{
				gameWorld_.Paint(e.Renderer);
				// Until the state has started, the painted world is overwritten with the scene
				// background colour, so no frame of it shows before its first update.
				if (!IsStarted && fillForegroundBeforeFirstUpdate_)
					e.Renderer.FillViewport(ColorMask.All, gameWorld_.Scene.BackgroundColor);
			}
		}

		protected override void OnReshape(EventArgs e)
		{
			base.OnReshape(e);
			if (gameWorld_ != null)
				gameWorld_.Reshape();
		}

		protected override void OnButtonPressed(ButtonEventArgs e)
		{
			base.OnButtonPressed(e);
			if (gameWorld_ != null)
				gameWorld_.RaiseButtonPressedEvent(e);
		}

		protected override void OnButtonReleased(ButtonEventArgs e)
		{
			base.OnButtonReleased(e);
			if (gameWorld_ != null)
				gameWorld_.RaiseButtonReleasedEvent(e);
		}

		protected override void OnAxisChanged(AxisEventArgs e)
		{
			base.OnAxisChanged(e);
			if (gameWorld_ != null)
				gameWorld_.RaiseAxisChangedEvent(e);
		}
	
		protected virtual void OnGameWorldFinished(FinishEventArgs e)
		{
			// Chains to the next world, which then gets updated on later frames; any other tag
			// ends this state.
			if (e.FinishTag is GameWorld)
				GameWorld = (GameWorld)e.FinishTag;
			else
				Finish(e.FinishTag);
		}

		protected void RaiseGameWorldFinishedEvent(FinishEventArgs e)
		{
			// Ignored once disposal has begun, so a finish cannot swap worlds or call Finish on a
			// state being torn down.
			if (!IsDisposed && !Disposing)
				OnGameWorldFinished(e);
		}
	}
}
