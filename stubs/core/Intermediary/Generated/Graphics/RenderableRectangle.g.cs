// Stand-in for the native core library (core.dll): the Engine.Graphics functions of RenderableRectangle, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void RenderableRectangle_Render__SWIG_0(ref global::Engine.Graphics.RenderableRectangle arg0, ref global::Engine.Imaging.Color3 color) { }
		public static void RenderableRectangle_Render__SWIG_1(ref global::Engine.Graphics.RenderableRectangle arg0, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void RenderableRectangle_Render__SWIG_2(ref global::Engine.Graphics.RenderableRectangle arg0, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void RenderableRectangle_Render__SWIG_3(ref global::Engine.Graphics.RenderableRectangle arg0, HandleRef renderer, ref global::Engine.Imaging.Color3 color) { }
		public static void RenderableRectangle_Render__SWIG_4(ref global::Engine.Graphics.RenderableRectangle arg0, HandleRef renderer, ref global::Engine.Imaging.Color3 color, float opacity) { }
		public static void RenderableRectangle_Render__SWIG_5(ref global::Engine.Graphics.RenderableRectangle arg0, HandleRef renderer, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) { }
		public static void RenderableRectangle_Render__SWIG_6(ref global::Engine.Graphics.RenderableRectangle arg0, ref global::Engine.Imaging.Color3 color, float opacity, HandleRef colorMap) { }
		public static void RenderableRectangle_Render__SWIG_7(ref global::Engine.Graphics.RenderableRectangle arg0, ref global::Engine.Imaging.Color3 color, float opacity, HandleRef colorMap, int blendMode) { }
		public static void RenderableRectangle_Render__SWIG_8(ref global::Engine.Graphics.RenderableRectangle arg0, ref global::Engine.Imaging.Color3 color, float opacity, HandleRef colorMap, int blendMode, float alphaThreshold) { }
		public static void RenderableRectangle_Render__SWIG_9(ref global::Engine.Graphics.RenderableRectangle arg0, ref global::Engine.Imaging.Color3 color, float opacity, HandleRef colorMap, int blendMode, float alphaThreshold, bool alphaToCoverage) { }
		public static void RenderableRectangle_Render__SWIG_10(ref global::Engine.Graphics.RenderableRectangle arg0, HandleRef renderer, ref global::Engine.Imaging.Color3 color, float opacity, HandleRef colorMap) { }
		public static void RenderableRectangle_Render__SWIG_11(ref global::Engine.Graphics.RenderableRectangle arg0, HandleRef renderer, ref global::Engine.Imaging.Color3 color, float opacity, HandleRef colorMap, int blendMode) { }
		public static void RenderableRectangle_Render__SWIG_12(ref global::Engine.Graphics.RenderableRectangle arg0, HandleRef renderer, ref global::Engine.Imaging.Color3 color, float opacity, HandleRef colorMap, int blendMode, float alphaThreshold) { }
		public static void RenderableRectangle_Render__SWIG_13(ref global::Engine.Graphics.RenderableRectangle arg0, HandleRef renderer, ref global::Engine.Imaging.Color3 color, float opacity, HandleRef colorMap, int blendMode, float alphaThreshold, bool alphaToCoverage) { }
		public static void RenderableRectangle_Render__SWIG_14(ref global::Engine.Graphics.RenderableRectangle arg0, HandleRef shader) { }
		public static void RenderableRectangle_Render__SWIG_15(ref global::Engine.Graphics.RenderableRectangle arg0, HandleRef renderer, HandleRef shader) { }
	}
}
