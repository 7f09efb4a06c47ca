using System;

namespace Engine.Audio
{
	/// <summary>
	/// OpenAL extensions of a sound system.
	/// </summary>
	[Flags]
	public enum ALExtensions : int
	{
	}
}
