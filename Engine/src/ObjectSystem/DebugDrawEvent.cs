namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents the method that will handle an object debug draw event.
	/// </summary>
	/// <param name="sender">Source of the event.</param>
	/// <param name="e">An <see cref="Engine.ObjectSystem.DebugDrawEventArgs" /> that contains the event data.</param>
	public delegate void DebugDrawEventHandler( object sender, DebugDrawEventArgs e );
}
