using System;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A quadrilateral given by its four vertices in order around it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Quadrilateral
	{
		internal Vector3 vertex0_, vertex1_, vertex2_, vertex3_;

		/// <summary>
		/// Gets the first vertex.
		/// </summary>
		public Vector3 Vertex0 { get { return vertex0_; } }

		/// <summary>
		/// Gets the second vertex.
		/// </summary>
		public Vector3 Vertex1 { get { return vertex1_; } }

		/// <summary>
		/// Gets the third vertex.
		/// </summary>
		public Vector3 Vertex2 { get { return vertex2_; } }

		/// <summary>
		/// Gets the fourth vertex.
		/// </summary>
		public Vector3 Vertex3 { get { return vertex3_; } }
	}
}
