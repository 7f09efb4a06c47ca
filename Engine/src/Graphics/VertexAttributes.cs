using System;

namespace Engine.Graphics
{
	/// <summary>
	/// Vertex attributes.
	/// </summary>
	[Flags]
	public enum VertexAttributes : int
	{
		/// <summary>Tangent.</summary>
		Tangent = 0x1,

		/// <summary>Binormal.</summary>
		Binormal = 0x2
	}
}
