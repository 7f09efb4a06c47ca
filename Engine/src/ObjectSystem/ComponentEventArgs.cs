using System;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Names the component that was added to or removed from a game object or game world.
	/// </summary>
	public sealed class ComponentEventArgs : EventArgs
	{
		private Component component_;

		public ComponentEventArgs( Component component )
		{
			this.component_ = component;
		}

		public Component Component
		{
			get { return component_; }
		}
	}
}
