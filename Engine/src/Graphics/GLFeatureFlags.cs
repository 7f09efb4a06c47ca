using System;

namespace Engine.Graphics
{
	/// <summary>
	/// OpenGL features of a renderer.
	/// </summary>
	[Flags]
	public enum GLFeatureFlags : int
	{
		/// <summary>The swap interval can be set.</summary>
		SwapControl = 0x100000,

		/// <summary>Late swaps may tear (adaptive synchronization).</summary>
		SwapControlTear = 0x400000
	}
}
