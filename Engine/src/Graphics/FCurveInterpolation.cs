namespace Engine.Graphics
{
	/// <summary>
	/// Specifies how a function curve is interpolated between keys.
	/// </summary>
	public enum FCurveInterpolation : int
	{
		/// <summary>The curve's default interpolation.</summary>
		Default = 0,

		/// <summary>The value of the previous key is held.</summary>
		Constant = 1,

		/// <summary>Linear interpolation.</summary>
		Linear = 2
	}
}
