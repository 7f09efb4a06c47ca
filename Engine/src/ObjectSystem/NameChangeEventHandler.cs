namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents the method that will handle a name change.
	/// </summary>
	/// <param name="sender">Source of the event.</param>
	/// <param name="e">An <see cref="Engine.ObjectSystem.NameChangeEventArgs" /> that contains the event data.</param>
	public delegate void NameChangeEventHandler( object sender, NameChangeEventArgs e );
}
