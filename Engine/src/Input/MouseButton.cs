namespace Engine.Input
{
	/// <summary>
	/// Identifies a mouse button.
	/// </summary>
	public enum MouseButton : int
	{
		/// <summary>The left button.</summary>
		Left = 0,

		/// <summary>The right button.</summary>
		Right = 1,

		/// <summary>The middle button.</summary>
		Middle = 2
	}
}
