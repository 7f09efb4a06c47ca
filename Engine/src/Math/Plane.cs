using System;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A plane: the points p with Normal · p + D = 0, or a x + b y + c z + d = 0.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Plane
	{
		internal Vector3 normal_;
		internal float d_;

		/// <summary>
		/// Creates the plane Normal · p + d = 0.
		/// </summary>
		public Plane(Vector3 normal, float d)
		{
			normal_ = normal;
			d_ = d;
		}

		/// <summary>
		/// Creates the plane a x + b y + c z + d = 0.
		/// </summary>
		public Plane(float a, float b, float c, float d)
			: this(new Vector3(a, b, c), d)
		{
		}

		/// <summary>
		/// Returns the plane of a triangle, with the unit normal (v1 - v0) × (v2 - v0).
		/// </summary>
		public static Plane FromTriangle(Triangle triangle)
		{
			Vector3 n = Vector3.Normalize(Vector3.Cross(triangle.vertex1_ - triangle.vertex0_, triangle.vertex2_ - triangle.vertex0_));
			return new Plane(n, -Vector3.Dot(n, triangle.vertex0_));
		}
	}
}
