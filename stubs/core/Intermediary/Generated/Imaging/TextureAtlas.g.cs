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
		public static IntPtr new_TextureAtlas__SWIG_0(int width, int height, int format, bool mipmapped) => Native.New("TextureAtlas", "Width", width, "Height", height, "Format", format, "Mipmapped", mipmapped);
		public static IntPtr new_TextureAtlas__SWIG_1(int width, int height, int format) => Native.New("TextureAtlas", "Width", width, "Height", height, "Format", format);
		public static IntPtr TextureAtlas_FromTextureImage(HandleRef image) { return Native.Produce("TextureAtlas", image); }
		public static IntPtr TextureAtlas_FromImage(HandleRef image) { return Native.Produce("TextureAtlas", image); }
		public static IntPtr TextureAtlas_FromLayeredImage__SWIG_0(HandleRef image, bool pow2, int padding) { return Native.Produce("TextureAtlas", image, "Pow2", pow2, "Padding", padding); }
		public static IntPtr TextureAtlas_FromLayeredImage__SWIG_1(HandleRef image, bool pow2) { return Native.Produce("TextureAtlas", image, "Pow2", pow2); }
		public static IntPtr TextureAtlas_FromLayeredImage__SWIG_2(HandleRef image) { return Native.Produce("TextureAtlas", image); }
		public static IntPtr TextureAtlas_FromLayeredImage__SWIG_3(HandleRef image, bool pow2, int padding, int format) { return Native.Produce("TextureAtlas", image, "Pow2", pow2, "Padding", padding, "Format", format); }
		public static IntPtr TextureAtlas_FromLayeredImage__SWIG_4(HandleRef image, bool pow2, int padding, int format, int backArgb) { return Native.Produce("TextureAtlas", image, "Pow2", pow2, "Padding", padding, "Format", format, "BackArgb", backArgb); }
		public static IntPtr TextureAtlas_FromLayeredImage__SWIG_5(HandleRef image, int width, int height, int padding) { return Native.Produce("TextureAtlas", image, "Width", width, "Height", height, "Padding", padding); }
		public static IntPtr TextureAtlas_FromLayeredImage__SWIG_6(HandleRef image, int width, int height) { return Native.Produce("TextureAtlas", image, "Width", width, "Height", height); }
		public static IntPtr TextureAtlas_FromLayeredImage__SWIG_7(HandleRef image, int width, int height, int padding, int format) { return Native.Produce("TextureAtlas", image, "Width", width, "Height", height, "Padding", padding, "Format", format); }
		public static IntPtr TextureAtlas_FromLayeredImage__SWIG_8(HandleRef image, int width, int height, int padding, int format, int backArgb) { return Native.Produce("TextureAtlas", image, "Width", width, "Height", height, "Padding", padding, "Format", format, "BackArgb", backArgb); }
		public static IntPtr TextureAtlas_Load(string path) { return Native.Load("TextureAtlas", path); }
		public static IntPtr TextureAtlas_Import__SWIG_0(string path, bool pow2, int padding) { return Native.Load("TextureAtlas", path); }
		public static IntPtr TextureAtlas_Import__SWIG_1(string path, bool pow2) { return Native.Load("TextureAtlas", path); }
		public static IntPtr TextureAtlas_Import__SWIG_2(string path) { return Native.Load("TextureAtlas", path); }
		public static IntPtr TextureAtlas_Clone(HandleRef self) => Native.Clone(self);
		public static int TextureAtlas_GetSubImageCount(HandleRef self) => Native.Count(self, "SubImage");
		public static int TextureAtlas_GetIndexOfSubImage(HandleRef self, HandleRef subImage) => Native.IndexOf(self, "SubImage", subImage);
		public static IntPtr TextureAtlas_GetSubImage__SWIG_0(HandleRef self, int index) => Native.Item(self, "SubImage", index);
		public static IntPtr TextureAtlas_GetSubImage__SWIG_1(HandleRef self, string name) => Native.FindItem(self, "SubImage", name);
		public static IntPtr TextureAtlas_GetSubImageAt(HandleRef self, int x, int y) => Native.GetRef(self, "SubImageAt");
		public static void TextureAtlas_AddSubImage(HandleRef self, HandleRef subImage) => Native.Add(self, "SubImage", subImage, true);
		public static void TextureAtlas_InsertSubImage(HandleRef self, int index, HandleRef subImage) => Native.Insert(self, "SubImage", index, subImage, true);
		public static bool TextureAtlas_RemoveSubImage(HandleRef self, HandleRef subImage) => Native.Remove(self, "SubImage", subImage, true);
		public static void TextureAtlas_RemoveSubImageAt(HandleRef self, int index) => Native.RemoveAt(self, "SubImage", index);
		public static void TextureAtlas_ClearSubImages(HandleRef self) => Native.Clear(self, "SubImage");
	}
}
