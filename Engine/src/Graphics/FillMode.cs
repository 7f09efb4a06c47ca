namespace Engine.Graphics
{
	/// <summary>
	/// Specifies how polygons are filled; the values lie in bit 0x100 of <see cref="RasterizerFlags"/>.
	/// </summary>
	public enum FillMode : int
	{
	}
}
