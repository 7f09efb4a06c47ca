namespace Engine.UserInterface
{
	/// <summary>
	/// Represents the method that will handle an event raised when a user interface page event is needed to be handled.
	/// </summary>
	/// <param name="sender">Source of the event.</param>
	/// <param name="e">An <see cref="Engine.UserInterface.PageEventArgs" /> that contains the event data.</param>
	public delegate void PageEventHandler( object sender, PageEventArgs e );
}
