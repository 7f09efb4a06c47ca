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
		public static IntPtr ALSoundSystem_GetCurrent() => Native.Current("SoundSystem", "ALSoundSystem");
		public static int ALSoundSystem_GetExtensions(HandleRef self) => Native.Get(self, "Extensions", default(int));
	}
}
