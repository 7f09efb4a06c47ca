namespace Engine.Input
{
	/// <summary>
	/// Identifies the kind of device an input came from.
	/// </summary>
	public enum InputType : int
	{
	}
}
