namespace Engine.Imaging
{
	/// <summary>
	/// Specifies how an image is sampled when it is scaled.
	/// </summary>
	public enum ImageFilter : int
	{
		/// <summary>No filtering.</summary>
		None = 0,

		/// <summary>Nearest pixel.</summary>
		Point = 1,

		/// <summary>Linear interpolation.</summary>
		Linear = 2,

		/// <summary>Cubic interpolation.</summary>
		Cubic = 3
	}
}
