using System;

namespace Engine.Input
{
	/// <summary>
	/// Modifier keys held down.
	/// </summary>
	[Flags]
	public enum ModifierKeys : int
	{
	}
}
