namespace Engine.Imaging
{
	/// <summary>
	/// Identifies a face of a cube map.
	/// </summary>
	public enum CubemapFace : int
	{
	}
}
