using System;

namespace Engine.Graphics
{
	/// <summary>
	/// Options for importing a model.
	/// </summary>
	[Flags]
	public enum ImportFlags : int
	{
		/// <summary>The mesh is optimized.</summary>
		OptimizeMesh = 0x1,

		/// <summary>Normals are recalculated.</summary>
		RecalculateNormals = 0x2,

		/// <summary>Tangents are calculated.</summary>
		CalculateTangents = 0x4,

		/// <summary>Binormals are calculated.</summary>
		CalculateBinormals = 0x8,

		/// <summary>Vertices may move after import.</summary>
		AllowVertexMotion = 0x10,

		/// <summary>The mesh is optimized.</summary>
		Default = OptimizeMesh
	}
}
