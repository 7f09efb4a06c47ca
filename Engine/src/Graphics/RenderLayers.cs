using System;

namespace Engine.Graphics
{
	/// <summary>
	/// Render layers, one bit each in a 16-bit mask; the upper eight bits are the layers drawn in reverse order by default.
	/// </summary>
	[Flags]
	public enum RenderLayers : int
	{
		/// <summary>The layer is chosen from the material.</summary>
		Auto = 0,

		/// <summary>Background.</summary>
		Background = 0x0001,

		/// <summary>Before the layer before the opaque layer.</summary>
		PrePreOpaque = 0x0002,

		/// <summary>Before the opaque layer.</summary>
		PreOpaque = 0x0004,

		/// <summary>Opaque objects.</summary>
		Opaque = 0x0008,

		/// <summary>After the opaque layer.</summary>
		PostOpaque = 0x0010,

		/// <summary>After the layer after the opaque layer.</summary>
		PostPostOpaque = 0x0020,

		/// <summary>Effects.</summary>
		FX = 0x0100,

		/// <summary>After the effects.</summary>
		PostFX = 0x0200,

		/// <summary>Drawn last, on top.</summary>
		Top = 0x0400,

		/// <summary>The game's on-screen display, drawn over the scene and left out of photos.</summary>
		GUI = 0x4000,

		/// <summary>Objects not drawn into the main view.</summary>
		Hidden = 0x8000,

		/// <summary>All 16 layers.</summary>
		All = 0xFFFF
	}
}
