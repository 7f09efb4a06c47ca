/*
 * Holds one controller axis reading as values fixed at construction: the controller, the axis, and
 * integer and normalized values in absolute and relative form. Unlike AxisEventArgs, it needs no
 * Action, so it depends on nothing else.
 */
using System;

namespace Engine.Input
{
	public sealed class ControllerAxisEventArgs : EventArgs
	{
		private int controllerIndex_;
		private int axis_;
		private int absolute_;
		private int relative_;
		private float absoluteNormalized_;
		private float relativeNormalized_;

		/// <summary>
		/// Arguments are stored exactly as given, with no range check, so the normalized values are
		/// whatever the caller computed.
		/// </summary>
		public ControllerAxisEventArgs( int controllerIndex, int axis, int absolute,
			int relative, float absoluteNormalized, float relativeNormalized )
		{
			this.controllerIndex_ = controllerIndex;
			this.axis_ = axis;
			this.absolute_ = absolute;
			this.relative_ = relative;
			this.absoluteNormalized_ = absoluteNormalized;
			this.relativeNormalized_ = relativeNormalized;
		}

		public int ControllerIndex
		{
			get { return controllerIndex_; }
		}

		public int Axis
		{
			get { return axis_; }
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
