using System;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// The straight piece between a start and an end point.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Segment
	{
		internal Vector3 start_, end_;

		/// <summary>
		/// Creates the segment from start to end.
		/// </summary>
		public Segment(Vector3 start, Vector3 end)
		{
			start_ = start;
			end_ = end;
		}

		/// <summary>
		/// Creates the segment from start along direction, ending at start + direction · length.
		/// </summary>
		public Segment(Vector3 start, Vector3 direction, float length)
		{
			start_ = start;
			end_ = start + direction * length;
		}

		/// <summary>
		/// Gets the start point.
		/// </summary>
		public Vector3 Start { get { return start_; } }

		/// <summary>
		/// Gets the end point.
		/// </summary>
		public Vector3 End { get { return end_; } }

		/// <summary>
		/// Transforms both end points in place.
		/// </summary>
		public void Transform(AffineTransform transformation)
		{
			start_ = Vector3.Transform(start_, transformation);
			end_ = Vector3.Transform(end_, transformation);
		}
	}
}
