namespace Engine.Input
{
	/// <summary>
	/// Represents the method that will handle a mouse movement.
	/// </summary>
	/// <param name="sender">Source of the event.</param>
	/// <param name="e">An <see cref="Engine.Input.MouseAxisEventArgs" /> that contains the event data.</param>
	public delegate void MouseAxisEventHandler( object sender, MouseAxisEventArgs e );
}
