namespace Engine.Graphics
{
	/// <summary>
	/// Specifies how an animation is played.
	/// </summary>
	public enum AnimationPlayMode : int
	{
		/// <summary>The animation plays once and holds its last frame.</summary>
		Once = 0,
		/// <summary>The animation repeats.</summary>
		Looping = 1
	}
}
