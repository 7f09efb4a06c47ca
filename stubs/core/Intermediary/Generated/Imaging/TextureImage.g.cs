// Stand-in for the native core library (core.dll): the Engine.Imaging functions of TextureImage, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Imaging
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_TextureImage(HandleRef self) => Native.Delete(self);
		public static IntPtr new_TextureImage__SWIG_0(int width, int height, int format, bool mipmapped, bool cubemap) => Native.New("TextureImage", "Width", width, "Height", height, "Format", format, "Mipmapped", mipmapped, "Cubemap", cubemap);
		public static IntPtr new_TextureImage__SWIG_1(int width, int height, int format, bool mipmapped) => Native.New("TextureImage", "Width", width, "Height", height, "Format", format, "Mipmapped", mipmapped);
		public static IntPtr new_TextureImage__SWIG_2(int width, int height, int format) => Native.New("TextureImage", "Width", width, "Height", height, "Format", format);
		public static IntPtr TextureImage_FromImage(HandleRef image) { return Native.Produce("TextureImage", image); }
		public static IntPtr TextureImage_CreateDome__SWIG_0(HandleRef latLongImage, int width, int height, int backArgb) { return Native.Produce("TextureImage", latLongImage, "Width", width, "Height", height, "BackArgb", backArgb); }
		public static IntPtr TextureImage_CreateDome__SWIG_1(HandleRef latLongImage, int width, int height) { return Native.Produce("TextureImage", latLongImage, "Width", width, "Height", height); }
		public static IntPtr TextureImage_CreateCubemap__SWIG_0(HandleRef latLongImage, int width, int height, bool hemisphere, int backArgb) { return Native.Produce("TextureImage", latLongImage, "Width", width, "Height", height, "Hemisphere", hemisphere, "BackArgb", backArgb); }
		public static IntPtr TextureImage_CreateCubemap__SWIG_1(HandleRef latLongImage, int width, int height, bool hemisphere) { return Native.Produce("TextureImage", latLongImage, "Width", width, "Height", height, "Hemisphere", hemisphere); }
		public static IntPtr TextureImage_CreateCubemap__SWIG_2(HandleRef latLongImage, int width, int height) { return Native.Produce("TextureImage", latLongImage, "Width", width, "Height", height); }
		public static IntPtr TextureImage_Load__SWIG_0(string path) { return Native.Load("TextureImage", path); }
		public static IntPtr TextureImage_Load__SWIG_1(string path, out global::Engine.Imaging.ImageFormat format) { format = default; return Native.Load("TextureImage", path); }
		public static void TextureImage_Save__SWIG_0(HandleRef self, string path) => Native.Save(self, path);
		public static void TextureImage_Save__SWIG_1(HandleRef self, string path, int format) => Native.Save(self, path);
		public static IntPtr TextureImage_Clone(HandleRef self) => Native.Clone(self);
		public static int TextureImage_GetLevelOfImage(HandleRef self, HandleRef image) => Native.Get(self, "LevelOfImage", default(int));
		public static int TextureImage_GetFaceOfImage(HandleRef self, int level, HandleRef image) => Native.Get(self, "FaceOfImage", default(int));
		public static IntPtr TextureImage_GetImage__SWIG_0(HandleRef self, int level, int face) => Native.GetRef(self, "Image");
		public static IntPtr TextureImage_GetImage__SWIG_1(HandleRef self, int level) => Native.GetRef(self, "Image");
		public static IntPtr TextureImage_GetBaseImage(HandleRef self) => Native.GetRef(self, "BaseImage");
		public static void TextureImage_GenerateMipmaps(HandleRef self) { }
		public static void TextureImage_GenerateNormalMapMipmaps__SWIG_0(HandleRef self) { }
		public static void TextureImage_GenerateNormalMapMipmaps__SWIG_1(HandleRef self, bool storeDenormalizedLengthInAlpha) { }
		public static void TextureImage_ReleaseMipmaps(HandleRef self) { }
		public static int TextureImage_GetWidth(HandleRef self) => Native.Get(self, "Width", default(int));
		public static int TextureImage_GetHeight(HandleRef self) => Native.Get(self, "Height", default(int));
		public static int TextureImage_GetPixelFormat(HandleRef self) => Native.Get(self, "PixelFormat", default(int));
		public static int TextureImage_GetNumberOfColorChannels(HandleRef self) => Native.Get(self, "NumberOfColorChannels", default(int));
		public static bool TextureImage_InternalHasAlphaChannel(HandleRef self) => Native.Get(self, "AlphaChannel", default(bool));
		public static bool TextureImage_InternalIsCompressed(HandleRef self) => Native.Get(self, "Compressed", default(bool));
		public static bool TextureImage_InternalIsFloatingPoint(HandleRef self) => Native.Get(self, "FloatingPoint", default(bool));
		public static int TextureImage_GetBitDepth(HandleRef self) => Native.Get(self, "BitDepth", default(int));
		public static int TextureImage_GetNumberOfMipmapLevels(HandleRef self) => Native.Get(self, "NumberOfMipmapLevels", default(int));
		public static bool TextureImage_InternalIsMipmapped(HandleRef self) => Native.Get(self, "Mipmapped", default(bool));
		public static int TextureImage_GetNumberOfFaces(HandleRef self) => Native.Get(self, "NumberOfFaces", default(int));
		public static bool TextureImage_InternalIsCubemap(HandleRef self) => Native.Get(self, "Cubemap", default(bool));
		public static bool TextureImage_InternalIsEmpty(HandleRef self) => Native.Get(self, "Empty", default(bool));
		public static void TextureImage_Fill__SWIG_0(HandleRef self, int argb) { }
		public static void TextureImage_Fill__SWIG_1(HandleRef self, ref global::Engine.Imaging.Color4 color) { }
		public static void TextureImage_Invert__SWIG_0(HandleRef self, int mask) { }
		public static void TextureImage_Invert__SWIG_1(HandleRef self) { }
		public static void TextureImage_MakeOpaque(HandleRef self) => Native.Set(Native.Static("TextureImage"), "Opaque", Native.Ref(self));
		public static void TextureImage_ConvertTo__SWIG_0(HandleRef self, int format, float quality, bool errorDiffusion) { }
		public static void TextureImage_ConvertTo__SWIG_1(HandleRef self, int format, float quality) { }
		public static void TextureImage_ConvertTo__SWIG_2(HandleRef self, int format) { }
		public static void TextureImage_ConvertToNormalMap__SWIG_0(HandleRef self, int format) { }
		public static void TextureImage_ConvertToNormalMap__SWIG_1(HandleRef self, int format, float amplitude) { }
		public static void TextureImage_ConvertToNormalMap__SWIG_2(HandleRef self, int format, float amplitude, int wrapMode) { }
		public static void TextureImage_ScaleDown(HandleRef self) { }
		public static void TextureImage_ScaleDownNormalMap__SWIG_0(HandleRef self) { }
		public static void TextureImage_ScaleDownNormalMap__SWIG_1(HandleRef self, bool storeDenormalizedLengthInAlpha) { }
		public static void TextureImage_Resize__SWIG_0(HandleRef self, int width, int height, int filter, float sharpness) { }
		public static void TextureImage_Resize__SWIG_1(HandleRef self, int width, int height, int filter) { }
		public static void TextureImage_ResizeNormalMap(HandleRef self, int width, int height, int filter) { }
		public static void TextureImage_Blend__SWIG_0(HandleRef self, int mode, int argb, float amount) { }
		public static void TextureImage_Blend__SWIG_1(HandleRef self, int mode, int argb) { }
		public static void TextureImage_Blend__SWIG_2(HandleRef self, int mode, ref global::Engine.Imaging.Color4 color, float amount) { }
		public static void TextureImage_Blend__SWIG_3(HandleRef self, int mode, ref global::Engine.Imaging.Color4 color) { }
		public static void TextureImage_Blend__SWIG_4(HandleRef self, int mode, HandleRef image, float amount) { }
		public static void TextureImage_Blend__SWIG_5(HandleRef self, int mode, HandleRef image) { }
	}
}
