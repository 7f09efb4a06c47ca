using System;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A solid ellipsoid: a center, a rotation whose rows are its axes, and the radius along
	/// each axis.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Ellipsoid
	{
		internal Vector3 center_;
		internal Matrix3 basis_;
		internal Vector3 radii_;

		/// <summary>
		/// Creates an ellipsoid from its center, axes and radii.
		/// </summary>
		public Ellipsoid(Vector3 center, Matrix3 basis, Vector3 radii)
		{
			center_ = center;
			basis_ = basis;
			radii_ = radii;
		}

		/// <summary>
		/// Gets or sets the center.
		/// </summary>
		public Vector3 Center { get { return center_; } set { center_ = value; } }

		/// <summary>
		/// Gets or sets the axes, as rows.
		/// </summary>
		public Matrix3 Basis { get { return basis_; } set { basis_ = value; } }

		/// <summary>
		/// Gets or sets the radius along each axis.
		/// </summary>
		public Vector3 Radii { get { return radii_; } set { radii_ = value; } }

		/// <summary>
		/// Tells whether a point lies in the ellipsoid; the surface counts as inside.
		/// </summary>
		public bool Contains(Vector3 point)
		{
			Vector3 d = point - center_;
			float x = Vector3.Dot(basis_[0], d) / radii_.x_, y = Vector3.Dot(basis_[1], d) / radii_.y_, z = Vector3.Dot(basis_[2], d) / radii_.z_;
			return x * x + y * y + z * z <= 1;
		}
	}
}
