namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents the method that handles the collision of a game object.
	/// </summary>
	public delegate void CollisionEventHandler(object sender, CollisionEventArgs e);
}
