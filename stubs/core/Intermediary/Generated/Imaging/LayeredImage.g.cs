// Stand-in for the native core library (core.dll): the Engine.Imaging functions of LayeredImage, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Imaging
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_LayeredImage(HandleRef self) => Native.Delete(self);
		public static IntPtr new_LayeredImage__SWIG_0() => Native.New("LayeredImage");
		public static IntPtr new_LayeredImage__SWIG_1(int width, int height) => Native.New("LayeredImage", "Width", width, "Height", height);
		public static IntPtr LayeredImage_Clone(HandleRef self) => Native.Clone(self);
		public static int LayeredImage_GetLayerCount(HandleRef self) => Native.Count(self, "Layer");
		public static int LayeredImage_GetIndexOfLayer(HandleRef self, HandleRef layer) => Native.IndexOf(self, "Layer", layer);
		public static IntPtr LayeredImage_GetLayer__SWIG_0(HandleRef self, int index) => Native.Item(self, "Layer", index);
		public static IntPtr LayeredImage_GetLayer__SWIG_1(HandleRef self, string name) => Native.FindItem(self, "Layer", name);
		public static void LayeredImage_AddLayer(HandleRef self, HandleRef imageLayer) => Native.Add(self, "Layer", imageLayer, true);
		public static void LayeredImage_InsertLayer(HandleRef self, int index, HandleRef imageLayer) => Native.Insert(self, "Layer", index, imageLayer, true);
		public static bool LayeredImage_RemoveLayer(HandleRef self, HandleRef imageLayer) => Native.Remove(self, "Layer", imageLayer, true);
		public static void LayeredImage_RemoveLayerAt(HandleRef self, int index) => Native.RemoveAt(self, "Layer", index);
		public static void LayeredImage_ClearLayers(HandleRef self) => Native.Clear(self, "Layer");
		public static int LayeredImage_GetWidth(HandleRef self) => Native.Get(self, "Width", default(int));
		public static int LayeredImage_GetHeight(HandleRef self) => Native.Get(self, "Height", default(int));
		public static void LayeredImage_SetSize(HandleRef self, int width, int height) => Native.SetMany(self, "Width", width, "Height", height);
	}
}
