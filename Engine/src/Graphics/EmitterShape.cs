namespace Engine.Graphics
{
	/// <summary>
	/// Specifies the shape particles are emitted from.
	/// </summary>
	public enum EmitterShape : int
	{
	}
}
