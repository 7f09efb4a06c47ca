using System;

namespace Engine.Graphics
{
	/// <summary>
	/// Attributes of the keys of a function curve.
	/// </summary>
	[Flags]
	public enum KeyAttributes : int
	{
	}
}
