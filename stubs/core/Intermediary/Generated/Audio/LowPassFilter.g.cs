// Stand-in for the native core library (core.dll): the Engine.Audio functions of LowPassFilter, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Audio
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr LowPassFilter_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_LowPassFilter(HandleRef self) => Native.Delete(self);
		public static IntPtr LowPassFilter_Clone(HandleRef self) => Native.Clone(self);
		public static void LowPassFilter_Gain_set(HandleRef self, float arg1) => Native.Set(self, "Gain", arg1);
		public static float LowPassFilter_Gain_get(HandleRef self) => Native.Get(self, "Gain", 1f);
		public static void LowPassFilter_GainHF_set(HandleRef self, float arg1) => Native.Set(self, "GainHF", arg1);
		public static float LowPassFilter_GainHF_get(HandleRef self) => Native.Get(self, "GainHF", default(float));
	}
}
