// Stand-in for the native core library (core.dll): the Engine.Graphics renderer functions written by
// hand: the first renderer made is the current one, and a GL renderer's default framebuffer is the
// client area of its WinForms window. Nothing is drawn.
namespace Engine.Graphics
{
	using System;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		/// <summary>
		/// Makes a new renderer current when none is.
		/// </summary>
		private static IntPtr NewRenderer(IntPtr handle)
		{
			if(Native.Current("Renderer", "Renderer") == IntPtr.Zero)
				Renderer_MakeCurrent(new HandleRef(null, handle));

			return handle;
		}

		public static IntPtr new_Renderer()
		{
			return NewRenderer(Native.New("Renderer"));
		}

		public static IntPtr new_GLRenderer(IntPtr windowHandle, int colorFormat, int depthStencilFormat, int nSamples, int features)
		{
			return NewRenderer(Native.New("GLRenderer", "WindowHandle", windowHandle, "ColorFormat", colorFormat, "DepthStencilFormat", depthStencilFormat, "NSamples", nSamples, "Features", features));
		}

		/// <summary>
		/// The size of the renderer's window, or of a renderer without one as set.
		/// </summary>
		private static Size WindowSize(HandleRef self)
		{
			IntPtr window = Native.Get(self, "WindowHandle", IntPtr.Zero);
			Control control = window == IntPtr.Zero ? null : Control.FromHandle(window);
			return control != null ? control.ClientSize : new Size(Native.Get(self, "Width", 0), Native.Get(self, "Height", 0));
		}

		public static int Renderer_GetWidth(HandleRef self)
		{
			return WindowSize(self).Width;
		}

		public static int Renderer_GetHeight(HandleRef self)
		{
			return WindowSize(self).Height;
		}

		/// <summary>
		/// The size of the framebuffer drawn to: the one set, else the window.
		/// </summary>
		public static int Renderer_GetFramebufferWidth(HandleRef self)
		{
			IntPtr framebuffer = Native.GetRef(self, "Framebuffer");
			return framebuffer != IntPtr.Zero ? Framebuffer_GetWidth(new HandleRef(null, framebuffer)) : Renderer_GetWidth(self);
		}

		public static int Renderer_GetFramebufferHeight(HandleRef self)
		{
			IntPtr framebuffer = Native.GetRef(self, "Framebuffer");
			return framebuffer != IntPtr.Zero ? Framebuffer_GetHeight(new HandleRef(null, framebuffer)) : Renderer_GetHeight(self);
		}
	}
}
