using System;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// The points on the back side of a plane: p with Normal · p ≤ Distance. The normal points
	/// out of the half space.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct HalfSpace
	{
		internal Vector3 normal_;
		internal float distance_;

		/// <summary>
		/// Creates the half space bounded by the plane through a point, with the normal pointing
		/// outward.
		/// </summary>
		public HalfSpace(Vector3 normal, Vector3 point)
		{
			normal_ = normal;
			distance_ = Vector3.Dot(normal, point);
		}

		/// <summary>
		/// Returns the half space behind the plane of a triangle; the outward normal is
		/// (b - a) × (c - a), normalized.
		/// </summary>
		public static HalfSpace FromTriangle(Vector3 a, Vector3 b, Vector3 c)
		{
			return new HalfSpace(Vector3.Normalize(Vector3.Cross(b - a, c - a)), a);
		}

		/// <summary>
		/// Returns the half space behind the plane of a triangle.
		/// </summary>
		public static HalfSpace FromTriangle(Triangle triangle)
		{
			return FromTriangle(triangle.vertex0_, triangle.vertex1_, triangle.vertex2_);
		}

		/// <summary>
		/// Tells whether a point lies in the half space; points on the plane count as inside.
		/// </summary>
		public bool Contains(Vector3 point)
		{
			return Vector3.Dot(normal_, point) <= distance_;
		}
	}
}
