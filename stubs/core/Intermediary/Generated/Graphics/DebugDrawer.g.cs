// Stand-in for the native core library (core.dll): the Engine.Graphics functions of DebugDrawer, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_DebugDrawer(HandleRef self) => Native.Delete(self);
		public static IntPtr new_DebugDrawer() => Native.New("DebugDrawer");
		public static IntPtr DebugDrawer_GetRenderer(HandleRef self) => Native.GetRef(self, "Renderer");
		public static void DebugDrawer_SetRenderer(HandleRef self, HandleRef renderer) => Native.SetRef(self, "Renderer", renderer, false);
		public static IntPtr DebugDrawer_GetProjector(HandleRef self) => Native.GetRef(self, "Projector");
		public static void DebugDrawer_SetProjector(HandleRef self, HandleRef projector) => Native.SetRef(self, "Projector", projector, false);
		public static global::Engine.Math.Matrix4 DebugDrawer_GetViewProjectionMatrix(HandleRef self) => Native.Get(self, "ViewProjectionMatrix", Defaults.Identity4);
		public static void DebugDrawer_SetViewProjectionMatrix(HandleRef self, ref global::Engine.Math.Matrix4 matrix) => Native.Set(self, "ViewProjectionMatrix", matrix);
		public static int DebugDrawer_GetRasterizerFlags(HandleRef self) => Native.Get(self, "RasterizerFlags", default(int));
		public static void DebugDrawer_SetRasterizerFlags(HandleRef self, int flags) => Native.Set(self, "RasterizerFlags", flags);
		public static int DebugDrawer_GetCullMode(HandleRef self) => Native.Get(self, "CullMode", default(int));
		public static void DebugDrawer_SetCullMode(HandleRef self, int cullMode) => Native.Set(self, "CullMode", cullMode);
		public static int DebugDrawer_GetFillMode(HandleRef self) => Native.Get(self, "FillMode", default(int));
		public static void DebugDrawer_SetFillMode(HandleRef self, int fillMode) => Native.Set(self, "FillMode", fillMode);
		public static bool DebugDrawer_GetDepthTest(HandleRef self) => Native.Get(self, "DepthTest", true);
		public static void DebugDrawer_SetDepthTest(HandleRef self, bool depthTest) => Native.Set(self, "DepthTest", depthTest);
		public static int DebugDrawer_GetDepthMask(HandleRef self) => Native.Get(self, "DepthMask", default(int));
		public static void DebugDrawer_SetDepthMask(HandleRef self, int depthMask) => Native.Set(self, "DepthMask", depthMask);
		public static void DebugDrawer_DrawLine__SWIG_0(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void DebugDrawer_DrawLine__SWIG_1(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Imaging.Color3 color) { }
		public static void DebugDrawer_DrawLine__SWIG_2(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void DebugDrawer_DrawLine__SWIG_3(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode, int flags) { }
		public static void DebugDrawer_DrawLine__SWIG_4(HandleRef self, ref global::Engine.Math.Segment segment, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void DebugDrawer_DrawLine__SWIG_5(HandleRef self, ref global::Engine.Math.Segment segment, ref global::Engine.Imaging.Color3 color) { }
		public static void DebugDrawer_DrawLine__SWIG_6(HandleRef self, ref global::Engine.Math.Segment segment, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void DebugDrawer_DrawLine__SWIG_7(HandleRef self, ref global::Engine.Math.Segment segment, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode, int flags) { }
		public static void DebugDrawer_DrawTriangle__SWIG_0(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void DebugDrawer_DrawTriangle__SWIG_1(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Imaging.Color3 color) { }
		public static void DebugDrawer_DrawTriangle__SWIG_2(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void DebugDrawer_DrawTriangle__SWIG_3(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode, int flags) { }
		public static void DebugDrawer_DrawTriangle__SWIG_4(HandleRef self, ref global::Engine.Math.Triangle triangle, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void DebugDrawer_DrawTriangle__SWIG_5(HandleRef self, ref global::Engine.Math.Triangle triangle, ref global::Engine.Imaging.Color3 color) { }
		public static void DebugDrawer_DrawTriangle__SWIG_6(HandleRef self, ref global::Engine.Math.Triangle triangle, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void DebugDrawer_DrawTriangle__SWIG_7(HandleRef self, ref global::Engine.Math.Triangle triangle, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode, int flags) { }
		public static void DebugDrawer_DrawQuad__SWIG_0(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Math.Vector3 v3, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void DebugDrawer_DrawQuad__SWIG_1(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Math.Vector3 v3, ref global::Engine.Imaging.Color3 color) { }
		public static void DebugDrawer_DrawQuad__SWIG_2(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Math.Vector3 v3, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void DebugDrawer_DrawQuad__SWIG_3(HandleRef self, ref global::Engine.Math.Vector3 v0, ref global::Engine.Math.Vector3 v1, ref global::Engine.Math.Vector3 v2, ref global::Engine.Math.Vector3 v3, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode, int flags) { }
		public static void DebugDrawer_DrawQuad__SWIG_4(HandleRef self, ref global::Engine.Math.Quadrilateral quad, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void DebugDrawer_DrawQuad__SWIG_5(HandleRef self, ref global::Engine.Math.Quadrilateral quad, ref global::Engine.Imaging.Color3 color) { }
		public static void DebugDrawer_DrawQuad__SWIG_6(HandleRef self, ref global::Engine.Math.Quadrilateral quad, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void DebugDrawer_DrawQuad__SWIG_7(HandleRef self, ref global::Engine.Math.Quadrilateral quad, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode, int flags) { }
		public static void DebugDrawer_DrawBox__SWIG_0(HandleRef self, ref global::Engine.Math.Vector3 minimum, ref global::Engine.Math.Vector3 maximum, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void DebugDrawer_DrawBox__SWIG_1(HandleRef self, ref global::Engine.Math.Vector3 minimum, ref global::Engine.Math.Vector3 maximum, ref global::Engine.Imaging.Color3 color) { }
		public static void DebugDrawer_DrawBox__SWIG_2(HandleRef self, ref global::Engine.Math.Vector3 minimum, ref global::Engine.Math.Vector3 maximum, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void DebugDrawer_DrawBox__SWIG_3(HandleRef self, ref global::Engine.Math.Vector3 minimum, ref global::Engine.Math.Vector3 maximum, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode, int flags) { }
		public static void DebugDrawer_DrawBox__SWIG_4(HandleRef self, ref global::Engine.Math.AxisAlignedBox box, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void DebugDrawer_DrawBox__SWIG_5(HandleRef self, ref global::Engine.Math.AxisAlignedBox box, ref global::Engine.Imaging.Color3 color) { }
		public static void DebugDrawer_DrawBox__SWIG_6(HandleRef self, ref global::Engine.Math.AxisAlignedBox box, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void DebugDrawer_DrawBox__SWIG_7(HandleRef self, ref global::Engine.Math.AxisAlignedBox box, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode, int flags) { }
		public static void DebugDrawer_DrawBox__SWIG_8(HandleRef self, ref global::Engine.Math.Matrix3 basis, ref global::Engine.Math.Vector3 center, ref global::Engine.Math.Vector3 halfDims, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void DebugDrawer_DrawBox__SWIG_9(HandleRef self, ref global::Engine.Math.Matrix3 basis, ref global::Engine.Math.Vector3 center, ref global::Engine.Math.Vector3 halfDims, ref global::Engine.Imaging.Color3 color) { }
		public static void DebugDrawer_DrawBox__SWIG_10(HandleRef self, ref global::Engine.Math.Matrix3 basis, ref global::Engine.Math.Vector3 center, ref global::Engine.Math.Vector3 halfDims, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void DebugDrawer_DrawBox__SWIG_11(HandleRef self, ref global::Engine.Math.Matrix3 basis, ref global::Engine.Math.Vector3 center, ref global::Engine.Math.Vector3 halfDims, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode, int flags) { }
		public static void DebugDrawer_DrawBox__SWIG_12(HandleRef self, ref global::Engine.Math.Box box, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void DebugDrawer_DrawBox__SWIG_13(HandleRef self, ref global::Engine.Math.Box box, ref global::Engine.Imaging.Color3 color) { }
		public static void DebugDrawer_DrawBox__SWIG_14(HandleRef self, ref global::Engine.Math.Box box, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void DebugDrawer_DrawBox__SWIG_15(HandleRef self, ref global::Engine.Math.Box box, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode, int flags) { }
		public static void DebugDrawer_DrawSphere__SWIG_0(HandleRef self, ref global::Engine.Math.Vector3 center, float radius, int nSlices, int nStacks, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void DebugDrawer_DrawSphere__SWIG_1(HandleRef self, ref global::Engine.Math.Vector3 center, float radius, int nSlices, int nStacks, ref global::Engine.Imaging.Color3 color) { }
		public static void DebugDrawer_DrawSphere__SWIG_2(HandleRef self, ref global::Engine.Math.Vector3 center, float radius, int nSlices, int nStacks, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void DebugDrawer_DrawSphere__SWIG_3(HandleRef self, ref global::Engine.Math.Vector3 center, float radius, int nSlices, int nStacks, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode, int flags) { }
		public static void DebugDrawer_DrawSphere__SWIG_4(HandleRef self, ref global::Engine.Math.Sphere sphere, int nSlices, int nStacks, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void DebugDrawer_DrawSphere__SWIG_5(HandleRef self, ref global::Engine.Math.Sphere sphere, int nSlices, int nStacks, ref global::Engine.Imaging.Color3 color) { }
		public static void DebugDrawer_DrawSphere__SWIG_6(HandleRef self, ref global::Engine.Math.Sphere sphere, int nSlices, int nStacks, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void DebugDrawer_DrawSphere__SWIG_7(HandleRef self, ref global::Engine.Math.Sphere sphere, int nSlices, int nStacks, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode, int flags) { }
		public static void DebugDrawer_DrawSphere__SWIG_8(HandleRef self, ref global::Engine.Math.Matrix3 basis, ref global::Engine.Math.Vector3 center, float radius, int nSlices, int nStacks, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void DebugDrawer_DrawSphere__SWIG_9(HandleRef self, ref global::Engine.Math.Matrix3 basis, ref global::Engine.Math.Vector3 center, float radius, int nSlices, int nStacks, ref global::Engine.Imaging.Color3 color) { }
		public static void DebugDrawer_DrawSphere__SWIG_10(HandleRef self, ref global::Engine.Math.Matrix3 basis, ref global::Engine.Math.Vector3 center, float radius, int nSlices, int nStacks, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void DebugDrawer_DrawSphere__SWIG_11(HandleRef self, ref global::Engine.Math.Matrix3 basis, ref global::Engine.Math.Vector3 center, float radius, int nSlices, int nStacks, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode, int flags) { }
	}
}
