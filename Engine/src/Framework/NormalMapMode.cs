namespace Engine.Framework
{
	/// <summary>
	/// Specifies whether and how a texture is a normal map.
	/// </summary>
	public enum NormalMapMode : int
	{
		/// <summary>Not a normal map.</summary>
		None = 0,

		/// <summary>The source image is a normal map.</summary>
		NormalMap = 1,

		/// <summary>The source image is a bump map that is converted to a normal map.</summary>
		BumpMap = 2
	}
}
