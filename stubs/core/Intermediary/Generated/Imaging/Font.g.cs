// Stand-in for the native core library (core.dll): the Engine.Imaging functions of Font, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Imaging
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Font(HandleRef self) => Native.Delete(self);
		public static IntPtr new_Font__SWIG_0() => Native.New("Font");
		public static IntPtr new_Font__SWIG_1(string name) => Native.New("Font", "Name", name);
		public static IntPtr new_Font__SWIG_2(string name, float size) => Native.New("Font", "Name", name, "Size", size);
		public static IntPtr new_Font__SWIG_3(string name, float size, bool bold) => Native.New("Font", "Name", name, "Size", size, "Bold", bold);
		public static IntPtr new_Font__SWIG_4(string name, float size, bool bold, bool italic) => Native.New("Font", "Name", name, "Size", size, "Bold", bold, "Italic", italic);
		public static IntPtr new_Font__SWIG_5(string name, float size, bool bold, bool italic, int horizontalRes, int verticalRes) => Native.New("Font", "Name", name, "Size", size, "Bold", bold, "Italic", italic, "HorizontalRes", horizontalRes, "VerticalRes", verticalRes);
		public static IntPtr new_Font__SWIG_6(string name, float size, string style) => Native.New("Font", "Name", name, "Size", size, "Style", style);
		public static IntPtr new_Font__SWIG_7(string name, float size, string style, int horizontalRes, int verticalRes) => Native.New("Font", "Name", name, "Size", size, "Style", style, "HorizontalRes", horizontalRes, "VerticalRes", verticalRes);
		public static bool Font_RegisterSystemFontFile(string fileName) { return Native.Get(Native.Static("Font"), "RegisterSystemFontFile", default(bool)); }
		public static void Font_UnregisterSystemFontFile(string fileName) { }
		public static bool Font_RegisterFontFile(string path) { return Native.Get(Native.Static("Font"), "RegisterFontFile", default(bool)); }
		public static void Font_UnregisterFontFile(string path) { }
		public static bool Font_EmptyFontCache() { return Native.Get(Native.Static("Font"), "EmptyFontCache", default(bool)); }
		public static IntPtr Font_GetPreloadString() => Native.GetWideString(Native.Static("Font"), "PreloadString");
		public static void Font_SetPreloadString(string arg0) => Native.Set(Native.Static("Font"), "PreloadString", arg0);
		public static int Font_GetDefaultDpi() => Native.Get(Native.Static("Font"), "DefaultDpi", default(int));
		public static void Font_SetDefaultDpi(int dpi) => Native.Set(Native.Static("Font"), "DefaultDpi", dpi);
		public static string Font_GetDebugLog__SWIG_0(bool verbose) => Native.Get(Native.Static("Font"), "DebugLog", default(string));
		public static string Font_GetDebugLog__SWIG_1() => Native.Get(Native.Static("Font"), "DebugLog", default(string));
		public static IntPtr Font_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr Font_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static void Font_SetName(HandleRef self, string name) => Native.Set(self, "Name", name);
		public static float Font_GetSize(HandleRef self) => Native.Get(self, "Size", default(float));
		public static void Font_SetSize(HandleRef self, float size) => Native.Set(self, "Size", size);
		public static float Font_GetWidth(HandleRef self) => Native.Get(self, "Width", default(float));
		public static void Font_SetWidth(HandleRef self, float width) => Native.Set(self, "Width", width);
		public static float Font_GetHeight(HandleRef self) => Native.Get(self, "Height", default(float));
		public static void Font_SetHeight(HandleRef self, float height) => Native.Set(self, "Height", height);
		public static float Font_GetAspectRatio(HandleRef self) => Native.Get(self, "AspectRatio", 1f);
		public static void Font_SetAspectRatio(HandleRef self, float ratio) => Native.Set(self, "AspectRatio", ratio);
		public static bool Font_IsBold(HandleRef self) => Native.Get(self, "Bold", default(bool));
		public static void Font_SetBold(HandleRef self, bool bold) => Native.Set(self, "Bold", bold);
		public static bool Font_IsItalic(HandleRef self) => Native.Get(self, "Italic", default(bool));
		public static void Font_SetItalic(HandleRef self, bool italic) => Native.Set(self, "Italic", italic);
		public static IntPtr Font_GetStyle(HandleRef self) => Native.GetString(self, "Style");
		public static void Font_SetStyle(HandleRef self, string style) => Native.Set(self, "Style", style);
		public static int Font_GetHorizontalResolution(HandleRef self) => Native.Get(self, "HorizontalResolution", default(int));
		public static void Font_SetHorizontalResolution(HandleRef self, int resolution) => Native.Set(self, "HorizontalResolution", resolution);
		public static int Font_GetVerticalResolution(HandleRef self) => Native.Get(self, "VerticalResolution", default(int));
		public static void Font_SetVerticalResolution(HandleRef self, int resolution) => Native.Set(self, "VerticalResolution", resolution);
		public static void Font_SetResolution(HandleRef self, int horizontalRes, int verticalRes) => Native.SetMany(self, "Resolution.HorizontalRes", horizontalRes, "Resolution.VerticalRes", verticalRes);
		public static float Font_GetOutlineWidth(HandleRef self) => Native.Get(self, "OutlineWidth", default(float));
		public static void Font_SetOutlineWidth(HandleRef self, float width) => Native.Set(self, "OutlineWidth", width);
		public static float Font_GetOutlineBlurRadius(HandleRef self) => Native.Get(self, "OutlineBlurRadius", default(float));
		public static void Font_SetOutlineBlurRadius(HandleRef self, float radius) => Native.Set(self, "OutlineBlurRadius", radius);
		public static int Font_GetOutlineColor(HandleRef self) => Native.Get(self, "OutlineColor", default(int));
		public static void Font_SetOutlineColor(HandleRef self, int color) => Native.Set(self, "OutlineColor", color);
		public static float Font_GetShadowBlurRadius(HandleRef self) => Native.Get(self, "ShadowBlurRadius", default(float));
		public static void Font_SetShadowBlurRadius(HandleRef self, float radius) => Native.Set(self, "ShadowBlurRadius", radius);
		public static int Font_GetShadowColor(HandleRef self) => Native.Get(self, "ShadowColor", default(int));
		public static void Font_SetShadowColor(HandleRef self, int color) => Native.Set(self, "ShadowColor", color);
		public static int Font_GetShadowOffsetX(HandleRef self) => Native.Get(self, "ShadowOffsetX", default(int));
		public static void Font_SetShadowOffsetX(HandleRef self, int offset) => Native.Set(self, "ShadowOffsetX", offset);
		public static int Font_GetShadowOffsetY(HandleRef self) => Native.Get(self, "ShadowOffsetY", default(int));
		public static void Font_SetShadowOffsetY(HandleRef self, int offset) => Native.Set(self, "ShadowOffsetY", offset);
		public static void Font_SetShadowOffset(HandleRef self, int offsetX, int offsetY) => Native.SetMany(self, "ShadowOffsetX", offsetX, "ShadowOffsetY", offsetY);
		public static int Font_GetFontEffects(HandleRef self) => Native.Get(self, "FontEffects", default(int));
		public static void Font_SetFontEffects(HandleRef self, int effects) => Native.Set(self, "FontEffects", effects);
		public static int Font_GetGlyphOrigin(HandleRef self) => Native.Get(self, "GlyphOrigin", default(int));
		public static void Font_SetGlyphOrigin(HandleRef self, int origin) => Native.Set(self, "GlyphOrigin", origin);
	}
}
