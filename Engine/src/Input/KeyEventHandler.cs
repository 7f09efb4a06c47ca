namespace Engine.Input
{
	/// <summary>
	/// Represents the method that will handle a key press or release.
	/// </summary>
	/// <param name="sender">Source of the event.</param>
	/// <param name="e">An <see cref="Engine.Input.KeyEventArgs" /> that contains the event data.</param>
	public delegate void KeyEventHandler( object sender, KeyEventArgs e );
}
