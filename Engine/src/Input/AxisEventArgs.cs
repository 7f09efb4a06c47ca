/*
 * Carries one axis reading for an input action. The integer and normalized values, in both
 * absolute and relative form, are fixed at construction. The binding details are read from the
 * action each time they are accessed.
 */
using System;
using Engine.Math;

namespace Engine.Input
{
	public sealed class AxisEventArgs : EventArgs
	{
		/// <summary>
		/// The action is stored without a null check, and every pass-through property below
		/// dereferences it, so a null action makes those getters throw.
		/// </summary>
		private Action action_;
		private int absolute_;
		private int relative_;
		private float absoluteNormalized_;
		private float relativeNormalized_;

		public AxisEventArgs( Action action, int absolute, int relative,
			float absoluteNormalized, float relativeNormalized )
		{
			this.action_ = action;
			this.absolute_ = absolute;
			this.relative_ = relative;
			this.absoluteNormalized_ = absoluteNormalized;
			this.relativeNormalized_ = relativeNormalized;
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

		public Engine.Math.Axis MouseAxis
		{
			get { return action_.MouseAxis; }
		}

		/// <summary>
		/// This is the action's integer axis number, kept apart from MouseAxis, which uses the
		/// Engine.Math.Axis type instead.
		/// </summary>
		public int Axis
		{
			get { return action_.Axis; }
		}

		public int Absolute
		{
			get { return absolute_; }
		}

		public int Relative
		{
			get { return relative_; }
		}

		public float AbsoluteNormalized
		{
			get { return absoluteNormalized_; }
		}

		public float RelativeNormalized
		{
			get { return relativeNormalized_; }
		}
	}
}
