namespace Engine.Graphics
{
	/// <summary>
	/// Specifies how light falls off with distance.
	/// </summary>
	public enum AttenuationType : int
	{
		/// <summary>No falloff.</summary>
		None = 0,

		/// <summary>Falloff with the square of the distance.</summary>
		Quadratic = 2
	}
}
