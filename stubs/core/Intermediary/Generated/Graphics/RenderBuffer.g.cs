// Stand-in for the native core library (core.dll): the Engine.Graphics functions of RenderBuffer, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr RenderBuffer_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_RenderBuffer(HandleRef self) => Native.Delete(self);
		public static IntPtr new_RenderBuffer__SWIG_0() => Native.New("RenderBuffer");
		public static IntPtr new_RenderBuffer__SWIG_1(int width, int height, int format, int nSamples) => Native.New("RenderBuffer", "Width", width, "Height", height, "Format", format, "NSamples", nSamples);
		public static IntPtr new_RenderBuffer__SWIG_2(int width, int height, int format) => Native.New("RenderBuffer", "Width", width, "Height", height, "Format", format);
		public static IntPtr new_RenderBuffer__SWIG_3(int width, int height, int format, int nSamples) => Native.New("RenderBuffer", "Width", width, "Height", height, "Format", format, "NSamples", nSamples);
		public static IntPtr new_RenderBuffer__SWIG_4(int width, int height, int format) => Native.New("RenderBuffer", "Width", width, "Height", height, "Format", format);
		public static IntPtr RenderBuffer_Clone(HandleRef self) => Native.Clone(self);
		public static int RenderBuffer_GetWidth(HandleRef self) => Native.Get(self, "Width", default(int));
		public static int RenderBuffer_GetHeight(HandleRef self) => Native.Get(self, "Height", default(int));
		public static int RenderBuffer_GetPixelFormat(HandleRef self) => Native.Get(self, "PixelFormat", default(int));
		public static int RenderBuffer_GetDepthStencilFormat(HandleRef self) => Native.Get(self, "DepthStencilFormat", default(int));
		public static int RenderBuffer_GetNumberOfSamples(HandleRef self) => Native.Get(self, "NumberOfSamples", default(int));
		public static bool RenderBuffer_IsRenderable_(HandleRef self) => Native.Get(self, "Renderable", default(bool));
	}
}
