namespace Engine.Input
{
	/// <summary>
	/// Represents the method that will handle a press or release of a bound action.
	/// </summary>
	/// <param name="sender">Source of the event.</param>
	/// <param name="e">An <see cref="Engine.Input.ButtonEventArgs" /> that contains the event data.</param>
	public delegate void ButtonEventHandler( object sender, ButtonEventArgs e );
}
