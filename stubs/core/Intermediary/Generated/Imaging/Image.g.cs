// Stand-in for the native core library (core.dll): the Engine.Imaging functions of Image, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Imaging
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Image(HandleRef self) => Native.Delete(self);
		public static IntPtr new_Image__SWIG_0(int width, int height, int format) => Native.New("Image", "Width", width, "Height", height, "Format", format);
		public static IntPtr new_Image__SWIG_1(IntPtr data, int width, int height, int modulo, int format) => Native.New("Image", "Data", data, "Width", width, "Height", height, "Modulo", modulo, "Format", format);
		public static IntPtr Image_CreateSpot(int size, float exponent) { return Native.Produce("Image", default(HandleRef), "Size", size, "Exponent", exponent); }
		public static IntPtr Image_CreateCheckerboard__SWIG_0(int width, int height, int format) { return Native.Produce("Image", default(HandleRef), "Width", width, "Height", height, "Format", format); }
		public static IntPtr Image_CreateCheckerboard__SWIG_1(int width, int height, int format, int evenArgb, int oddArgb) { return Native.Produce("Image", default(HandleRef), "Width", width, "Height", height, "Format", format, "EvenArgb", evenArgb, "OddArgb", oddArgb); }
		public static IntPtr Image_CreateLightProbe__SWIG_0(HandleRef cubemapImage, int width, int height, int backArgb) { return Native.Produce("Image", cubemapImage, "Width", width, "Height", height, "BackArgb", backArgb); }
		public static IntPtr Image_CreateLightProbe__SWIG_1(HandleRef cubemapImage, int width, int height) { return Native.Produce("Image", cubemapImage, "Width", width, "Height", height); }
		public static IntPtr Image_View(HandleRef image, int x, int y, int width, int height) { return Native.Produce("Image", image, "X", x, "Y", y, "Width", width, "Height", height); }
		public static IntPtr Image_Load__SWIG_0(string path) { return Native.Load("Image", path); }
		public static IntPtr Image_Load__SWIG_1(string path, out global::Engine.Imaging.ImageFormat format) { format = default; return Native.Load("Image", path); }
		public static void Image_Save__SWIG_0(HandleRef self, string path) => Native.Save(self, path);
		public static void Image_Save__SWIG_1(HandleRef self, string path, int format) => Native.Save(self, path);
		public static void Image_Save__SWIG_2(HandleRef self, string path, int format, float quality) => Native.Save(self, path);
		public static void Image_Save__SWIG_3(HandleRef self, string path, int format, float quality, float alphaQuality) => Native.Save(self, path);
		public static IntPtr Image_Clone(HandleRef self) => Native.Clone(self);
		public static void Image_CopyTo(HandleRef self, HandleRef image) { }
		public static IntPtr Image_GetData(HandleRef self) => Native.GetRef(self, "Data");
		public static int Image_GetWidth(HandleRef self) => Native.Get(self, "Width", default(int));
		public static int Image_GetHeight(HandleRef self) => Native.Get(self, "Height", default(int));
		public static int Image_GetModulo(HandleRef self) => Native.Get(self, "Modulo", default(int));
		public static int Image_GetRowLength(HandleRef self) => Native.Get(self, "RowLength", default(int));
		public static int Image_GetPixelFormat(HandleRef self) => Native.Get(self, "PixelFormat", default(int));
		public static int Image_GetNumberOfColorChannels(HandleRef self) => Native.Get(self, "NumberOfColorChannels", default(int));
		public static bool Image_InternalHasAlphaChannel(HandleRef self) => Native.Get(self, "AlphaChannel", default(bool));
		public static bool Image_InternalIsCompressed(HandleRef self) => Native.Get(self, "Compressed", default(bool));
		public static bool Image_InternalIsFloatingPoint(HandleRef self) => Native.Get(self, "FloatingPoint", default(bool));
		public static int Image_GetBitDepth(HandleRef self) => Native.Get(self, "BitDepth", default(int));
		public static int Image_GetDataSize(HandleRef self) => Native.Get(self, "DataSize", default(int));
		public static int Image_GetPitch(HandleRef self) => Native.Get(self, "Pitch", 1);
		public static bool Image_InternalIsEmpty(HandleRef self) => Native.Get(self, "Empty", default(bool));
		public static byte Image_GetPixelByte(HandleRef self, int x, int y) => Native.Get(self, "PixelByte", default(byte));
		public static int Image_GetPixelArgb(HandleRef self, int x, int y) => Native.Get(self, Native.Key("PixelArgb", x, y), default(int));
		public static float Image_GetPixelSingle(HandleRef self, int x, int y) => Native.Get(self, "PixelSingle", default(float));
		public static global::Engine.Imaging.Color3 Image_GetPixelColor3(HandleRef self, int x, int y) => Native.Get(self, Native.Key("PixelColor3", x, y), default(global::Engine.Imaging.Color3));
		public static global::Engine.Imaging.Color4 Image_GetPixelColor4(HandleRef self, int x, int y) => Native.Get(self, Native.Key("PixelColor4", x, y), Defaults.White4);
		public static void Image_SetPixelArgb(HandleRef self, int x, int y, int argb) => Native.Set(self, Native.Key("PixelArgb", x, y), argb);
		public static void Image_SetPixelColor3(HandleRef self, int x, int y, ref global::Engine.Imaging.Color3 color) => Native.Set(self, Native.Key("PixelColor3", x, y), color);
		public static void Image_SetPixelColor4(HandleRef self, int x, int y, ref global::Engine.Imaging.Color4 color) => Native.Set(self, Native.Key("PixelColor4", x, y), color);
		public static byte Image_SampleByte__SWIG_0(HandleRef self, float u, float v, int filter) { return Native.Get(self, "SampleByte", default(byte)); }
		public static byte Image_SampleByte__SWIG_1(HandleRef self, float u, float v, int filter, int wrapMode) { return Native.Get(self, "SampleByte", default(byte)); }
		public static int Image_SampleArgb__SWIG_0(HandleRef self, float u, float v, int filter) { return Native.Get(self, "SampleArgb", default(int)); }
		public static int Image_SampleArgb__SWIG_1(HandleRef self, float u, float v, int filter, int wrapMode) { return Native.Get(self, "SampleArgb", default(int)); }
		public static float Image_SampleSingle__SWIG_0(HandleRef self, float u, float v, int filter) { return Native.Get(self, "SampleSingle", default(float)); }
		public static float Image_SampleSingle__SWIG_1(HandleRef self, float u, float v, int filter, int wrapMode) { return Native.Get(self, "SampleSingle", default(float)); }
		public static global::Engine.Imaging.Color3 Image_SampleColor3__SWIG_0(HandleRef self, float u, float v, int filter) { return Native.Get(self, "SampleColor3", default(global::Engine.Imaging.Color3)); }
		public static global::Engine.Imaging.Color3 Image_SampleColor3__SWIG_1(HandleRef self, float u, float v, int filter, int wrapMode) { return Native.Get(self, "SampleColor3", default(global::Engine.Imaging.Color3)); }
		public static global::Engine.Imaging.Color4 Image_SampleColor4__SWIG_0(HandleRef self, float u, float v, int filter) { return Native.Get(self, "SampleColor4", Defaults.White4); }
		public static global::Engine.Imaging.Color4 Image_SampleColor4__SWIG_1(HandleRef self, float u, float v, int filter, int wrapMode) { return Native.Get(self, "SampleColor4", Defaults.White4); }
		public static void Image_ReplaceChannel(HandleRef self, int channel, HandleRef image) { }
		public static IntPtr Image_SeparateChannel(HandleRef self, int channel) { return Native.Produce("Image", default(HandleRef), "Channel", channel); }
		public static void Image_Fill__SWIG_0(HandleRef self, int argb) { }
		public static void Image_Fill__SWIG_1(HandleRef self, ref global::Engine.Imaging.Color4 color) { }
		public static void Image_Invert__SWIG_0(HandleRef self, int mask) { }
		public static void Image_Invert__SWIG_1(HandleRef self) { }
		public static void Image_MakeOpaque(HandleRef self) => Native.Set(Native.Static("Image"), "Opaque", Native.Ref(self));
		public static void Image_ConvertTo__SWIG_0(HandleRef self, int format, float quality, bool errorDiffusion) { }
		public static void Image_ConvertTo__SWIG_1(HandleRef self, int format, float quality) { }
		public static void Image_ConvertTo__SWIG_2(HandleRef self, int format) { }
		public static void Image_ConvertToNormalMap__SWIG_0(HandleRef self, int format) { }
		public static void Image_ConvertToNormalMap__SWIG_1(HandleRef self, int format, float amplitude) { }
		public static void Image_ConvertToNormalMap__SWIG_2(HandleRef self, int format, float amplitude, int wrapMode) { }
		public static void Image_FlipHorizontal(HandleRef self) { }
		public static void Image_FlipVertical(HandleRef self) { }
		public static void Image_Rotate90Clockwise(HandleRef self) { }
		public static void Image_Rotate90CounterClockwise(HandleRef self) { }
		public static void Image_Rotate180(HandleRef self) { }
		public static void Image_Crop(HandleRef self, int x, int y, int width, int height) { }
		public static void Image_ScaleDown(HandleRef self) { }
		public static void Image_ScaleDownNormalMap__SWIG_0(HandleRef self) { }
		public static void Image_ScaleDownNormalMap__SWIG_1(HandleRef self, bool storeDenormalizedLengthInAlpha) { }
		public static void Image_Resize__SWIG_0(HandleRef self, int width, int height, int filter, float sharpness) { }
		public static void Image_Resize__SWIG_1(HandleRef self, int width, int height, int filter) { }
		public static void Image_ResizeNormalMap(HandleRef self, int width, int height, int filter) { }
		public static void Image_Zoom__SWIG_0(HandleRef self, int width, int height, double xFactor, double yFactor, double xShift, double yShift, int filter, float sharpness) { }
		public static void Image_Zoom__SWIG_1(HandleRef self, int width, int height, double xFactor, double yFactor, double xShift, double yShift, int filter) { }
		public static void Image_Zoom__SWIG_2(HandleRef self, int width, int height, double xFactor, double yFactor, double xShift, double yShift, int borderArgb, int filter, float sharpness) { }
		public static void Image_Zoom__SWIG_3(HandleRef self, int width, int height, double xFactor, double yFactor, double xShift, double yShift, int borderArgb, int filter) { }
		public static void Image_Blend__SWIG_0(HandleRef self, int mode, int argb, float amount) { }
		public static void Image_Blend__SWIG_1(HandleRef self, int mode, int argb) { }
		public static void Image_Blend__SWIG_2(HandleRef self, int mode, ref global::Engine.Imaging.Color4 color, float amount) { }
		public static void Image_Blend__SWIG_3(HandleRef self, int mode, ref global::Engine.Imaging.Color4 color) { }
		public static void Image_Blend__SWIG_4(HandleRef self, int mode, HandleRef image, float amount) { }
		public static void Image_Blend__SWIG_5(HandleRef self, int mode, HandleRef image) { }
		public static void Image_Blur__SWIG_0(HandleRef self, float radius) { }
		public static void Image_Blur__SWIG_1(HandleRef self, float radius, int wrapMode) { }
	}
}
