/*
 * Identifies a controller button by its controller index and button index, both fixed at
 * construction. A settable Handled flag starts false.
 */
using System;

namespace Engine.Input
{
	public sealed class ControllerButtonEventArgs : EventArgs
	{
		private int controllerIndex_;
		private int button_;
		private bool handled_;

		public ControllerButtonEventArgs( int controllerIndex, int button )
		{
			this.controllerIndex_ = controllerIndex;
			this.button_ = button;
		}

		public int ControllerIndex
		{
			get { return controllerIndex_; }
		}

		public int Button
		{
			get { return button_; }
		}

		public bool Handled
		{
			get { return handled_; }
			set { handled_ = value; }
		}
	}
}
