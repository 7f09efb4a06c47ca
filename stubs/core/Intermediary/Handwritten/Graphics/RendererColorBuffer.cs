// Stand-in for the native core library (core.dll): the Engine.Graphics function that reads the
// renderer's colour buffer into an image (the photo camera's record mode saves it). Nothing is
// drawn, so the image is the size of the buffer and opaque black.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		/// <summary>
		/// A new Argb image of the bound colour buffer's size (else the framebuffer's, else the
		/// viewport's); the caller owns it.
		/// </summary>
		public static IntPtr Renderer_ReadColorBuffer(HandleRef self)
		{
			NativeObject renderer = Native.Find(self);
			object value = null;
			NativeObject buffer;
			lock(Native.Sync)
				buffer = renderer != null && renderer.Bag.TryGetValue("ColorBuffer", out value) ? value as NativeObject : null;

			int width = ImageObjects.Int(buffer, "Width", 0), height = ImageObjects.Int(buffer, "Height", 0);
			if(buffer == null)
			{
				Viewport viewport = Native.Get(self, "Viewport", default(Viewport));
				width = Native.Get(self, "FramebufferWidth", viewport.Width);
				height = Native.Get(self, "FramebufferHeight", viewport.Height);
			}

			Pixels pixels = Pixels.Create(width, height, Engine.Imaging.PixelFormat.Argb);
			int[] black = new int[pixels.Width * pixels.Height];
			for(int index = 0; index < black.Length; ++index)
				black[index] = unchecked((int)0xFF000000);
			pixels.WriteArgb(black);

			return ImageObjects.New("Image", pixels).Handle;
		}
	}
}
