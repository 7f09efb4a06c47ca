namespace Engine.ObjectSystem
{
	/// <summary>
	/// Marks a game object whose model is drawn as a grid.
	/// </summary>
	[GameObjectComponent]
	public class GridRenderer : Component
	{
	}
}
