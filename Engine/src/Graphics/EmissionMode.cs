namespace Engine.Graphics
{
	/// <summary>
	/// Specifies how an emitter emits particles.
	/// </summary>
	public enum EmissionMode : int
	{
	}
}
