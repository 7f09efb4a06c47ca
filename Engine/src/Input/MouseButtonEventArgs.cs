using System;

namespace Engine.Input
{
	/// <summary>
	/// Carries one mouse button press or release.
	/// </summary>
	public sealed class MouseButtonEventArgs : EventArgs
	{
		private MouseButton mouseButton_;

		public MouseButtonEventArgs( MouseButton mouseButton )
		{
			this.mouseButton_ = mouseButton;
		}

		public MouseButton MouseButton
		{
			get { return mouseButton_; }
		}
	}
}
