using System;

namespace Engine.Framework
{
	/// <summary>
	/// When and how garbage is collected.
	/// </summary>
	[Flags]
	public enum GCStrategies : int
	{
		/// <summary>Collect every frame.</summary>
		CollectEveryFrame = 0x01,

		/// <summary>Collect when the game state changes.</summary>
		CollectOnStateChange = 0x02,

		/// <summary>Collect generation 0 only.</summary>
		OldestGeneration0 = 0x04,

		/// <summary>Collect up to generation 1.</summary>
		OldestGeneration1 = 0x08,

		/// <summary>Collect up to generation 2.</summary>
		OldestGeneration2 = 0x10,

		/// <summary>Wait for pending finalizers after collecting.</summary>
		WaitForPendingFinalizers = 0x20
	}
}
