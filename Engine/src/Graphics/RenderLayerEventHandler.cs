namespace Engine.Graphics
{
	/// <summary>
	/// Represents the method that will handle the rendering of a render layer.
	/// </summary>
	/// <param name="sender">Source of the event.</param>
	/// <param name="e">An <see cref="Engine.Graphics.RenderLayerEventArgs" /> that contains the event data.</param>
	public delegate void RenderLayerEventHandler( object sender, RenderLayerEventArgs e );
}
