namespace Engine.Imaging
{
	/// <summary>
	/// Specifies the layout of pixel data.
	/// </summary>
	public enum PixelFormat : int
	{
		/// <summary>No format; an operation that takes one keeps the current format.</summary>
		Unknown = 0,

		/// <summary>Same as <see cref="Unknown"/>.</summary>
		None = Unknown,

		/// <summary>32 bits per pixel, 8 bits each of alpha, red, green and blue (bytes in memory: blue, green, red, alpha).</summary>
		Argb = 1,

		/// <summary>Same as <see cref="Argb"/>.</summary>
		A8R8G8B8 = Argb,

		/// <summary>Same as <see cref="Argb"/>.</summary>
		B8G8R8A8 = Argb,

		/// <summary>24 bits per pixel, 8 bits each of red, green and blue.</summary>
		Rgb = 2,

		/// <summary>Same as <see cref="Rgb"/>.</summary>
		R8G8B8 = Rgb,

		/// <summary>32 bits per pixel, bytes in memory: red, green, blue, alpha.</summary>
		R8G8B8A8_UNorm = 3,

		/// <summary>Same as <see cref="R8G8B8A8_UNorm"/>.</summary>
		UByte4 = R8G8B8A8_UNorm,

		/// <summary>8 bits of luminance per pixel.</summary>
		Luminance = 4,

		/// <summary>DXT1 block compression.</summary>
		Dxt1 = 5,

		/// <summary>DXT5 block compression.</summary>
		Dxt5 = 6,

		/// <summary>RGTC2 (two-channel) block compression.</summary>
		Rgtc2 = 7
	}
}
