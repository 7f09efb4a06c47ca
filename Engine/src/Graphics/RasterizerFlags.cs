using System;

namespace Engine.Graphics
{
	/// <summary>
	/// Rasterizer state bits. The cull mode lies in bits 0x60, the fill mode in bit 0x100 and the depth mask in bits 0x3000 (see <see cref="RasterizerOptions"/>).
	/// </summary>
	[Flags]
	public enum RasterizerFlags : int
	{
		/// <summary>Back faces are culled; the same bits as <see cref="CullMode.Back"/>.</summary>
		CullBack = 0x40,

		/// <summary>Polygons are drawn as wireframe (fill mode bit).</summary>
		Wireframe = 0x100,

		/// <summary>Depth testing is enabled.</summary>
		DepthTest = 0x800,

		/// <summary>Back faces culled, depth test on, solid fill, depth mask <see cref="DepthMask.Auto"/>.</summary>
		Default = CullBack | DepthTest | 0x3000
	}
}
