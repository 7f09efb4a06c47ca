namespace Engine.Physics
{
	/// <summary>
	/// Represents the method that will handle an event raised when a physics world tick event is needed to be handled.
	/// </summary>
	/// <param name="sender">Source of the event.</param>
	/// <param name="e">An <see cref="Engine.Physics.TickEventArgs" /> that contains the event data.</param>
	public delegate void TickEventHandler( object sender, TickEventArgs e );
}
