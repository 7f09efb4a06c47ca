namespace Engine.Input
{
	/// <summary>
    /// Represents the method that will handle an event raised when a controller DPad event is needed to be handled.
    /// </summary>
    /// <param name="sender">Source of the event.</param>
    /// <param name="e">An <see cref="Engine.Input.ControllerDPadEventArgs" /> that contains the event data.</param>
	public delegate void ControllerDPadEventHandler( object sender, ControllerDPadEventArgs e );
}
