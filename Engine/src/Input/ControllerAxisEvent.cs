namespace Engine.Input
{
	/// <summary>
    /// Represents the method that will handle an event raised when a controller axis event is needed to be handled.
    /// </summary>
    /// <param name="sender">Source of the event.</param>
    /// <param name="e">An <see cref="Engine.Input.ControllerAxisEventArgs" /> that contains the event data.</param>
	public delegate void ControllerAxisEventHandler( object sender, ControllerAxisEventArgs e );
}
