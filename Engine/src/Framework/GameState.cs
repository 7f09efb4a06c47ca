/*
 * Base class for one screen or mode of the game. Callers drive it through Update, Paint, Reshape
 * and the public Raise methods, and each of these is routed to a protected virtual On method that
 * subclasses override. Every routed call is dropped once the state is disposed, and also while
 * Dispose is running. Update drives a timer that is created on the first update and passes the
 * handler times that have been offset and scaled. Suspend and Resume nest, and they pause or
 * resume that timer. Paint clears the buffers according to the Clear and Background settings
 * before it paints, and Finish stops any further updates.
 */
using System;
using System.ComponentModel;
using Engine.Audio;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Input;

namespace Engine.Framework
{
	////////////////////////////////
	// GameState class //
	////////////////////////////////
	public class GameState : IDisposable
	{
		bool		disposing_;
		bool		disposed_;
		Game		game_;

		bool		clearColor_ = true;
		Color4		backgroundColor_ = Color4.Black;
		
		bool		clearDepth_ = true;
		float		backgroundDepth_ = 1.0f;
		
		bool		clearStencil_ = true;
		int			backgroundStencil_;
		
		bool		allowPaintBeforeFirstUpdate_ = true;
		
		Timer		timer_;
		double		time_;
		double		timeOffset_;
		double		timeScaleFactor_ = 1.0;
		int			suspendCount_;
		bool		started_;
		bool		finished_;
		object		finishTag_;

		public event EventHandler Disposed;
		
		public GameState()
		{
		}
		
		/// <summary>
		/// References are dropped and the Disposed event is fired only when disposing is true. The
		/// handler list is cleared after it fires, so a later Dispose call notifies nobody.
		/// disposed_ is set in both cases.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				game_ = null;
				timer_ = null;
				finishTag_ = null;
			}

			disposed_ = true;

			if(disposing && Disposed != null)
			{
				Disposed(this, EventArgs.Empty);
				Disposed = null;
			}
		}

		public void Dispose()
		{
			// Keeping disposing_ true while Dispose(true) runs makes every Raise method ignore
			// calls made from inside Disposed handlers or Dispose overrides.
			disposing_ = true;
			Dispose(true);
			disposing_ = false;
		}

		[Browsable(false)]
		public bool Disposing
		{
			get
			{
				return disposing_;
			}
		}
		
		[Browsable(false)]
		public bool IsDisposed
		{
			get
			{
				return disposed_;
			}
		}

		/// <summary>
		/// Returns null when no Game instance exists. Otherwise it returns whatever state that
		/// instance reports, which need not be this object.
		/// </summary>
		public static GameState Current
		{
			get
			{
				if(Game.Instance == null)
					return null;

				return Game.Instance.GameState;
			}
		}

		[Browsable(false)]
		public Game Game
		{
			get
			{
				return game_;
			}
			internal set
			{
				game_ = value;
			}
		}

		/// <summary>
		/// Like Renderer and SoundSystem below, this is null until Game is assigned, and null again
		/// after Dispose(true) clears it.
		/// </summary>
		[Browsable(false)]
		public InputHandler InputHandler
		{
			get
			{
				if(game_ == null)
					return null;

				return game_.InputHandler;
			}
		}

		[Browsable(false)]
		public Renderer Renderer
		{
			get
			{
				if(game_ == null)
					return null;

				return game_.Renderer;
			}
		}
		
		[Browsable(false)]
		public SoundSystem SoundSystem
		{
			get
			{
				if(game_ == null)
					return null;

				return game_.SoundSystem;
			}
		}
		
		public bool ClearColor
		{
			get
			{
				return clearColor_;
			}
			set
			{
				clearColor_ = value;
			}
		}
		
		public Color4 BackgroundColor
		{
			get
			{
				return backgroundColor_;
			}
			set
			{
				backgroundColor_ = value;
			}
		}
		
		public bool ClearDepth
		{
			get
			{
				return clearDepth_;
			}
			set
			{
				clearDepth_ = value;
			}
		}
		
		public float BackgroundDepth
		{
			get
			{
				return backgroundDepth_;
			}
			set
			{
				backgroundDepth_ = value;
			}
		}
		public bool ClearStencil
		{
			get
			{
				return clearStencil_;
			}
			set
			{
				clearStencil_ = value;
			}
		}
		public int BackgroundStencil
		{
			get
			{
				return backgroundStencil_;
			}
			set
			{
				backgroundStencil_ = value;
			}
		}

		[Browsable(false)]
		public bool AllowPaintBeforeFirstUpdate
		{
			get
			{
				return allowPaintBeforeFirstUpdate_;
			}
			set
			{
				allowPaintBeforeFirstUpdate_ = value;
			}
		}
		
		/// <summary>
		/// This is the raw timer time from the latest unsuspended Update, before TimeOffset and
		/// TimeScaleFactor are applied. It stays zero through the first Update, because the timer
		/// only comes into existence during that call.
		/// </summary>
		[Browsable(false)]
		public double Time
		{
			get
			{
				return time_;
			}
		}

		public double TimeOffset
		{
			get
			{
				return timeOffset_;
			}
			set
			{
				timeOffset_ = value;
			}
		}

		public double TimeScaleFactor
		{
			get
			{
				return timeScaleFactor_;
			}
			set
			{
				timeScaleFactor_ = value;
			}
		}

		[Browsable(false)]
		public bool IsSuspended
		{
			get
			{
				return suspendCount_ > 0;
			}
		}

		[Browsable(false)]
		public bool IsStarted
		{
			get
			{
				return started_;
			}
		}

		[Browsable(false)]
		public bool IsFinished
		{
			get
			{
				return finished_;
			}
		}

		[Browsable(false)]
		public object FinishTag
		{
			get
			{
				return finishTag_;
			}
			set
			{
				finishTag_ = value;
			}
		}

		/// <summary>
		/// Calls nest: only the Suspend that takes the count from zero to one raises the suspended
		/// notification, which by default pauses the timer.
		/// </summary>
		public void Suspend()
		{
			suspendCount_++;
			if(suspendCount_ == 1)
				RaiseSuspendedEvent();
		}
		
		/// <summary>
		/// Only the call that brings the count from one back to zero resumes. The notification goes
		/// out before the decrement, so IsSuspended still reads true inside OnResume.
		/// </summary>
		public void Resume()
		{
			if(suspendCount_ == 1)
				RaiseResumeEvent();
			suspendCount_--;
		}
		
		/// <summary>
		/// Does nothing after Finish or while suspended, so time stops advancing in both cases.
		/// </summary>
		public void Update()
		{
			if(finished_)
				return;

			if(suspendCount_ == 0)
			{
				// On the very first Update the timer does not exist yet, so time and delta are
				// both zero. The timer is created right after, so timing starts from that frame.
				time_ = timer_ != null ? timer_.GetTime() : 0;
				double deltaTime = timer_ != null ? timer_.GetDeltaTime() : 0;

				if(timer_ == null)
					timer_ = new Timer(IsSuspended);
				
				// Example: time 2.0, offset 1.0 and scale 0.5 give an update time of (2.0 + 1.0) *
				// 0.5 = 1.5, and a delta of 0.02 becomes 0.01. The offset is scaled along with the
				// time, and both values are narrowed to float.
				RaiseUpdateEvent(new UpdateEventArgs((float)((time_ + timeOffset_) * timeScaleFactor_),
					(float)(deltaTime * timeScaleFactor_)));
				// started_ gates painting in Paint when AllowPaintBeforeFirstUpdate is false.
				started_ = true;
			}
		}
		
		/// <summary>
		/// The background is cleared on every call, even when the paint step that follows is
		/// skipped because no update has run yet.
		/// </summary>
		public void Paint(Renderer renderer)
		{
			PaintEventArgs e = new PaintEventArgs(renderer);
			
			RaiseClearBackgroundEvent(e);
			if(started_ || allowPaintBeforeFirstUpdate_)
				RaisePaintEvent(e);
		}
		
		public void Reshape()
		{
			RaiseReshapeEvent();
		}
		
		public void Finish()
		{
			if(!finished_)
			{
				finished_ = true;
			}
		}

		/// <summary>
		/// Only the first Finish call counts, so a later call with a different tag leaves the
		/// earlier tag in place. The FinishTag setter can still change the tag afterwards.
		/// </summary>
		public void Finish(object finishTag)
		{
			if(!finished_)
			{
				finished_ = true;
				finishTag_ = finishTag;
			}
		}

		protected void ResetTimer()
		{
			if(timer_ != null)
				timer_.Reset();
		}
		
		/// <summary>
		/// An override that does not call this base method leaves the timer running while
		/// suspended. OnResume has the same dependency for restarting it.
		/// </summary>
		protected virtual void OnSuspended(EventArgs e)
		{
			if(timer_ != null)
				timer_.Pause();
		}
		
		protected virtual void OnResume(EventArgs e)
		{
			if(timer_ != null)
				timer_.Resume();
		}
		
		protected virtual void OnUpdate(UpdateEventArgs e)
		{
		}
		
		protected virtual void OnClearBackground(PaintEventArgs e)
		{
			// ClearColor chooses between clearing all colour channels and none. The depth and
			// stencil flags are passed straight through together with their clear values.
			e.Renderer.ClearBuffers(clearColor_ ? ColorMask.All : ColorMask.None, backgroundColor_,
				clearDepth_, backgroundDepth_, clearStencil_, backgroundStencil_);
		}
		
		protected virtual void OnPaint(PaintEventArgs e)
		{
		}
		
		protected virtual void OnReshape(EventArgs e)
		{
		}

		protected virtual void OnCharacterInput(CharacterInputEventArgs e)
		{
		}

		protected virtual void OnKeyPressed(KeyEventArgs e)
		{
		}

		protected virtual void OnKeyReleased(KeyEventArgs e)
		{
		}

		protected virtual void OnMouseButtonPressed(MouseButtonEventArgs e)
		{
		}

		protected virtual void OnMouseButtonReleased(MouseButtonEventArgs e)
		{
		}

		protected virtual void OnMouseAxisChanged(MouseAxisEventArgs e)
		{
		}

		protected virtual void OnControllerButtonPressed(ControllerButtonEventArgs e)
		{
		}

		protected virtual void OnControllerButtonReleased(ControllerButtonEventArgs e)
		{
		}

		protected virtual void OnControllerAxisChanged(ControllerAxisEventArgs e)
		{
		}

		protected virtual void OnControllerDPadChanged(ControllerDPadEventArgs e)
		{
		}

		protected virtual void OnButtonPressed(ButtonEventArgs e)
		{
		}

		protected virtual void OnButtonReleased(ButtonEventArgs e)
		{
		}

		protected virtual void OnAxisChanged(AxisEventArgs e)
		{
		}

		void RaiseSuspendedEvent()
		{
			// Every Raise method in this class applies this same disposed-or-disposing guard
			// before calling its On method.
			if(!IsDisposed && !Disposing)
				OnSuspended(EventArgs.Empty);
		}
		
		void RaiseResumeEvent()
		{
			if(!IsDisposed && !Disposing)
				OnResume(EventArgs.Empty);
		}
		
		void RaiseUpdateEvent(UpdateEventArgs e)
		{
			if(!IsDisposed && !Disposing)
				OnUpdate(e);
		}
		
		void RaiseClearBackgroundEvent(PaintEventArgs e)
		{
			if(!IsDisposed && !Disposing)
				OnClearBackground(e);
		}
		
		void RaisePaintEvent(PaintEventArgs e)
		{
			if(!IsDisposed && !Disposing)
				OnPaint(e);
		}
		
		void RaiseReshapeEvent()
		{
			if(!IsDisposed && !Disposing)
				OnReshape(EventArgs.Empty);
		}
		
		public void RaiseCharacterInputEvent(CharacterInputEventArgs e)
		{
			if(!IsDisposed && !Disposing)
				OnCharacterInput(e);
		}
		
		public void RaiseKeyPressedEvent(KeyEventArgs e)
		{
			if(!IsDisposed && !Disposing)
				OnKeyPressed(e);
		}
		
		public void RaiseKeyReleasedEvent(KeyEventArgs e)
		{
			if(!IsDisposed && !Disposing)
				OnKeyReleased(e);
		}
		
		public void RaiseMouseButtonPressedEvent(MouseButtonEventArgs e)
		{
			if(!IsDisposed && !Disposing)
				OnMouseButtonPressed(e);
		}
		
		public void RaiseMouseButtonReleasedEvent(MouseButtonEventArgs e)
		{
			if(!IsDisposed && !Disposing)
				OnMouseButtonReleased(e);
		}
		
		public void RaiseMouseAxisChangedEvent(MouseAxisEventArgs e)
		{
			if(!IsDisposed && !Disposing)
				OnMouseAxisChanged(e);
		}
		
		public void RaiseControllerButtonPressedEvent(ControllerButtonEventArgs e)
		{
			if(!IsDisposed && !Disposing)
				OnControllerButtonPressed(e);
		}
		
		public void RaiseControllerButtonReleasedEvent(ControllerButtonEventArgs e)
		{
			if(!IsDisposed && !Disposing)
				OnControllerButtonReleased(e);
		}
		
		public void RaiseControllerAxisChangedEvent(ControllerAxisEventArgs e)
		{
			if(!IsDisposed && !Disposing)
				OnControllerAxisChanged(e);
		}
		
		public void RaiseControllerDPadChangedEvent(ControllerDPadEventArgs e)
		{
			if(!IsDisposed && !Disposing)
				OnControllerDPadChanged(e);
		}
		
		public void RaiseButtonPressedEvent(ButtonEventArgs e)
		{
			if(!IsDisposed && !Disposing)
				OnButtonPressed(e);
		}
		
		public void RaiseButtonReleasedEvent(ButtonEventArgs e)
		{
			if(!IsDisposed && !Disposing)
				OnButtonReleased(e);
		}
		
		public void RaiseAxisChangedEvent(AxisEventArgs e)
		{
			if(!IsDisposed && !Disposing)
				OnAxisChanged(e);
		}
	}
}
