using System;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A solid cone: apex, unit axis from the apex toward the base, height along the axis and
	/// radius of the base.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Cone
	{
		internal Vector3 vertex_, axis_;
		internal float height_, baseRadius_;

		/// <summary>
		/// Creates a cone from its apex, axis, height and base radius.
		/// </summary>
		public Cone(Vector3 vertex, Vector3 axis, float height, float baseRadius)
		{
			vertex_ = vertex;
			axis_ = axis;
			height_ = height;
			baseRadius_ = baseRadius;
		}

		/// <summary>
		/// Gets the apex.
		/// </summary>
		public Vector3 Vertex { get { return vertex_; } }

		/// <summary>
		/// Gets the axis from the apex toward the base.
		/// </summary>
		public Vector3 Axis { get { return axis_; } }

		/// <summary>
		/// Gets the distance from the apex to the base.
		/// </summary>
		public float Height { get { return height_; } }

		/// <summary>
		/// Gets the radius of the base.
		/// </summary>
		public float BaseRadius { get { return baseRadius_; } }
	}
}
