/*
 * Reports a D-pad change on a controller and carries both the new and the previous direction, so a
 * receiver can tell what changed. The indices and directions are fixed at construction, and only
 * Handled, which starts false, can be altered.
 */
using System;

namespace Engine.Input
{
	public sealed class ControllerDPadEventArgs : EventArgs
	{
		private int controllerIndex_;
		private int dPadIndex_;
		private DPadDirection direction_;
		private DPadDirection oldDirection_;
		private bool handled_;

		/// <summary>
		/// The two directions are not compared, so an event with equal old and new directions is
		/// stored as given.
		/// </summary>
		public ControllerDPadEventArgs( int controllerIndex, int dPadIndex, DPadDirection direction,
			DPadDirection oldDirection )
		{
			this.controllerIndex_ = controllerIndex;
			this.dPadIndex_ = dPadIndex;
			this.direction_ = direction;
			this.oldDirection_ = oldDirection;
		}

		public int ControllerIndex
		{
			get { return controllerIndex_; }
		}

		public int DPadIndex
		{
			get { return dPadIndex_; }
		}

		public DPadDirection Direction
		{
			get { return direction_; }
		}

		public DPadDirection OldDirection
		{
			get { return oldDirection_; }
		}

		public bool Handled
		{
			get { return handled_; }
			set { handled_ = value; }
		}
	}
}
