namespace Engine.Input
{
	/// <summary>
	/// Represents the method that will handle a mouse button press or release.
	/// </summary>
	/// <param name="sender">Source of the event.</param>
	/// <param name="e">An <see cref="Engine.Input.MouseButtonEventArgs" /> that contains the event data.</param>
	public delegate void MouseButtonEventHandler( object sender, MouseButtonEventArgs e );
}
