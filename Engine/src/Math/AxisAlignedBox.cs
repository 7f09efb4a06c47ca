using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A box with faces parallel to the coordinate planes, given by its minimum and maximum
	/// corners. It is empty when a minimum component exceeds the maximum one.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct AxisAlignedBox
	{
		internal Vector3 minimum_, maximum_;

		/// <summary>
		/// Creates a box from its minimum and maximum corners.
		/// </summary>
		public AxisAlignedBox(Vector3 minimum, Vector3 maximum)
		{
			minimum_ = minimum;
			maximum_ = maximum;
		}

		/// <summary>
		/// The empty box: extending it by a box gives that box.
		/// </summary>
		public static AxisAlignedBox Empty
		{
			get
			{
				return new AxisAlignedBox(new Vector3(float.MaxValue, float.MaxValue, float.MaxValue),
					new Vector3(-float.MaxValue, -float.MaxValue, -float.MaxValue));
			}
		}

		/// <summary>
		/// Gets or sets the minimum corner.
		/// </summary>
		public Vector3 Minimum { get { return minimum_; } set { minimum_ = value; } }

		/// <summary>
		/// Gets or sets the maximum corner.
		/// </summary>
		public Vector3 Maximum { get { return maximum_; } set { maximum_ = value; } }

		/// <summary>
		/// Tells whether the box holds no point.
		/// </summary>
		[Browsable(false)]
		public bool IsEmpty
		{
			get { return minimum_.x_ > maximum_.x_ || minimum_.y_ > maximum_.y_ || minimum_.z_ > maximum_.z_; }
		}

		/// <summary>
		/// Gets the center.
		/// </summary>
		[Browsable(false)]
		public Vector3 Center { get { return (minimum_ + maximum_) * 0.5f; } }

		/// <summary>
		/// Gets the size along each axis.
		/// </summary>
		[Browsable(false)]
		public Vector3 Dimensions { get { return maximum_ - minimum_; } }

		/// <summary>
		/// Gets half the size along each axis.
		/// </summary>
		[Browsable(false)]
		public Vector3 HalfDimensions { get { return (maximum_ - minimum_) * 0.5f; } }

		/// <summary>
		/// Grows this box to hold another one; an empty box adds nothing.
		/// </summary>
		public void ExtendBy(AxisAlignedBox box)
		{
			if (box.IsEmpty)
				return;
			minimum_ = Vector3.Min(minimum_, box.minimum_);
			maximum_ = Vector3.Max(maximum_, box.maximum_);
		}

		/// <summary>
		/// Returns the smallest axis-aligned box around an oriented box.
		/// </summary>
		public static AxisAlignedBox FromBox(Box box)
		{
			Vector3 h = AbsTransform(box.halfDimensions_, box.basis_);
			return new AxisAlignedBox(box.center_ - h, box.center_ + h);
		}

		/// <summary>
		/// Returns the smallest axis-aligned box around the transformed box; an empty box stays
		/// empty.
		/// </summary>
		public static AxisAlignedBox Transform(AxisAlignedBox box, AffineTransform transformation)
		{
			if (box.IsEmpty)
				return box;
			Vector3 c = Vector3.Transform(box.Center, transformation);
			Vector3 h = AbsTransform(box.HalfDimensions, transformation.basis_);
			return new AxisAlignedBox(c - h, c + h);
		}

		/// <summary>
		/// Returns h · |m|: the half dimensions of the axis-aligned box around a box with half
		/// dimensions h whose axes are the rows of m.
		/// </summary>
		private static Vector3 AbsTransform(Vector3 h, Matrix3 m)
		{
			return new Vector3(
				h.x_ * System.Math.Abs(m.m00_) + h.y_ * System.Math.Abs(m.m10_) + h.z_ * System.Math.Abs(m.m20_),
				h.x_ * System.Math.Abs(m.m01_) + h.y_ * System.Math.Abs(m.m11_) + h.z_ * System.Math.Abs(m.m21_),
				h.x_ * System.Math.Abs(m.m02_) + h.y_ * System.Math.Abs(m.m12_) + h.z_ * System.Math.Abs(m.m22_));
		}

		/// <summary>
		/// Tells whether some point of the box lies in the half space.
		/// </summary>
		public bool TestIntersection(HalfSpace halfSpace)
		{
			return new Box(Center, Matrix3.Identity, HalfDimensions).TestIntersection(halfSpace);
		}
	}
}
