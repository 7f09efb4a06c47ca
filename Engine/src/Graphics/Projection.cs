namespace Engine.Graphics
{
	/// <summary>
	/// Specifies a camera projection.
	/// </summary>
	public enum Projection : int
	{
		/// <summary>Perspective projection.</summary>
		Perspective = 0,

		/// <summary>Orthographic projection.</summary>
		Orthographic = 1
	}
}
