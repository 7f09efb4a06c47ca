// Stand-in for the native core library (core.dll): the Engine.Audio functions of ALSoundSystem, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Audio
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr ALSoundSystem_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_ALSoundSystem(HandleRef self) => Native.Delete(self);
		public static bool ALSoundSystem_LoadLibrary(string path) { return Native.Get(Native.Static("ALSoundSystem"), "LoadLibrary", default(bool)); }
		public static IntPtr new_ALSoundSystem__SWIG_0() => Native.New("ALSoundSystem");
		public static IntPtr new_ALSoundSystem__SWIG_1(int nVoicesMax) => Native.New("ALSoundSystem", "NVoicesMax", nVoicesMax);
		public static IntPtr new_ALSoundSystem__SWIG_2(int nVoicesMax, int nVoicesReserved) => Native.New("ALSoundSystem", "NVoicesMax", nVoicesMax, "NVoicesReserved", nVoicesReserved);
		public static IntPtr new_ALSoundSystem__SWIG_3(int nVoicesMax, int nVoicesReserved, int frequency) => Native.New("ALSoundSystem", "NVoicesMax", nVoicesMax, "NVoicesReserved", nVoicesReserved, "Frequency", frequency);
		public static IntPtr new_ALSoundSystem__SWIG_4(int nVoicesMax, int nVoicesReserved, int frequency, int refreshFrequency) => Native.New("ALSoundSystem", "NVoicesMax", nVoicesMax, "NVoicesReserved", nVoicesReserved, "Frequency", frequency, "RefreshFrequency", refreshFrequency);
		public static IntPtr new_ALSoundSystem__SWIG_5(int nVoicesMax, int nVoicesReserved, int frequency, int refreshFrequency, int extensions) => Native.New("ALSoundSystem", "NVoicesMax", nVoicesMax, "NVoicesReserved", nVoicesReserved, "Frequency", frequency, "RefreshFrequency", refreshFrequency, "Extensions", extensions);
		public static IntPtr ALSoundSystem_GetCurrent() => Native.Current("SoundSystem", "ALSoundSystem");
		public static int ALSoundSystem_GetExtensions(HandleRef self) => Native.Get(self, "Extensions", default(int));
	}
}
