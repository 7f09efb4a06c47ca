namespace Engine.Imaging
{
	/// <summary>
	/// Specifies the point of a glyph that text positions refer to.
	/// </summary>
	public enum GlyphOrigin : int
	{
		/// <summary>The left end of the ascender line.</summary>
		Ascender = 0,

		/// <summary>The left end of the baseline.</summary>
		BaselineLeft = 1,

		/// <summary>Same as <see cref="BaselineLeft"/>.</summary>
		Left = BaselineLeft,

		/// <summary>The bottom left corner.</summary>
		BottomLeft = 2
	}
}
