// Stand-in for the native core library (core.dll): the Engine.Audio functions of SoundPlayer, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Audio
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_SoundPlayer(HandleRef self) => Native.Delete(self);
		public static IntPtr SoundPlayer_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr SoundPlayer_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static IntPtr SoundPlayer_GetSoundSystem(HandleRef self) => Native.GetRef(self, "SoundSystem");
		public static float SoundPlayer_GetBufferLength(HandleRef self) => Native.Get(self, "BufferLength", default(float));
		public static void SoundPlayer_SetBufferLength(HandleRef self, float length) => Native.Set(self, "BufferLength", length);
		public static float SoundPlayer_GetGain(HandleRef self) => Native.Get(self, "Gain", 1f);
		public static void SoundPlayer_SetGain(HandleRef self, float gain) => Native.Set(self, "Gain", gain);
		public static int SoundPlayer_GetCategory(HandleRef self) => Native.Get(self, "Category", default(int));
		public static void SoundPlayer_SetCategory(HandleRef self, int category) => Native.Set(self, "Category", category);
		public static bool SoundPlayer_GetLooping(HandleRef self) => Native.Get(self, "Looping", default(bool));
		public static void SoundPlayer_SetLooping(HandleRef self, bool looping) => Native.Set(self, "Looping", looping);
		public static int SoundPlayer_GetLoopStart(HandleRef self) => Native.Get(self, "LoopStart", default(int));
		public static void SoundPlayer_SetLoopStart(HandleRef self, int loopStart) => Native.Set(self, "LoopStart", loopStart);
		public static int SoundPlayer_GetLoopEnd(HandleRef self) => Native.Get(self, "LoopEnd", default(int));
		public static void SoundPlayer_SetLoopEnd(HandleRef self, int loopEnd) => Native.Set(self, "LoopEnd", loopEnd);
		public static bool SoundPlayer_IsSuspended_(HandleRef self) => Native.Get(self, "Suspended", default(bool));
		public static void SoundPlayer_Suspend(HandleRef self) => Native.Set(self, "Suspended", true);
		public static void SoundPlayer_Resume(HandleRef self) => Native.Set(self, "Suspended", false);
	}
}
