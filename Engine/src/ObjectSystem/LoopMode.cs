namespace Engine.ObjectSystem
{
	/// <summary>
	/// Specifies how an animation loops.
	/// </summary>
	public enum LoopMode : int
	{
	}
}
