// Stand-in for the native core library (core.dll): the Engine.Imaging functions of TextureAtlas, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Imaging
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr TextureAtlas_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_TextureAtlas(HandleRef self) => Native.Delete(self);
		public static IntPtr TextureAtlas_Clone(HandleRef self) => Native.Clone(self);
		public static int TextureAtlas_GetSubImageCount(HandleRef self) => Native.Count(self, "SubImage");
		public static int TextureAtlas_GetIndexOfSubImage(HandleRef self, HandleRef subImage) => Native.IndexOf(self, "SubImage", subImage);
		public static IntPtr TextureAtlas_GetSubImage__SWIG_0(HandleRef self, int index) => Native.Item(self, "SubImage", index);
		public static IntPtr TextureAtlas_GetSubImage__SWIG_1(HandleRef self, string name) => Native.FindItem(self, "SubImage", name);
		public static void TextureAtlas_AddSubImage(HandleRef self, HandleRef subImage) => Native.Add(self, "SubImage", subImage, true);
		public static void TextureAtlas_InsertSubImage(HandleRef self, int index, HandleRef subImage) => Native.Insert(self, "SubImage", index, subImage, true);
		public static bool TextureAtlas_RemoveSubImage(HandleRef self, HandleRef subImage) => Native.Remove(self, "SubImage", subImage, true);
		public static void TextureAtlas_RemoveSubImageAt(HandleRef self, int index) => Native.RemoveAt(self, "SubImage", index);
		public static void TextureAtlas_ClearSubImages(HandleRef self) => Native.Clear(self, "SubImage");
	}
}
