using System;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// An oriented box: a center, a rotation whose rows are the box axes, and half the size
	/// along each axis. Its points are center + (u, v, w) · Basis with |u|, |v|, |w| at most
	/// the half dimensions.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Box
	{
		internal Vector3 center_;
		internal Matrix3 basis_;
		internal Vector3 halfDimensions_;

		/// <summary>
		/// Creates a box from its center, axes and half dimensions.
		/// </summary>
		public Box(Vector3 center, Matrix3 basis, Vector3 halfDimensions)
		{
			center_ = center;
			basis_ = basis;
			halfDimensions_ = halfDimensions;
		}

		/// <summary>
		/// Gets the center.
		/// </summary>
		public Vector3 Center { get { return center_; } }

		/// <summary>
		/// Gets the axes, as rows.
		/// </summary>
		public Matrix3 Basis { get { return basis_; } }

		/// <summary>
		/// Gets half the size along each axis.
		/// </summary>
		public Vector3 HalfDimensions { get { return halfDimensions_; } }

		/// <summary>
		/// Returns an axis-aligned box carried by a transformation.
		/// </summary>
		public static Box FromAxisAlignedBox(AxisAlignedBox box, AffineTransform transformation)
		{
			Box result = new Box(box.Center, Matrix3.Identity, box.HalfDimensions);
			result.Transform(transformation);
			return result;
		}

		/// <summary>
		/// Transforms the box in place. A scaling in the transformation goes into the half
		/// dimensions, so the axes stay unit length.
		/// </summary>
		public void Transform(AffineTransform transformation)
		{
			center_ = Vector3.Transform(center_, transformation);
			Matrix3 axes = Matrix3.Concat(basis_, transformation.basis_);
			Vector3 x = axes[0], y = axes[1], z = axes[2];
			halfDimensions_ = new Vector3(halfDimensions_.x_ * x.Magnitude, halfDimensions_.y_ * y.Magnitude, halfDimensions_.z_ * z.Magnitude);
			basis_ = new Matrix3(Vector3.Normalize(x), Vector3.Normalize(y), Vector3.Normalize(z));
		}

		/// <summary>
		/// Returns the eight corners; the index bits 0, 1 and 2 select the positive side of
		/// the X, Y and Z axes.
		/// </summary>
		public Vector3[] GetVertices()
		{
			Vector3[] result = new Vector3[8];
			for (int i = 0; i < 8; ++i)
			{
				Vector3 local = new Vector3((i & 1) != 0 ? halfDimensions_.x_ : -halfDimensions_.x_,
					(i & 2) != 0 ? halfDimensions_.y_ : -halfDimensions_.y_, (i & 4) != 0 ? halfDimensions_.z_ : -halfDimensions_.z_);
				result[i] = center_ + local * basis_;
			}
			return result;
		}

		/// <summary>
		/// Returns the sphere through the corners.
		/// </summary>
		public Sphere GetCircumscribedSphere()
		{
			return new Sphere(center_, halfDimensions_.Magnitude);
		}

		/// <summary>
		/// Returns a point in box coordinates: its offset from the center along each axis.
		/// </summary>
		internal Vector3 ToLocal(Vector3 point)
		{
			Vector3 d = point - center_;
			return new Vector3(Vector3.Dot(d, basis_[0]), Vector3.Dot(d, basis_[1]), Vector3.Dot(d, basis_[2]));
		}

		/// <summary>
		/// Tells whether a point lies in the box; the faces count as inside.
		/// </summary>
		public bool Contains(Vector3 point)
		{
			Vector3 p = ToLocal(point);
			return System.Math.Abs(p.x_) <= halfDimensions_.x_ && System.Math.Abs(p.y_) <= halfDimensions_.y_ && System.Math.Abs(p.z_) <= halfDimensions_.z_;
		}

		/// <summary>
		/// Returns half the extent of the box along a direction, in units of its length.
		/// </summary>
		private float Radius(Vector3 direction)
		{
			return halfDimensions_.x_ * System.Math.Abs(Vector3.Dot(basis_[0], direction))
				+ halfDimensions_.y_ * System.Math.Abs(Vector3.Dot(basis_[1], direction))
				+ halfDimensions_.z_ * System.Math.Abs(Vector3.Dot(basis_[2], direction));
		}

		/// <summary>
		/// Tells whether some point of the box lies in the half space.
		/// </summary>
		public bool TestIntersection(HalfSpace halfSpace)
		{
			return Vector3.Dot(halfSpace.normal_, center_) - Radius(halfSpace.normal_) <= halfSpace.distance_;
		}

		/// <summary>
		/// Tells whether the two boxes overlap (separating axis test over the 3 + 3 face
		/// normals and their 9 cross products).
		/// </summary>
		public bool TestIntersection(Box box)
		{
			Vector3 d = box.center_ - center_;
			for (int i = 0; i < 3; ++i)
			{
				if (IsSeparating(box, d, basis_[i]) || IsSeparating(box, d, box.basis_[i]))
					return false;
				for (int j = 0; j < 3; ++j)
				{
					Vector3 axis = Vector3.Cross(basis_[i], box.basis_[j]);
					// Parallel edges give no axis; the face normals cover that case.
					if (axis.MagnitudeSquared > 1e-10f && IsSeparating(box, d, axis))
						return false;
				}
			}
			return true;
		}

		private bool IsSeparating(Box box, Vector3 d, Vector3 axis)
		{
			return System.Math.Abs(Vector3.Dot(d, axis)) > Radius(axis) + box.Radius(axis);
		}

		/// <summary>
		/// Tells whether this box and an axis-aligned box overlap.
		/// </summary>
		public bool TestIntersection(AxisAlignedBox box)
		{
			return TestIntersection(new Box(box.Center, Matrix3.Identity, box.HalfDimensions));
		}
	}
}
