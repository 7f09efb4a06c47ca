/*
 * Holds one mouse movement as a read-only record. The constructor copies its ten arguments into
 * private fields, and the properties return them unchanged, so every handler given the same
 * instance sees the same values.
 */
using System;

namespace Engine.Input
{
	/// <summary>
	/// Carries one mouse movement: the position and motion in device units, and the same
	/// normalized to the range -1 to 1 (y growing upwards).
	/// </summary>
	public sealed class MouseAxisEventArgs : EventArgs
	{
		/// <summary>
		/// Device-unit values: the position has only X and Y, while the motion also carries Z.
		/// </summary>
		private int absoluteX_;
		private int absoluteY_;
		private int relativeX_;
		private int relativeY_;
		private int relativeZ_;
		/// <summary>
		/// The caller supplies the normalized values; nothing here derives them from the
		/// device-unit fields or checks that they stay within -1 to 1.
		/// </summary>
		private float absoluteNormalizedX_;
		private float absoluteNormalizedY_;
		private float relativeNormalizedX_;
		private float relativeNormalizedY_;
		private float relativeNormalizedZ_;

		/// <summary>
		/// The arguments follow the field order: five integers, then five floats, each group in X,
		/// Y, Z order. Swapping two arguments of the same type still compiles, so callers must
		/// match positions.
		/// </summary>
		public MouseAxisEventArgs( int absoluteX, int absoluteY, int relativeX, int relativeY, int relativeZ,
			float absoluteNormalizedX, float absoluteNormalizedY, float relativeNormalizedX,
			float relativeNormalizedY, float relativeNormalizedZ )
		{
			this.absoluteX_ = absoluteX;
			this.absoluteY_ = absoluteY;
			this.relativeX_ = relativeX;
			this.relativeY_ = relativeY;
			this.relativeZ_ = relativeZ;
			this.absoluteNormalizedX_ = absoluteNormalizedX;
			this.absoluteNormalizedY_ = absoluteNormalizedY;
			this.relativeNormalizedX_ = relativeNormalizedX;
			this.relativeNormalizedY_ = relativeNormalizedY;
			this.relativeNormalizedZ_ = relativeNormalizedZ;
		}

		public int AbsoluteX
		{
			get { return absoluteX_; }
		}

		public int AbsoluteY
		{
			get { return absoluteY_; }
		}

		public int RelativeX
		{
			get { return relativeX_; }
		}

		public int RelativeY
		{
			get { return relativeY_; }
		}

		/// <summary>
		/// Wheel motion.
		/// </summary>
		public int RelativeZ
		{
			get { return relativeZ_; }
		}

		public float AbsoluteNormalizedX
		{
			get { return absoluteNormalizedX_; }
		}

		public float AbsoluteNormalizedY
		{
			get { return absoluteNormalizedY_; }
		}

		public float RelativeNormalizedX
		{
			get { return relativeNormalizedX_; }
		}

		public float RelativeNormalizedY
		{
			get { return relativeNormalizedY_; }
		}

		public float RelativeNormalizedZ
		{
			get { return relativeNormalizedZ_; }
		}
	}
}
