namespace Engine.UserInterface
{
	/// <summary>
	/// Enumerates slider orientations.
	/// </summary>
	public enum SliderOrientation : int
	{
		/// <summary>
		/// A slider handle is positioned on a track from left to right.
		/// </summary>
		Horizontal		= 0,

		/// <summary>
		/// A slider handle is positioned on a track from bottom to top.
		/// </summary>
		Vertical		= 1
	}
}
