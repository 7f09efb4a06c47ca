namespace Engine.Graphics
{
	/// <summary>
	/// Specifies how fog density grows with distance.
	/// </summary>
	public enum FogMode : int
	{
	}
}
