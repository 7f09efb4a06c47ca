namespace Engine.UserInterface
{
	/// <summary>
	/// Represents the method that will handle an event raised when a user interface widget event is needed to be handled.
	/// </summary>
	/// <param name="sender">Source of the event.</param>
	/// <param name="e">An <see cref="Engine.UserInterface.WidgetEventArgs" /> that contains the event data.</param>
	public delegate void WidgetEventHandler( object sender, WidgetEventArgs e );
}
