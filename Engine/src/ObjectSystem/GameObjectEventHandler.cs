namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents the method that will handle the addition or removal of a game object.
	/// </summary>
	/// <param name="sender">Source of the event.</param>
	/// <param name="e">An <see cref="Engine.ObjectSystem.GameObjectEventArgs" /> that contains the event data.</param>
	public delegate void GameObjectEventHandler( object sender, GameObjectEventArgs e );
}
