using System;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A half line from an origin along a direction.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Ray
	{
		internal Vector3 origin_, direction_;

		/// <summary>
		/// Creates the ray from origin along direction.
		/// </summary>
		public Ray(Vector3 origin, Vector3 direction)
		{
			origin_ = origin;
			direction_ = direction;
		}

		/// <summary>
		/// Gets the start point.
		/// </summary>
		public Vector3 Origin { get { return origin_; } }

		/// <summary>
		/// Gets the direction.
		/// </summary>
		public Vector3 Direction { get { return direction_; } }

		/// <summary>
		/// Transforms the ray in place: the origin as a point, the direction by the basis only.
		/// </summary>
		public void Transform(AffineTransform transformation)
		{
			origin_ = Vector3.Transform(origin_, transformation);
			direction_ = Vector3.Transform(direction_, transformation.basis_);
		}
	}
}
