namespace Engine.Graphics
{
	/// <summary>
	/// Specifies the kind of a geometry.
	/// </summary>
	public enum GeometryType : int
	{
		/// <summary>A triangle list.</summary>
		Triangles = 0,

		/// <summary>Triangles whose vertices move.</summary>
		VertexMotion = 1
	}
}
