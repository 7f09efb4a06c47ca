/*
 * Reports a button event for an input action, reading key, mouse button, controller button and
 * D-pad details from the action on each access. A writable Handled flag is the only state that a
 * receiver can change.
 */
using System;
using Engine.Math;

namespace Engine.Input
{
	public sealed class ButtonEventArgs : EventArgs
	{
		private Action action_;
		private bool handled_;

		public ButtonEventArgs( Action action )
		{
			this.action_ = action;
		}

		public Action Action
		{
			get { return action_; }
		}

		public Action.StringCollection Bindings
		{
			get { return action_.Bindings; }
		}

		public InputType InputType
		{
			get { return action_.InputType; }
		}

		public int InputIndex
		{
			get { return action_.InputIndex; }
		}

		public ComponentType ComponentType
		{
			get { return action_.ComponentType; }
		}

		public KeyCode KeyCode
		{
			get { return action_.KeyCode; }
		}

		public MouseButton MouseButton
		{
			get { return action_.MouseButton; }
		}

		public int Button
		{
			get { return action_.Button; }
		}

		public int DPadIndex
		{
			get { return action_.DPadIndex; }
		}

		public DPadDirection DPadDirection
		{
			get { return action_.DPadDirection; }
		}

		/// <summary>
		/// Handled starts false because it is not set in the constructor, and nothing else in this
		/// class writes to it.
		/// </summary>
		public bool Handled
		{
			get { return handled_; }
			set { handled_ = value; }
		}
	}
}
