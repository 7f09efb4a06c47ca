namespace Engine.Graphics
{
	/// <summary>
	/// Specifies how presenting a frame is synchronized with the display.
	/// </summary>
	public enum DisplaySynchronization : int
	{
		/// <summary>Not synchronized.</summary>
		Disabled = 0,

		/// <summary>Synchronized with the vertical retrace.</summary>
		VSync = 1,

		/// <summary>Synchronized with the vertical retrace unless the frame is late.</summary>
		AdaptiveVSync = 2
	}
}
