namespace Engine.Input
{
	/// <summary>
	/// Identifies the kind of a controller component.
	/// </summary>
	public enum ComponentType : int
	{
	}
}
