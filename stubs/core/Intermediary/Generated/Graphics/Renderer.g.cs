// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Renderer, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Renderer(HandleRef self) => Native.Delete(self);
		public static IntPtr Renderer_GetCurrent() => Native.Current("Renderer", "Renderer");
		public static void Renderer_MakeCurrent(HandleRef self) => Native.Set(Native.Static("Renderer"), "Current", Native.Ref(self));
		public static void Renderer_UploadGeometry(HandleRef self, HandleRef geometry) { }
		public static void Renderer_UploadMap(HandleRef self, HandleRef map) { }
		public static void Renderer_UploadShader(HandleRef self, HandleRef shader) { }
		public static void Renderer_UnloadGeometry(HandleRef self, HandleRef geometry) { }
		public static void Renderer_UnloadMap(HandleRef self, HandleRef map) { }
		public static void Renderer_UnloadShader(HandleRef self, HandleRef shader) { }
		public static bool Renderer_EmptyGeometryCache__SWIG_0(HandleRef self, int longevity) { return Native.Get(self, "EmptyGeometryCache", default(bool)); }
		public static bool Renderer_EmptyGeometryCache__SWIG_1(HandleRef self) { return Native.Get(self, "EmptyGeometryCache", default(bool)); }
		public static bool Renderer_EmptyMapCache__SWIG_0(HandleRef self, int longevity) { return Native.Get(self, "EmptyMapCache", default(bool)); }
		public static bool Renderer_EmptyMapCache__SWIG_1(HandleRef self) { return Native.Get(self, "EmptyMapCache", default(bool)); }
		public static bool Renderer_EmptyShaderCache__SWIG_0(HandleRef self, int longevity) { return Native.Get(self, "EmptyShaderCache", default(bool)); }
		public static bool Renderer_EmptyShaderCache__SWIG_1(HandleRef self) { return Native.Get(self, "EmptyShaderCache", default(bool)); }
		public static float Renderer_GetPixelAspectRatio(HandleRef self) => Native.Get(self, "PixelAspectRatio", default(float));
		public static void Renderer_SetPixelAspectRatio(HandleRef self, float aspectRatio) => Native.Set(self, "PixelAspectRatio", aspectRatio);
		public static int Renderer_GetPixelFormat(HandleRef self) => Native.Get(self, "PixelFormat", default(int));
		public static int Renderer_GetDepthStencilFormat(HandleRef self) => Native.Get(self, "DepthStencilFormat", default(int));
		public static int Renderer_GetNumberOfSamples(HandleRef self) => Native.Get(self, "NumberOfSamples", default(int));
		public static IntPtr Renderer_GetFramebuffer(HandleRef self) => Native.GetRef(self, "Framebuffer");
		public static bool Renderer_SetFramebuffer(HandleRef self, HandleRef framebuffer) { Native.SetRef(self, "Framebuffer", framebuffer, false); return true; }
		public static void Renderer_SetDefaultFramebuffer(HandleRef self) { }
		public static bool Renderer_Blit(HandleRef self, HandleRef sourceBuffer, int sourceLeft, int sourceTop, int sourceRight, int sourceBottom, HandleRef destinationBuffer, int destinationLeft, int destinationTop, int destinationRight, int destinationBottom, int filter) { return Native.Get(self, "Blit", default(bool)); }
		public static void Renderer_CopyColorTo(HandleRef self, HandleRef image, int x, int y) { }
		public static void Renderer_CopyDepthTo(HandleRef self, HandleRef image, int x, int y) { }
		public static void Renderer_CopyStencilTo(HandleRef self, HandleRef image, int x, int y) { }
		public static void Renderer_ClearBuffers__SWIG_0(HandleRef self, int colorMask, ref global::Engine.Imaging.Color4 color, bool depthMask, float depthValue, bool stencilMask, int stencilValue) { }
		public static void Renderer_ClearBuffers__SWIG_1(HandleRef self, int colorMask, ref global::Engine.Imaging.Color4 color, bool depthMask, float depthValue, bool stencilMask) { }
		public static void Renderer_ClearBuffers__SWIG_2(HandleRef self, int colorMask, ref global::Engine.Imaging.Color4 color, bool depthMask, float depthValue) { }
		public static void Renderer_ClearBuffers__SWIG_3(HandleRef self, int colorMask, ref global::Engine.Imaging.Color4 color, bool depthMask) { }
		public static void Renderer_ClearBuffers__SWIG_4(HandleRef self, int colorMask, ref global::Engine.Imaging.Color4 color) { }
		public static int Renderer_GetDisplaySynchronization(HandleRef self) => Native.Get(self, "DisplaySynchronization", default(int));
		public static void Renderer_SetDisplaySynchronization(HandleRef self, int displaySync) => Native.Set(self, "DisplaySynchronization", displaySync);
		public static void Renderer_SwapBuffers(HandleRef self) { }
		public static global::Engine.Graphics.Viewport Renderer_GetViewport(HandleRef self) => Native.Get(self, "Viewport", default(global::Engine.Graphics.Viewport));
		public static void Renderer_SetViewport(HandleRef self, ref global::Engine.Graphics.Viewport viewport) => Native.Set(self, "Viewport", viewport);
		public static void Renderer_SetDefaultViewport(HandleRef self) { }
		public static global::Engine.Graphics.Viewport Renderer_GetFramebufferViewport(HandleRef self) => Native.Get(self, "FramebufferViewport", default(global::Engine.Graphics.Viewport));
		public static void Renderer_FillViewport__SWIG_0(HandleRef self, int colorMask, ref global::Engine.Imaging.Color4 color, bool depthMask, float depthValue) { }
		public static void Renderer_FillViewport__SWIG_1(HandleRef self, int colorMask, ref global::Engine.Imaging.Color4 color, bool depthMask) { }
		public static void Renderer_FillViewport__SWIG_2(HandleRef self, int colorMask, ref global::Engine.Imaging.Color4 color) { }
		public static bool Renderer_GetScissorTestEnabled(HandleRef self) => Native.Get(self, "ScissorTestEnabled", default(bool));
		public static void Renderer_SetScissorTestEnabled(HandleRef self, bool test) => Native.Set(self, "ScissorTestEnabled", test);
		public static int Renderer_GetScissorTestLeft(HandleRef self) => Native.Get(self, "ScissorTestLeft", default(int));
		public static int Renderer_GetScissorTestTop(HandleRef self) => Native.Get(self, "ScissorTestTop", default(int));
		public static int Renderer_GetScissorTestRight(HandleRef self) => Native.Get(self, "ScissorTestRight", default(int));
		public static int Renderer_GetScissorTestBottom(HandleRef self) => Native.Get(self, "ScissorTestBottom", default(int));
		public static int Renderer_GetScissorTestX(HandleRef self) => Native.Get(self, "ScissorTestX", default(int));
		public static int Renderer_GetScissorTestY(HandleRef self) => Native.Get(self, "ScissorTestY", default(int));
		public static int Renderer_GetScissorTestWidth(HandleRef self) => Native.Get(self, "ScissorTestWidth", default(int));
		public static int Renderer_GetScissorTestHeight(HandleRef self) => Native.Get(self, "ScissorTestHeight", default(int));
		public static void Renderer_SetScissorTestRectangle(HandleRef self, int left, int top, int right, int bottom) => Native.SetMany(self, "ScissorTestLeft", left, "ScissorTestTop", top, "ScissorTestRight", right, "ScissorTestBottom", bottom);
		public static float Renderer_GetMaxAnisotropy(HandleRef self) => Native.Get(self, "MaxAnisotropy", 1f);
		public static void Renderer_SetMaxAnisotropy(HandleRef self, float maxAnisotropy) => Native.Set(self, "MaxAnisotropy", maxAnisotropy);
		public static bool Renderer_InternalIsPrimitiveDrawingSupported(HandleRef self) => Native.Get(self, "PrimitiveDrawingSupported", default(bool));
		public static void Renderer_DrawLine__SWIG_0(HandleRef self, int x0, int y0, int x1, int y1, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void Renderer_DrawLine__SWIG_1(HandleRef self, int x0, int y0, int x1, int y1, ref global::Engine.Imaging.Color3 color) { }
		public static void Renderer_DrawLine__SWIG_2(HandleRef self, int x0, int y0, int x1, int y1, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void Renderer_DrawLine__SWIG_3(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Matrix4 viewProjectionMatrix, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void Renderer_DrawLine__SWIG_4(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Matrix4 viewProjectionMatrix, ref global::Engine.Imaging.Color3 color) { }
		public static void Renderer_DrawLine__SWIG_5(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Matrix4 viewProjectionMatrix, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void Renderer_DrawLine__SWIG_6(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Matrix4 viewProjectionMatrix, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode, int flags) { }
		public static void Renderer_DrawTriangle__SWIG_0(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Math.Matrix4 viewProjectionMatrix, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void Renderer_DrawTriangle__SWIG_1(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Math.Matrix4 viewProjectionMatrix, ref global::Engine.Imaging.Color3 color) { }
		public static void Renderer_DrawTriangle__SWIG_2(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Math.Matrix4 viewProjectionMatrix, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void Renderer_DrawTriangle__SWIG_3(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Math.Matrix4 viewProjectionMatrix, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode, int flags) { }
		public static void Renderer_DrawRectangle__SWIG_0(HandleRef self, int x0, int y0, int x1, int y1, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void Renderer_DrawRectangle__SWIG_1(HandleRef self, int x0, int y0, int x1, int y1, ref global::Engine.Imaging.Color3 color) { }
		public static void Renderer_DrawRectangle__SWIG_2(HandleRef self, int x0, int y0, int x1, int y1, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void Renderer_DrawRectangle__SWIG_3(HandleRef self, int x0, int y0, int x1, int y1, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode, int fillMode) { }
		public static void Renderer_DrawQuad__SWIG_0(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Math.Vector3 v3, ref global::Engine.Math.Matrix4 viewProjectionMatrix, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void Renderer_DrawQuad__SWIG_1(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Math.Vector3 v3, ref global::Engine.Math.Matrix4 viewProjectionMatrix, ref global::Engine.Imaging.Color3 color) { }
		public static void Renderer_DrawQuad__SWIG_2(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Math.Vector3 v3, ref global::Engine.Math.Matrix4 viewProjectionMatrix, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void Renderer_DrawQuad__SWIG_3(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Math.Vector3 v3, ref global::Engine.Math.Matrix4 viewProjectionMatrix, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode, int flags) { }
		public static string Renderer_GetDebugLog__SWIG_0(HandleRef self, bool verbose) => Native.Get(self, "DebugLog", default(string));
		public static string Renderer_GetDebugLog__SWIG_1(HandleRef self) => Native.Get(self, "DebugLog", default(string));
		public static IntPtr Renderer_GetColorBuffer(HandleRef self) => Native.GetRef(self, "ColorBuffer");
		public static IntPtr Renderer_GetDepthBuffer(HandleRef self) => Native.GetRef(self, "DepthBuffer");
		public static IntPtr Renderer_GetStencilBuffer(HandleRef self) => Native.GetRef(self, "StencilBuffer");
		public static void Renderer_SetRenderBuffers(HandleRef self, HandleRef colorBuffer, HandleRef depthBuffer, HandleRef stencilBuffer) => Native.SetMany(self, "ColorBuffer", colorBuffer, "DepthBuffer", depthBuffer, "StencilBuffer", stencilBuffer);
		public static void Renderer_CopyColorBufferTo__SWIG_0(HandleRef self, HandleRef map, int x, int y) { }
		public static void Renderer_CopyColorBufferTo__SWIG_1(HandleRef self, HandleRef map, int x, int y, int left, int top, int width, int height) { }
		public static void Renderer_PreloadMap(HandleRef self, string path) { }
		public static void Renderer_DrawFullscreenQuad__SWIG_0(HandleRef self, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void Renderer_DrawFullscreenQuad__SWIG_1(HandleRef self, HandleRef shader) { }
		public static void Renderer_DrawTriangle__SWIG_4(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, HandleRef projector, bool depthTest, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void Renderer_DrawTriangleOutline(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, HandleRef projector, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void Renderer_DrawQuad__SWIG_4(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Math.Vector3 v3, HandleRef projector, bool depthTest, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void Renderer_DrawQuad__SWIG_5(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Math.Vector3 v3, HandleRef projector, bool depthTest, HandleRef shader) { }
		public static void Renderer_DrawQuad__SWIG_6(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Math.Vector3 v3, ref global::Engine.Math.Vector2 t0, ref global::Engine.Math.Vector2 t1, ref global::Engine.Math.Vector2 t2, ref global::Engine.Math.Vector2 t3, HandleRef projector, bool depthTest, ref global::Engine.Imaging.Color4 color, HandleRef map, int blendMode) { }
		public static void Renderer_DrawQuad__SWIG_7(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Math.Vector3 v3, ref global::Engine.Math.Vector2 t0, ref global::Engine.Math.Vector2 t1, ref global::Engine.Math.Vector2 t2, ref global::Engine.Math.Vector2 t3, ref global::Engine.Math.Matrix4 viewProjectionMatrix, bool depthTest, ref global::Engine.Imaging.Color4 color, HandleRef map, int blendMode, float alphaThreshold, bool doubleSided, int depthMask) { }
		public static void Renderer_DrawQuadOutline(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Math.Vector3 v3, HandleRef projector, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void Renderer_DrawRectangle__SWIG_4(HandleRef self, int x, int y, int width, int height, ref global::Engine.Imaging.Color3 color, float opacity, HandleRef map, int blendMode) { }
		public static void Renderer_DrawSphere__SWIG_0(HandleRef self, ref global::Engine.Math.Vector3 center, float radius, int nSlices, int nStacks, HandleRef projector, bool depthTest, ref global::Engine.Imaging.Color4 color) { }
		public static void Renderer_DrawSphere__SWIG_1(HandleRef self, ref global::Engine.Math.Matrix3 basis, ref global::Engine.Math.Vector3 center, float radius, int nSlices, int nStacks, HandleRef projector, bool depthTest, ref global::Engine.Imaging.Color4 color) { }
		public static void Renderer_DrawBox__SWIG_0(HandleRef self, ref global::Engine.Math.Vector3 minimum, ref global::Engine.Math.Vector3 maximum, HandleRef projector, bool depthTest, ref global::Engine.Imaging.Color4 color) { }
		public static void Renderer_DrawBox__SWIG_1(HandleRef self, ref global::Engine.Math.Matrix3 basis, ref global::Engine.Math.Vector3 center, ref global::Engine.Math.Vector3 halfDimensions, HandleRef projector, bool depthTest, ref global::Engine.Imaging.Color4 color) { }
		public static void Renderer_DrawBoxOutline__SWIG_0(HandleRef self, ref global::Engine.Math.Vector3 minimum, ref global::Engine.Math.Vector3 maximum, HandleRef projector, ref global::Engine.Imaging.Color4 color) { }
		public static void Renderer_DrawBoxOutline__SWIG_1(HandleRef self, ref global::Engine.Math.Matrix3 basis, ref global::Engine.Math.Vector3 center, ref global::Engine.Math.Vector3 halfDimensions, HandleRef projector, ref global::Engine.Imaging.Color4 color) { }
	}
}
