namespace Engine.Graphics
{
	/// <summary>
	/// Specifies which faces are culled; the values lie in bits 0x60 of <see cref="RasterizerFlags"/>.
	/// </summary>
	public enum CullMode : int
	{
		/// <summary>Back faces are culled.</summary>
		Back = 0x40
	}
}
