using System;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A rectangle with sides parallel to the axes, given by its minimum and maximum corners.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct AxisAlignedRectangle
	{
		internal Vector2 minimum_, maximum_;

		/// <summary>
		/// Creates a rectangle from its minimum and maximum corners.
		/// </summary>
		public AxisAlignedRectangle(Vector2 minimum, Vector2 maximum)
		{
			minimum_ = minimum;
			maximum_ = maximum;
		}

		/// <summary>
		/// Gets or sets the minimum corner.
		/// </summary>
		public Vector2 Minimum { get { return minimum_; } set { minimum_ = value; } }

		/// <summary>
		/// Gets or sets the maximum corner.
		/// </summary>
		public Vector2 Maximum { get { return maximum_; } set { maximum_ = value; } }

		/// <summary>
		/// Tells whether the two values are equal, comparing exactly.
		/// </summary>
		public static bool operator ==(AxisAlignedRectangle a, AxisAlignedRectangle b)
		{
			return a.minimum_ == b.minimum_ && a.maximum_ == b.maximum_;
		}

		/// <summary>
		/// Tells whether the two values differ.
		/// </summary>
		public static bool operator !=(AxisAlignedRectangle a, AxisAlignedRectangle b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Tells whether obj is a AxisAlignedRectangle equal to this one.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is AxisAlignedRectangle && this == (AxisAlignedRectangle)obj;
		}

		/// <summary>
		/// Returns a hash code that agrees with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return minimum_.GetHashCode() ^ (maximum_.GetHashCode() << 1);
		}
	}
}
