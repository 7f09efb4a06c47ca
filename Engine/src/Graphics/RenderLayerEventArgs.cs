using System;

namespace Engine.Graphics
{
	/// <summary>
	/// Names the render layers a scene is about to render.
	/// </summary>
	public sealed class RenderLayerEventArgs : EventArgs
	{
		private int layerMask_;

		public RenderLayerEventArgs( int layerMask )
		{
			this.layerMask_ = layerMask;
		}

		/// <summary>
		/// The layers, as a mask of <see cref="RenderLayers"/> bits.
		/// </summary>
		public int LayerMask
		{
			get { return layerMask_; }
		}
	}
}
