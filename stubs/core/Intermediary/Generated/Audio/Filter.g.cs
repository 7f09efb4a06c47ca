// Stand-in for the native core library (core.dll): the Engine.Audio functions of Filter, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Audio
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Filter(HandleRef self) => Native.Delete(self);
		public static IntPtr Filter_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr Filter_GetSoundSystem(HandleRef self) => Native.GetRef(self, "SoundSystem");
	}
}
