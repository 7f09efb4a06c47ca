// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Trail, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr Trail_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_Trail(HandleRef self) => Native.Delete(self);
		public static IntPtr new_Trail__SWIG_0(string name) => Native.New("Trail", "Name", name);
		public static IntPtr new_Trail__SWIG_1() => Native.New("Trail");
		public static IntPtr Trail_Clone(HandleRef self) => Native.Clone(self);
		public static float Trail_GetFadeInDuration(HandleRef self) => Native.Get(self, "FadeInDuration", default(float));
		public static void Trail_SetFadeInDuration(HandleRef self, float duration) => Native.Set(self, "FadeInDuration", duration);
		public static float Trail_GetFadeOutDuration(HandleRef self) => Native.Get(self, "FadeOutDuration", default(float));
		public static void Trail_SetFadeOutDuration(HandleRef self, float duration) => Native.Set(self, "FadeOutDuration", duration);
		public static float Trail_GetWidth(HandleRef self) => Native.Get(self, "Width", default(float));
		public static void Trail_SetWidth(HandleRef self, float width) => Native.Set(self, "Width", width);
		public static float Trail_GetMinVertexDistance(HandleRef self) => Native.Get(self, "MinVertexDistance", default(float));
		public static void Trail_SetMinVertexDistance(HandleRef self, float distance) => Native.Set(self, "MinVertexDistance", distance);
		public static int Trail_GetSegmentLimit(HandleRef self) => Native.Get(self, "SegmentLimit", default(int));
		public static void Trail_SetSegmentLimit(HandleRef self, int nSegmentsMax) => Native.Set(self, "SegmentLimit", nSegmentsMax);
		public static void Trail_Reset(HandleRef self) { }
	}
}
