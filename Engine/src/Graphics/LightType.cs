namespace Engine.Graphics
{
	/// <summary>
	/// Specifies the kind of a light.
	/// </summary>
	public enum LightType : int
	{
		/// <summary>A directional light.</summary>
		Directional = 0,

		/// <summary>A point light.</summary>
		Point = 1,

		/// <summary>A spot light.</summary>
		Spot = 2
	}
}
