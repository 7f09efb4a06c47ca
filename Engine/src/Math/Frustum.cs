using System;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A symmetric perspective frustum: apex at Origin, looking along the Z row of Basis,
	/// with half width and half height HalfDimensions at depth MinDepth, cut at MinDepth and
	/// MaxDepth.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Frustum
	{
		internal Vector3 origin_;
		internal Matrix3 basis_;
		internal Vector2 halfDimensions_;
		internal float minDepth_, maxDepth_;

		/// <summary>
		/// Gets the apex.
		/// </summary>
		public Vector3 Origin { get { return origin_; } }

		/// <summary>
		/// Gets the orientation; its rows are the right, up and view directions.
		/// </summary>
		public Matrix3 Basis { get { return basis_; } }

		/// <summary>
		/// Gets the half width and half height at depth MinDepth.
		/// </summary>
		public Vector2 HalfDimensions { get { return halfDimensions_; } }

		/// <summary>
		/// Gets the depth of the near cut.
		/// </summary>
		public float MinDepth { get { return minDepth_; } }

		/// <summary>
		/// Gets the depth of the far cut.
		/// </summary>
		public float MaxDepth { get { return maxDepth_; } }
	}
}
