namespace Engine.Graphics
{
	/// <summary>
	/// Specifies the order objects are drawn in.
	/// </summary>
	public enum DrawOrder : int
	{
		/// <summary>Nearest first.</summary>
		FrontToBack = 0
	}
}
