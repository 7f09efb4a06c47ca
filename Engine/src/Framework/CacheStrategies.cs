using System;

namespace Engine.Framework
{
	/// <summary>
	/// Which caches are emptied when the game state changes.
	/// </summary>
	[Flags]
	public enum CacheStrategies : int
	{
		/// <summary>The model cache.</summary>
		EmptyModelCacheOnStateChange = 0x1,

		/// <summary>The renderer's cache.</summary>
		EmptyRendererCacheOnStateChange = 0x2,

		/// <summary>The sound system's cache.</summary>
		EmptySoundSystemCacheOnStateChange = 0x4
	}
}
