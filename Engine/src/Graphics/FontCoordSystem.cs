namespace Engine.Graphics
{
	/// <summary>
	/// Specifies the coordinate system text positions are given in.
	/// </summary>
	public enum FontCoordSystem : int
	{
		/// <summary>Pixels of the render target.</summary>
		Pixel = 0,

		/// <summary>Normalized viewport coordinates.</summary>
		Viewport = 1,

		/// <summary>Pixels of the reference resolution.</summary>
		Reference = 2,

		/// <summary>Pixels of the reference resolution, centred on the screen.</summary>
		ReferenceResolutionCentered = 3,

		/// <summary>Generic units.</summary>
		Generic = 4,

		/// <summary>Units of the reciprocal of the pixels per unit.</summary>
		PixelsPerUnitReciprocal = 5
	}
}
