// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Framebuffer, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Framebuffer(HandleRef self) => Native.Delete(self);
		public static IntPtr new_Framebuffer() => Native.New("Framebuffer");
		public static IntPtr Framebuffer_CreateRenderBuffer__SWIG_0(int width, int height, int nColorBuffers, int colorFormat) { return Native.Produce("Framebuffer", default(HandleRef), "Width", width, "Height", height, "NColorBuffers", nColorBuffers, "ColorFormat", colorFormat); }
		public static IntPtr Framebuffer_CreateRenderBuffer__SWIG_1(int width, int height, int nColorBuffers, int colorFormat, int depthFormat) { return Native.Produce("Framebuffer", default(HandleRef), "Width", width, "Height", height, "NColorBuffers", nColorBuffers, "ColorFormat", colorFormat, "DepthFormat", depthFormat); }
		public static IntPtr Framebuffer_CreateRenderBuffer__SWIG_2(int width, int height, int nColorBuffers, int colorFormat, int depthFormat, int stencilFormat) { return Native.Produce("Framebuffer", default(HandleRef), "Width", width, "Height", height, "NColorBuffers", nColorBuffers, "ColorFormat", colorFormat, "DepthFormat", depthFormat, "StencilFormat", stencilFormat); }
		public static IntPtr Framebuffer_CreateRenderBuffer__SWIG_3(int width, int height, int nColorBuffers, int colorFormat, int depthFormat, int stencilFormat, int nSamples) { return Native.Produce("Framebuffer", default(HandleRef), "Width", width, "Height", height, "NColorBuffers", nColorBuffers, "ColorFormat", colorFormat, "DepthFormat", depthFormat, "StencilFormat", stencilFormat, "NSamples", nSamples); }
		public static IntPtr Framebuffer_CreateRenderTarget__SWIG_0(int width, int height, int nColorBuffers, int colorFormat) { return Native.Produce("Framebuffer", default(HandleRef), "Width", width, "Height", height, "NColorBuffers", nColorBuffers, "ColorFormat", colorFormat); }
		public static IntPtr Framebuffer_CreateRenderTarget__SWIG_1(int width, int height, int nColorBuffers, int colorFormat, int depthFormat) { return Native.Produce("Framebuffer", default(HandleRef), "Width", width, "Height", height, "NColorBuffers", nColorBuffers, "ColorFormat", colorFormat, "DepthFormat", depthFormat); }
		public static IntPtr Framebuffer_CreateRenderTarget__SWIG_2(int width, int height, int nColorBuffers, int colorFormat, int depthFormat, int stencilFormat) { return Native.Produce("Framebuffer", default(HandleRef), "Width", width, "Height", height, "NColorBuffers", nColorBuffers, "ColorFormat", colorFormat, "DepthFormat", depthFormat, "StencilFormat", stencilFormat); }
		public static IntPtr Framebuffer_CreateRenderTarget__SWIG_3(int width, int height, int nColorBuffers, int colorFormat, int depthFormat, int stencilFormat, bool autoMipmaps) { return Native.Produce("Framebuffer", default(HandleRef), "Width", width, "Height", height, "NColorBuffers", nColorBuffers, "ColorFormat", colorFormat, "DepthFormat", depthFormat, "StencilFormat", stencilFormat, "AutoMipmaps", autoMipmaps); }
		public static bool Framebuffer_InternalIsBound(HandleRef self) => Native.Get(self, "Bound", default(bool));
		public static IntPtr Framebuffer_GetRenderer(HandleRef self) => Native.GetRef(self, "Renderer");
		public static bool Framebuffer_InternalIsEmpty(HandleRef self) => Native.Get(self, "Empty", default(bool));
		public static bool Framebuffer_InternalIsHomogeneous(HandleRef self) => Native.Get(self, "Homogeneous", default(bool));
		public static int Framebuffer_GetWidth(HandleRef self) => Native.Get(self, "Width", default(int));
		public static int Framebuffer_GetHeight(HandleRef self) => Native.Get(self, "Height", default(int));
		public static int Framebuffer_GetPixelFormat(HandleRef self) => Native.Get(self, "PixelFormat", default(int));
		public static int Framebuffer_GetDepthStencilFormat(HandleRef self) => Native.Get(self, "DepthStencilFormat", default(int));
		public static int Framebuffer_GetNumberOfSamples(HandleRef self) => Native.Get(self, "NumberOfSamples", default(int));
		public static int Framebuffer_GetColorBufferCount(HandleRef self) => Native.Count(self, "ColorBuffer");
		public static int Framebuffer_GetIndexOfColorBuffer(HandleRef self, HandleRef buffer) => Native.IndexOf(self, "ColorBuffer", buffer);
		public static IntPtr Framebuffer_GetColorBuffer__SWIG_0(HandleRef self) => Native.GetRef(self, "ColorBuffer");
		public static IntPtr Framebuffer_GetColorBuffer__SWIG_1(HandleRef self, int index) => Native.Item(self, "ColorBuffer", index);
		public static void Framebuffer_SetColorBuffer___SWIG_0(HandleRef self, HandleRef renderBuffer) => Native.SetRef(self, "ColorBuffer", renderBuffer, true);
		public static void Framebuffer_SetColorBuffer___SWIG_1(HandleRef self, HandleRef map, bool takeOwnership) => Native.SetRef(self, "ColorBuffer", map, true);
		public static void Framebuffer_SetColorBuffer___SWIG_2(HandleRef self, int index, HandleRef renderBuffer) => Native.SetRef(self, Native.Key("ColorBuffer", index), renderBuffer, true);
		public static void Framebuffer_SetColorBuffer___SWIG_3(HandleRef self, int index, HandleRef map, bool takeOwnership) => Native.SetRef(self, Native.Key("ColorBuffer", index), map, true);
		public static void Framebuffer_AddColorBuffer__SWIG_0(HandleRef self, HandleRef renderBuffer) => Native.Add(self, "ColorBuffer", renderBuffer, true);
		public static void Framebuffer_AddColorBuffer__SWIG_1(HandleRef self, HandleRef map, bool takeOwnership) => Native.Add(self, "ColorBuffer", map, true);
		public static void Framebuffer_InsertColorBuffer__SWIG_0(HandleRef self, int index, HandleRef renderBuffer) => Native.Insert(self, "ColorBuffer", index, renderBuffer, true);
		public static void Framebuffer_InsertColorBuffer__SWIG_1(HandleRef self, int index, HandleRef map, bool takeOwnership) => Native.Insert(self, "ColorBuffer", index, map, true);
		public static bool Framebuffer_RemoveColorBuffer(HandleRef self, HandleRef renderBuffer) => Native.Remove(self, "ColorBuffer", renderBuffer, true);
		public static void Framebuffer_RemoveColorBufferAt(HandleRef self, int index) => Native.RemoveAt(self, "ColorBuffer", index);
		public static void Framebuffer_ClearColorBuffers(HandleRef self) => Native.Clear(self, "ColorBuffer");
		public static IntPtr Framebuffer_GetDepthBuffer(HandleRef self) => Native.GetRef(self, "DepthBuffer");
		public static void Framebuffer_SetDepthBuffer___SWIG_0(HandleRef self, HandleRef renderBuffer) => Native.SetRef(self, "DepthBuffer", renderBuffer, true);
		public static void Framebuffer_SetDepthBuffer___SWIG_1(HandleRef self, HandleRef map, bool takeOwnership) => Native.SetRef(self, "DepthBuffer", map, true);
		public static IntPtr Framebuffer_GetStencilBuffer(HandleRef self) => Native.GetRef(self, "StencilBuffer");
		public static void Framebuffer_SetStencilBuffer___SWIG_0(HandleRef self, HandleRef renderBuffer) => Native.SetRef(self, "StencilBuffer", renderBuffer, true);
		public static void Framebuffer_SetStencilBuffer___SWIG_1(HandleRef self, HandleRef map, bool takeOwnership) => Native.SetRef(self, "StencilBuffer", map, true);
		public static bool Framebuffer_IsOwnerOf(HandleRef self, HandleRef buffer) => Native.IsOwnerOf(self, buffer);
		public static float Framebuffer_GetPixelAspectRatio(HandleRef self) => Native.Get(self, "PixelAspectRatio", default(float));
		public static void Framebuffer_SetPixelAspectRatio(HandleRef self, float aspectRatio) => Native.Set(self, "PixelAspectRatio", aspectRatio);
		public static global::Engine.Graphics.Viewport Framebuffer_GetViewport(HandleRef self) => Native.Get(self, "Viewport", default(global::Engine.Graphics.Viewport));
		public static void Framebuffer_SetViewport(HandleRef self, ref global::Engine.Graphics.Viewport viewport) => Native.Set(self, "Viewport", viewport);
		public static void Framebuffer_SetDefaultViewport(HandleRef self) { }
		public static bool Framebuffer_GetScissorTestEnabled(HandleRef self) => Native.Get(self, "ScissorTestEnabled", default(bool));
		public static void Framebuffer_SetScissorTestEnabled(HandleRef self, bool test) => Native.Set(self, "ScissorTestEnabled", test);
		public static int Framebuffer_GetScissorTestLeft(HandleRef self) => Native.Get(self, "ScissorTestLeft", default(int));
		public static int Framebuffer_GetScissorTestTop(HandleRef self) => Native.Get(self, "ScissorTestTop", default(int));
		public static int Framebuffer_GetScissorTestRight(HandleRef self) => Native.Get(self, "ScissorTestRight", default(int));
		public static int Framebuffer_GetScissorTestBottom(HandleRef self) => Native.Get(self, "ScissorTestBottom", default(int));
		public static int Framebuffer_GetScissorTestX(HandleRef self) => Native.Get(self, "ScissorTestX", default(int));
		public static int Framebuffer_GetScissorTestY(HandleRef self) => Native.Get(self, "ScissorTestY", default(int));
		public static int Framebuffer_GetScissorTestWidth(HandleRef self) => Native.Get(self, "ScissorTestWidth", default(int));
		public static int Framebuffer_GetScissorTestHeight(HandleRef self) => Native.Get(self, "ScissorTestHeight", default(int));
		public static void Framebuffer_SetScissorTestRectangle(HandleRef self, int left, int top, int right, int bottom) => Native.SetMany(self, "ScissorTestLeft", left, "ScissorTestTop", top, "ScissorTestRight", right, "ScissorTestBottom", bottom);
	}
}
