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
		public static IntPtr VideoEncoder_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static int VideoEncoder_GetFrameWidth(HandleRef self) => Native.Get(self, "FrameWidth", default(int));
		public static int VideoEncoder_GetFrameHeight(HandleRef self) => Native.Get(self, "FrameHeight", default(int));
		public static float VideoEncoder_GetPixelAspectRatio(HandleRef self) => Native.Get(self, "PixelAspectRatio", default(float));
		public static float VideoEncoder_GetFrameRate(HandleRef self) => Native.Get(self, "FrameRate", default(float));
		public static float VideoEncoder_GetQuality(HandleRef self) => Native.Get(self, "Quality", default(float));
		public static IntPtr VideoEncoder_GetCodec() => Native.GetString(Native.Static("VideoEncoder"), "Codec");
		public static void VideoEncoder_SetCodec(string codec) => Native.Set(Native.Static("VideoEncoder"), "Codec", codec);
		public static bool VideoEncoder_ConfigureCodec(IntPtr hParent) { return Native.Get(Native.Static("VideoEncoder"), "ConfigureCodec", default(bool)); }
	}
}
