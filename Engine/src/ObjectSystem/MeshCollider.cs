namespace Engine.ObjectSystem
{
	/// <summary>
	/// Marks a game object that collides with the mesh of its model.
	/// </summary>
	[GameObjectComponent]
	public class MeshCollider : CollisionComponent
	{
	}
}
