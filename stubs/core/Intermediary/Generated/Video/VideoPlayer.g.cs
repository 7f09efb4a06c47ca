// Stand-in for the native core library (core.dll): the Engine.Video functions of VideoPlayer, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Video
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_VideoPlayer(HandleRef self) => Native.Delete(self);
		public static IntPtr new_VideoPlayer__SWIG_0(IntPtr hWnd, string name, float ppLevel, bool standalone) => Native.New("VideoPlayer", "HWnd", hWnd, "Name", name, "PpLevel", ppLevel, "Standalone", standalone);
		public static IntPtr new_VideoPlayer__SWIG_1(IntPtr hWnd, string name, float ppLevel) => Native.New("VideoPlayer", "HWnd", hWnd, "Name", name, "PpLevel", ppLevel);
		public static IntPtr new_VideoPlayer__SWIG_2(IntPtr hWnd, string name) => Native.New("VideoPlayer", "HWnd", hWnd, "Name", name);
		public static IntPtr VideoPlayer_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static IntPtr VideoPlayer_GetSoundSystem(HandleRef self) => Native.GetRef(self, "SoundSystem");
		public static IntPtr VideoPlayer_GetRenderer(HandleRef self) => Native.GetRef(self, "Renderer");
		public static float VideoPlayer_GetPostProcessingLevel(HandleRef self) => Native.Get(self, "PostProcessingLevel", default(float));
		public static void VideoPlayer_SetPostProcessingLevel(HandleRef self, float level) => Native.Set(self, "PostProcessingLevel", level);
		public static float VideoPlayer_GetGain(HandleRef self) => Native.Get(self, "Gain", 1f);
		public static void VideoPlayer_SetGain(HandleRef self, float gain) => Native.Set(self, "Gain", gain);
		public static bool VideoPlayer_GetAutoAspectRatio(HandleRef self) => Native.Get(self, "AutoAspectRatio", default(bool));
		public static void VideoPlayer_SetAutoAspectRatio(HandleRef self, bool autoAspect) => Native.Set(self, "AutoAspectRatio", autoAspect);
		public static bool VideoPlayer_IsPlaying(HandleRef self) => Native.Get(self, "Playing", default(bool));
		public static void VideoPlayer_Play(HandleRef self) => Native.Set(self, "Playing", true);
		public static void VideoPlayer_Pause(HandleRef self) => Native.Set(self, "Playing", false);
		public static void VideoPlayer_Paint(HandleRef self) { }
		public static void VideoPlayer_Swap(HandleRef self) { }
	}
}
