namespace Engine.Audio
{
	/// <summary>
	/// Specifies how sound falls off with distance.
	/// </summary>
	public enum RolloffModel : int
	{
	}
}
