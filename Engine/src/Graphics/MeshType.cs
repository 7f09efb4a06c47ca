namespace Engine.Graphics
{
	/// <summary>
	/// Specifies the primitives of a mesh.
	/// </summary>
	public enum MeshType : int
	{
		/// <summary>A triangle list.</summary>
		Triangles = 0
	}
}
