using System;
using Engine.Graphics;

namespace ReefShot.Tests.Graphics
{
    // The game's one GL renderer, which pages, the on-screen display and the still camera draw
    // through (Renderer.Current).
    static class GameRenderer
    {
        static GLRenderer renderer_;

        public static void MakeCurrent()
        {
            if (renderer_ == null)
                renderer_ = new GLRenderer(IntPtr.Zero, global::Engine.Imaging.PixelFormat.R8G8B8, DepthStencilFormat.Depth24Stencil8, 0, 0);
            renderer_.MakeCurrent();
        }
    }
}
