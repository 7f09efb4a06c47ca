using System;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// An infinite line through a point along a direction.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Line
	{
		internal Vector3 origin_, direction_;

		/// <summary>
		/// Creates the line through origin along direction.
		/// </summary>
		public Line(Vector3 origin, Vector3 direction)
		{
			origin_ = origin;
			direction_ = direction;
		}

		/// <summary>
		/// Returns the point of the line nearest to the given point.
		/// </summary>
		public Vector3 GetPointClosestTo(Vector3 point)
		{
			return origin_ + (Vector3.Dot(point - origin_, direction_) / direction_.MagnitudeSquared) * direction_;
		}
	}
}
