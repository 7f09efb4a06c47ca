namespace Engine.Graphics
{
	/// <summary>
	/// Specifies how a function curve continues beyond its keys.
	/// </summary>
	public enum FCurveExtrapolation : int
	{
		/// <summary>The curve's default extrapolation.</summary>
		Default = 0,

		/// <summary>Linear extrapolation.</summary>
		Linear = 1
	}
}
