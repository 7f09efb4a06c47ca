namespace Engine.Framework
{
	/// <summary>
	/// Specifies how the faces of a cube map are laid out in a source image.
	/// </summary>
	public enum CubemapMode : int
	{
		/// <summary>The image is not a cube map.</summary>
		None = 0,

		/// <summary>Six faces side by side.</summary>
		HorizontalStripe = 1,

		/// <summary>Six faces one above the other.</summary>
		VerticalStripe = 2,

		/// <summary>A horizontal cross.</summary>
		HorizontalCross = 3,

		/// <summary>A vertical cross.</summary>
		VerticalCross = 4,

		/// <summary>A panorama of the upper hemisphere.</summary>
		HemispherePanorama = 5,

		/// <summary>A full spherical panorama.</summary>
		FullPanorama = 6
	}
}
