using System;
using System.ComponentModel;

using Engine.Framework;
using Engine.Input;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents the base class from which the components classes derive.
	/// </summary>
	[SerializableType]
	abstract public class ComponentBase : IDisposable
	{
		#region Properties (public)

		/// <summary>
		/// Gets whether the Dispose has been called or not.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public bool Disposing
		{
			get { return disposing_; }
		}

		/// <summary>
		/// Gets whether the object is in the disposed state or not.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public bool IsDisposed
		{
			get { return disposed_; }
		}

		[NonSerializable]
		[Browsable(false)]
		public bool DesignMode { get { return designMode_; } }
		
		/// <summary>
		/// Gets whether the OnLoad method has been called in the current instance.
		/// </summary>
		[Browsable(false)]
		[NonSerializable]
		public bool IsLoaded
		{
			get { return loaded_; }
		}

		/// <summary>
		/// Gets whether the OnStart method has been called in the current instance.
		/// </summary>
		[Browsable(false)]
		[NonSerializable]
		public bool IsStarted
		{
			get { return started_; }
		}

		#endregion

		#region Methods (protected)

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources used by the object.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// The disposed flag is set before the Disposed event fires, so handlers see IsDisposed
			// as true.
			disposed_ = true;
			if (disposing && Disposed != null) {
				Disposed(this, EventArgs.Empty);
				// Handlers are dropped after one raise so a second Dispose does not notify them
				// again and subscribers are released.
				Disposed = null;
			}
		}
		 
		#endregion

		#region Background methods (public)

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources used by the object.
		/// </summary>
		[Browsable(false)]
		public void Dispose()
		{
			// Disposing stays true only while Dispose(true) runs, so event raises coming from
			// inside disposal are ignored.
			disposing_ = true;
			Dispose(true);
			disposing_ = false;
		}

		/// <summary>
		/// Background method to OnLoad event handler.
		/// </summary>
		public void RaiseLoadEvent(LoadEventArgs e)
		{
			// Raises on a disposed or disposing component are ignored silently, but a second load
			// throws.
			if (disposed_ || disposing_) return;

			if (loaded_)
				throw new InvalidOperationException();

			// Design mode is recorded before OnLoad so the handler can already read DesignMode.
			designMode_ = e.DesignMode;
			OnLoad(e);
			// Loaded is set only after OnLoad returns; if OnLoad throws the component stays
			// unloaded and may be loaded again.
			loaded_ = true;
		}

		[Browsable(false)]
		public void RaiseStartEvent()
		{
			if (disposed_ || disposing_) return;

			if (started_)
				throw new InvalidOperationException();

			// Same as the overload below, using the shared empty arguments.
			OnStart(StartEventArgs.Empty);
			// Started is set after OnStart, so IsStarted is still false inside the handler.
			started_ = true;
		}

		/// <summary>
		/// Background method to OnStart event handler.
		/// </summary>
		public void RaiseStartEvent(StartEventArgs e)
		{
			if (disposed_ || disposing_) return;

			if (started_)
				throw new InvalidOperationException();

			OnStart(e);
			started_ = true;
		}

		/// <summary>
		/// Background method to OnFixedUpdate event handler.
		/// </summary>
		internal void RaiseFixedUpdateEvent(UpdateEventArgs e)
		{
			// Per-frame raises skip disposed components without error, unlike load and start which
			// throw on repeat.
			if (disposed_ || disposing_) return;
			OnFixedUpdate(e);
		}

		/// <summary>
		/// Background method to OnUpdate event handler.
		/// </summary>
		internal void RaiseUpdateEvent(UpdateEventArgs e)
		{
			if (disposed_ || disposing_) return;
			OnUpdate(e);
		}

		/// <summary>
		/// Background method to OnLateUpdate event handler.
		/// </summary>
		internal void RaiseLateUpdateEvent(UpdateEventArgs e)
		{
			if (disposed_ || disposing_) return;
			OnLateUpdate(e);
		}

		/// <summary>
		/// Background method to OnPreRender event handler.
		/// </summary>
		internal void RaisePreRenderEvent(RenderEventArgs e)
		{
			if (disposed_ || disposing_) return;
			OnPreRender(e);
		}

		/// <summary>
		/// Background method to OnRenderLayer event handler.
		/// </summary>
		internal void RaiseRenderLayerEvent(RenderEventArgs e)
		{
			if (disposed_ || disposing_) return;
			OnRenderLayer(e);
		}

		/// <summary>
		/// Background method to OnDrawHelper event handler.
		/// </summary> 
		public void RaiseDrawHelperEvent(DebugDrawEventArgs e)
		{
			if (disposed_ || disposing_) return;
			OnDrawHelper(e);
		}

		/// <summary>
		/// Background method to OnReshape event handler.
		/// </summary>
		internal void RaiseReshapeEvent()
		{
			if (disposed_ || disposing_) return;
			OnReshape(EventArgs.Empty);
		}

		/// <summary>
		/// Background method to OnButtonPressed event handler.
		/// </summary>
		public void RaiseButtonPressedEvent(ButtonEventArgs e)
		{
			if (disposed_ || disposing_) return;
			OnButtonPressed(e);
		}

		/// <summary>
		/// Background method to OnButtonReleased event handler.
		/// </summary>
		public void RaiseButtonReleasedEvent(ButtonEventArgs e)
		{
			if (disposed_ || disposing_) return;
			OnButtonReleased(e);
		}

		/// <summary>
		/// Background method to OnAxisChanged event handler.
		/// </summary>
		public void RaiseAxisChangedEvent(AxisEventArgs e)
		{
			if (disposed_ || disposing_) return;
			OnAxisChanged(e);
		}
		 
		#endregion

		#region Event handlers (protected)

		/// <summary>
		/// Event handler for the OnLoad event.
		/// </summary>
		protected virtual void OnLoad(LoadEventArgs e) { }

		/// <summary>
		/// Event handler for the OnStart event.
		/// </summary>
		protected virtual void OnStart(StartEventArgs e) { }

		/// <summary>
		/// Event handler for the OnFixedUpdate event.
		/// </summary>
		protected virtual void OnFixedUpdate(UpdateEventArgs e) { }

		/// <summary>
		/// Event handler for the OnUpdate event.
		/// </summary>
		protected virtual void OnUpdate(UpdateEventArgs e) { }

		/// <summary>
		/// Event handler for the OnLateUpdate event.
		/// </summary>
		protected virtual void OnLateUpdate(UpdateEventArgs e) { }

		/// <summary>
		/// Event handler for the OnPreRender event.
		/// </summary>
		protected virtual void OnPreRender(RenderEventArgs e) { }

		/// <summary>
		/// Event handler for the OnRenderLayer event.
		/// </summary>
		protected virtual void OnRenderLayer(RenderEventArgs e) { }

		/// <summary>
		/// Event handler for the OnDrawHelper event.
		/// </summary>
		protected virtual void OnDrawHelper(DebugDrawEventArgs e) { }

		/// <summary>
		/// Event handler for the OnReshape event.
		/// </summary>
		protected virtual void OnReshape(EventArgs e) { }

		/// <summary>
		/// Event handler for the OnButtonPressed event.
		/// </summary>
		protected virtual void OnButtonPressed(ButtonEventArgs e) { }

		/// <summary>
		/// Event handler for the OnButtonReleased event.
		/// </summary>
		protected virtual void OnButtonReleased(ButtonEventArgs e) { }

		/// <summary>
		/// Event handler for the OnAxisChanged event.
		/// </summary>
		protected virtual void OnAxisChanged(AxisEventArgs e) { }
		 
		#endregion

		#region Events (public)

		/// <summary>
		/// Occurs when the object is disposed of by a call to the Dispose method.
		/// </summary>
		public event EventHandler Disposed;

		#endregion

		#region Fields

		private bool disposing_ = false;
		private bool disposed_ = false;
		private bool designMode_ = false;
		private bool loaded_ = false;
		private bool started_ = false;

		#endregion
	}
}
