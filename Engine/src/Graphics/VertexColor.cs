namespace Engine.Graphics
{
	/// <summary>
	/// Specifies how vertex colours are used.
	/// </summary>
	public enum VertexColor : int
	{
		/// <summary>Vertex colours are ignored.</summary>
		None = 0
	}
}
