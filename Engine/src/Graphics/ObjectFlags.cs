using System;

namespace Engine.Graphics
{
	/// <summary>
	/// Flags of a scene object.
	/// </summary>
	[Flags]
	public enum ObjectFlags : int
	{
	}
}
