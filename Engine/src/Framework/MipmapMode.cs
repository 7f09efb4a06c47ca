namespace Engine.Framework
{
	/// <summary>
	/// Specifies where the mipmaps of a texture come from.
	/// </summary>
	public enum MipmapMode : int
	{
		/// <summary>Mipmaps are created.</summary>
		CreateMipmaps = 0,

		/// <summary>The mipmaps in the source image are used.</summary>
		UseExistingMipmaps = 1
	}
}
