namespace Engine.Imaging
{
	/// <summary>
	/// Specifies the file format of an image.
	/// </summary>
	public enum ImageFormat : int
	{
		/// <summary>Determined from the file name or contents.</summary>
		Undetermined = 0,

		/// <summary>DirectDraw surface.</summary>
		Dds = 1,

		/// <summary>JPEG.</summary>
		Jpeg = 2
	}
}
