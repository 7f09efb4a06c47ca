// Stand-in for the native core library (core.dll): the Engine.Graphics functions of RenderableFont, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr RenderableFont_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_RenderableFont(HandleRef self) => Native.Delete(self);
		public static IntPtr new_RenderableFont__SWIG_0() => Native.New("RenderableFont");
		public static IntPtr new_RenderableFont__SWIG_1(string name) => Native.New("RenderableFont", "Name", name);
		public static IntPtr new_RenderableFont__SWIG_2(string name, float size) => Native.New("RenderableFont", "Name", name, "Size", size);
		public static IntPtr new_RenderableFont__SWIG_3(string name, float size, bool bold) => Native.New("RenderableFont", "Name", name, "Size", size, "Bold", bold);
		public static IntPtr new_RenderableFont__SWIG_4(string name, float size, bool bold, bool italic) => Native.New("RenderableFont", "Name", name, "Size", size, "Bold", bold, "Italic", italic);
		public static IntPtr new_RenderableFont__SWIG_5(string name, float size, string style) => Native.New("RenderableFont", "Name", name, "Size", size, "Style", style);
		public static int RenderableFont_GetReferenceWidth() => Native.Get(Native.Static("RenderableFont"), "ReferenceWidth", default(int));
		public static void RenderableFont_SetReferenceWidth(int width) => Native.Set(Native.Static("RenderableFont"), "ReferenceWidth", width);
		public static int RenderableFont_GetReferenceHeight() => Native.Get(Native.Static("RenderableFont"), "ReferenceHeight", default(int));
		public static void RenderableFont_SetReferenceHeight(int height) => Native.Set(Native.Static("RenderableFont"), "ReferenceHeight", height);
		public static void RenderableFont_SetReferenceSize(int width, int height) => Native.SetMany(Native.Static("RenderableFont"), "ReferenceWidth", width, "ReferenceHeight", height);
		public static int RenderableFont_GetDpi() => Native.Get(Native.Static("RenderableFont"), "Dpi", default(int));
		public static void RenderableFont_SetDpi(int dpi) => Native.Set(Native.Static("RenderableFont"), "Dpi", dpi);
		public static IntPtr RenderableFont_Clone(HandleRef self) => Native.Clone(self);
		public static int RenderableFont_GetCoordSystem(HandleRef self) => Native.Get(self, "CoordSystem", default(int));
		public static void RenderableFont_SetCoordSystem(HandleRef self, int coordSystem) => Native.Set(self, "CoordSystem", coordSystem);
		public static bool RenderableFont_GetAutoResolution(HandleRef self) => Native.Get(self, "AutoResolution", default(bool));
		public static void RenderableFont_SetAutoResolution(HandleRef self, bool autoResolution) => Native.Set(self, "AutoResolution", autoResolution);
		public static bool RenderableFont_GetSubpixelAccuracy(HandleRef self) => Native.Get(self, "SubpixelAccuracy", default(bool));
		public static void RenderableFont_SetSubpixelAccuracy(HandleRef self, bool subpixelAccuracy) => Native.Set(self, "SubpixelAccuracy", subpixelAccuracy);
		public static global::Engine.Imaging.Color3 RenderableFont_GetOutlineColor(HandleRef self) => Native.Get(self, "OutlineColor", default(global::Engine.Imaging.Color3));
		public static void RenderableFont_SetOutlineColor(HandleRef self, ref global::Engine.Imaging.Color3 color) => Native.Set(self, "OutlineColor", color);
		public static float RenderableFont_GetOutlineOpacity(HandleRef self) => Native.Get(self, "OutlineOpacity", default(float));
		public static void RenderableFont_SetOutlineOpacity(HandleRef self, float opacity) => Native.Set(self, "OutlineOpacity", opacity);
		public static global::Engine.Imaging.Color3 RenderableFont_GetShadowColor(HandleRef self) => Native.Get(self, "ShadowColor", default(global::Engine.Imaging.Color3));
		public static void RenderableFont_SetShadowColor(HandleRef self, ref global::Engine.Imaging.Color3 color) => Native.Set(self, "ShadowColor", color);
		public static float RenderableFont_GetShadowOpacity(HandleRef self) => Native.Get(self, "ShadowOpacity", default(float));
		public static void RenderableFont_SetShadowOpacity(HandleRef self, float opacity) => Native.Set(self, "ShadowOpacity", opacity);
		public static IntPtr RenderableFont_GetGlyphMap(HandleRef self) => Native.GetRef(self, "GlyphMap");
	}
}
