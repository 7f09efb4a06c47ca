// Stand-in for the native core library (core.dll): the Engine.Imaging functions of ImageLayer, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Imaging
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr ImageLayer_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_ImageLayer(HandleRef self) => Native.Delete(self);
		public static IntPtr ImageLayer_GetOwner(HandleRef self) => Native.Owner(self);
		public static IntPtr new_ImageLayer(string name, int left, int top, int right, int bottom, int format) => Native.New("ImageLayer", "Name", name, "Left", left, "Top", top, "Right", right, "Bottom", bottom, "Format", format);
		public static IntPtr ImageLayer_FromImage(HandleRef image) { return Native.Produce("ImageLayer", image); }
		public static IntPtr ImageLayer_Load__SWIG_0(string path) { return Native.Load("ImageLayer", path); }
		public static IntPtr ImageLayer_Load__SWIG_1(string path, out global::Engine.Imaging.ImageFormat format) { format = default; return Native.Load("ImageLayer", path); }
		public static IntPtr ImageLayer_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr ImageLayer_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static void ImageLayer_SetName(HandleRef self, string name) => Native.Set(self, "Name", name);
		public static bool ImageLayer_InternalHasOwner(HandleRef self) => Native.HasOwner(self);
		public static int ImageLayer_GetLeft(HandleRef self) => Native.Get(self, "Left", default(int));
		public static int ImageLayer_GetTop(HandleRef self) => Native.Get(self, "Top", default(int));
		public static int ImageLayer_GetRight(HandleRef self) => Native.Get(self, "Right", default(int));
		public static int ImageLayer_GetBottom(HandleRef self) => Native.Get(self, "Bottom", default(int));
		public static int ImageLayer_GetX(HandleRef self) => Native.Get(self, "X", default(int));
		public static int ImageLayer_GetY(HandleRef self) => Native.Get(self, "Y", default(int));
		public static void ImageLayer_SetLocation(HandleRef self, int x, int y) => Native.SetMany(self, "X", x, "Y", y);
		public static void ImageLayer_SetSize__SWIG_0(HandleRef self, int width, int height) => Native.SetMany(self, "Width", width, "Height", height);
		public static void ImageLayer_SetSize__SWIG_1(HandleRef self, int width, int height, int filter, float sharpness) => Native.SetMany(self, "Width", width, "Height", height, "Size.Filter", filter, "Size.Sharpness", sharpness);
		public static void ImageLayer_SetSize__SWIG_2(HandleRef self, int width, int height, int filter) => Native.SetMany(self, "Width", width, "Height", height, "Size.Filter", filter);
		public static void ImageLayer_SetBounds__SWIG_0(HandleRef self, int x, int y, int width, int height) => Native.SetMany(self, "X", x, "Y", y, "Width", width, "Height", height);
		public static void ImageLayer_SetBounds__SWIG_1(HandleRef self, int x, int y, int width, int height, int filter, float sharpness) => Native.SetMany(self, "X", x, "Y", y, "Width", width, "Height", height, "Bounds.Filter", filter, "Bounds.Sharpness", sharpness);
		public static void ImageLayer_SetBounds__SWIG_2(HandleRef self, int x, int y, int width, int height, int filter) => Native.SetMany(self, "X", x, "Y", y, "Width", width, "Height", height, "Bounds.Filter", filter);
		public static int ImageLayer_GetOpacity(HandleRef self) => Native.Get(self, "Opacity", 1);
		public static void ImageLayer_SetOpacity(HandleRef self, int opacity) => Native.Set(self, "Opacity", opacity);
		public static int ImageLayer_GetBlendMode(HandleRef self) => Native.Get(self, "BlendMode", default(int));
		public static void ImageLayer_SetBlendMode(HandleRef self, int blendMode) => Native.Set(self, "BlendMode", blendMode);
		public static bool ImageLayer_IsVisible(HandleRef self) => Native.Get(self, "Visible", true);
		public static void ImageLayer_SetVisible(HandleRef self, bool visible) => Native.Set(self, "Visible", visible);
		public static void ImageLayer_Show(HandleRef self) => Native.Set(self, "Visible", true);
		public static void ImageLayer_Hide(HandleRef self) => Native.Set(self, "Visible", false);
	}
}
