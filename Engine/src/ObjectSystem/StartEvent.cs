namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents the method that will handle an object start event.
	/// </summary>
	/// <param name="sender">Source of the event.</param>
	/// <param name="e">An <see cref="Engine.ObjectSystem.StartEventArgs" /> that contains the event data.</param>
	public delegate void StartEventHandler( object sender, StartEventArgs e );
}
