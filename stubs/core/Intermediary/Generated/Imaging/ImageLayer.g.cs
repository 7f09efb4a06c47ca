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
		public static IntPtr ImageLayer_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr ImageLayer_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static void ImageLayer_SetName(HandleRef self, string name) => Native.Set(self, "Name", name);
		public static bool ImageLayer_InternalHasOwner(HandleRef self) => Native.HasOwner(self);
		public static int ImageLayer_GetLeft(HandleRef self) => Native.Get(self, "Left", default(int));
		public static int ImageLayer_GetTop(HandleRef self) => Native.Get(self, "Top", default(int));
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
