using System;

namespace Engine.Graphics
{
	/// <summary>
	/// Render categories, one bit each in a 16-bit mask.
	/// </summary>
	[Flags]
	public enum RenderCategories : int
	{
		/// <summary>The default category.</summary>
		Default = 0x0001,

		/// <summary>Objects that cast shadows.</summary>
		CastShadows = 0x0002,

		/// <summary>Objects that receive shadows.</summary>
		ReceiveShadows = 0x0004,

		/// <summary>Water.</summary>
		Water = 0x0008,

		/// <summary>Third user category.</summary>
		User2 = 0x0400,

		/// <summary>All 16 categories.</summary>
		All = 0xFFFF
	}
}
