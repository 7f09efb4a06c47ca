// Stand-in for the native core library (core.dll): the Engine.Audio functions of SoundSystem, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Audio
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_SoundSystem(HandleRef self) => Native.Delete(self);
		public static IntPtr SoundSystem_GetCurrent() => Native.Current("SoundSystem", "SoundSystem");
		public static void SoundSystem_MakeCurrent(HandleRef self) => Native.Set(Native.Static("SoundSystem"), "Current", Native.Ref(self));
		public static float SoundSystem_GetGain(HandleRef self, int category) => Native.Get(self, Native.Key("Gain", category), 1f);
		public static void SoundSystem_SetGain(HandleRef self, int category, float gain) => Native.Set(self, Native.Key("Gain", category), gain);
		public static IntPtr SoundSystem_GetActiveEnvironment(HandleRef self) => Native.GetRef(self, "ActiveEnvironment");
		public static void SoundSystem_SetActiveEnvironment(HandleRef self, HandleRef environment) => Native.SetRef(self, "ActiveEnvironment", environment, false);
		public static void SoundSystem_ClearAutoVoices(HandleRef self) => Native.Clear(self, "AutoVoex");
		public static void SoundSystem_Play__SWIG_0(HandleRef self, string name, float bufferLength, float gain) { }
		public static void SoundSystem_Play__SWIG_1(HandleRef self, string name, float bufferLength) { }
		public static void SoundSystem_Play__SWIG_2(HandleRef self, string name) { }
		public static void SoundSystem_ClearAutoPlayers(HandleRef self) => Native.Clear(self, "AutoPlayer");
		public static bool SoundSystem_IsSuspended_(HandleRef self) => Native.Get(self, "Suspended", default(bool));
		public static void SoundSystem_Suspend(HandleRef self) => Native.Set(self, "Suspended", true);
		public static void SoundSystem_Resume(HandleRef self) => Native.Set(self, "Suspended", false);
		public static void SoundSystem_Defer(HandleRef self) { }
		public static void SoundSystem_Commit(HandleRef self) { }
		public static void SoundSystem_PreloadSound(HandleRef self, string name) { }
		public static bool SoundSystem_EmptySoundCache(HandleRef self) { return Native.Get(self, "EmptySoundCache", default(bool)); }
		public static string SoundSystem_GetDebugLog__SWIG_0(HandleRef self, bool verbose) => Native.Get(self, "DebugLog", default(string));
		public static string SoundSystem_GetDebugLog__SWIG_1(HandleRef self) => Native.Get(self, "DebugLog", default(string));
	}
}
