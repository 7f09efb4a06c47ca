namespace Engine.Video
{
	/// <summary>
	/// Enumerates video update results.
	/// </summary>
	public enum VideoUpdateResult : int
	{
		/// <summary>
		/// Video playback ended.
		/// </summary>
		End = 0,

		/// <summary>
		/// Video playback waits till new frame will be needed. Repaint can skipped for this simulation step.
		/// </summary>
		Idle = 1,

		/// <summary>
		/// Video frame is have to be repainted after this simulation step.
		/// </summary>
		Repaint = 2
	}
}
