namespace Engine.Graphics
{
	/// <summary>
	/// Specifies how an animation is played.
	/// </summary>
	public enum AnimationPlayMode : int
	{
		/// <summary>The animation repeats.</summary>
		Looping = 1
	}
}
