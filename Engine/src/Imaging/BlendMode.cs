namespace Engine.Imaging
{
	/// <summary>
	/// Specifies how a source colour is combined with the destination.
	/// </summary>
	public enum BlendMode : int
	{
		/// <summary>Not specified.</summary>
		Unknown = -1,

		/// <summary>The source replaces the destination.</summary>
		None = 0,

		/// <summary>The source is drawn over the destination, weighted by its alpha.</summary>
		Over = 1,

		/// <summary>Same as <see cref="Over"/>.</summary>
		Alpha = Over,

		/// <summary>Same as <see cref="Over"/>.</summary>
		AlphaBlend = Over,

		/// <summary>Same as <see cref="Over"/>.</summary>
		SourceAlpha = Over,

		/// <summary>The source is added to the destination.</summary>
		Add = 2,

		/// <summary>The destination is interpolated towards the source by an amount.</summary>
		Lerp = 3,

		/// <summary>The mode is chosen from the material or image.</summary>
		Auto = 4
	}
}
