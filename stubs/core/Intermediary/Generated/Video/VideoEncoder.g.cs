// Stand-in for the native core library (core.dll): the Engine.Video functions of VideoEncoder, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Video
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_VideoEncoder(HandleRef self) => Native.Delete(self);
		public static IntPtr new_VideoEncoder__SWIG_0(string name, int frameWidth, int frameHeight) => Native.New("VideoEncoder", "Name", name, "FrameWidth", frameWidth, "FrameHeight", frameHeight);
		public static IntPtr new_VideoEncoder__SWIG_1(string name, int frameWidth, int frameHeight, double pixelAspectRatio) => Native.New("VideoEncoder", "Name", name, "FrameWidth", frameWidth, "FrameHeight", frameHeight, "PixelAspectRatio", pixelAspectRatio);
		public static IntPtr new_VideoEncoder__SWIG_2(string name, int frameWidth, int frameHeight, double pixelAspectRatio, double frameRate) => Native.New("VideoEncoder", "Name", name, "FrameWidth", frameWidth, "FrameHeight", frameHeight, "PixelAspectRatio", pixelAspectRatio, "FrameRate", frameRate);
		public static IntPtr new_VideoEncoder__SWIG_3(string name, int frameWidth, int frameHeight, double pixelAspectRatio, double frameRate, float quality) => Native.New("VideoEncoder", "Name", name, "FrameWidth", frameWidth, "FrameHeight", frameHeight, "PixelAspectRatio", pixelAspectRatio, "FrameRate", frameRate, "Quality", quality);
		public static IntPtr VideoEncoder_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static int VideoEncoder_GetFrameWidth(HandleRef self) => Native.Get(self, "FrameWidth", default(int));
		public static int VideoEncoder_GetFrameHeight(HandleRef self) => Native.Get(self, "FrameHeight", default(int));
		public static float VideoEncoder_GetPixelAspectRatio(HandleRef self) => Native.Get(self, "PixelAspectRatio", default(float));
		public static float VideoEncoder_GetFrameRate(HandleRef self) => Native.Get(self, "FrameRate", default(float));
		public static float VideoEncoder_GetQuality(HandleRef self) => Native.Get(self, "Quality", default(float));
		public static bool VideoEncoder_EncodeFrame(HandleRef self, HandleRef image) { return Native.Get(self, "EncodeFrame", default(bool)); }
		public static IntPtr VideoEncoder_GetCodec() => Native.GetString(Native.Static("VideoEncoder"), "Codec");
		public static void VideoEncoder_SetCodec(string codec) => Native.Set(Native.Static("VideoEncoder"), "Codec", codec);
		public static bool VideoEncoder_ConfigureCodec(IntPtr hParent) { return Native.Get(Native.Static("VideoEncoder"), "ConfigureCodec", default(bool)); }
	}
}
