namespace Engine.Input
{
	/// <summary>
	/// Represents the method that will handle a change of a bound axis.
	/// </summary>
	/// <param name="sender">Source of the event.</param>
	/// <param name="e">An <see cref="Engine.Input.AxisEventArgs" /> that contains the event data.</param>
	public delegate void AxisEventHandler( object sender, AxisEventArgs e );
}
