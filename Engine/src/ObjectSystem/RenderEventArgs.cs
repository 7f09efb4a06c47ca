/*
 * Carries what a render event handler needs: the renderer, an optional camera, a layer mask and
 * render options. All four values are fixed at construction and exposed read-only. The shorter
 * constructors leave the camera null, the layer at All and the options at Default.
 */
using System;

using Engine.Graphics;

namespace Engine.ObjectSystem
{
	public sealed class RenderEventArgs : EventArgs
	{
		Renderer	renderer_;
		Graphics.Camera		camera_;
		/// <summary>
		/// Constructors that take no layer keep All, so handlers see every layer unless the caller
		/// narrows it.
		/// </summary>
		RenderLayers	layer_		= RenderLayers.All;
		RenderOptions	renderOptions_	= RenderOptions.Default;

		/// <summary>
		/// The camera stays null here, so handlers reading Camera must allow for a missing camera.
		/// </summary>
		public RenderEventArgs(Renderer renderer)
		{
			renderer_ = renderer;
		}

		public RenderEventArgs(Renderer renderer, Graphics.Camera camera)
		{
			renderer_ = renderer;
			camera_ = camera;
		}

		public RenderEventArgs(Renderer renderer, Graphics.Camera camera, RenderLayers layer)
		{
			renderer_ = renderer;
			camera_ = camera;
			layer_ = layer;
		}

		public RenderEventArgs(Renderer renderer, Graphics.Camera camera, RenderLayers layer,
			RenderOptions renderOptions)
		{
			renderer_ = renderer;
			camera_ = camera;
			layer_ = layer;
			renderOptions_ = renderOptions;
		}

		public Renderer Renderer { get { return renderer_; } }
		public Graphics.Camera Camera { get { return camera_; } }
		public RenderLayers Layer { get { return layer_; } }
		public RenderOptions RenderOptions { get { return renderOptions_; } }
	}
}
