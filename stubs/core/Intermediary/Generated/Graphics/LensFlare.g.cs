// Stand-in for the native core library (core.dll): the Engine.Graphics functions of LensFlare, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr LensFlare_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_LensFlare(HandleRef self) => Native.Delete(self);
		public static IntPtr new_LensFlare__SWIG_0(string name) => Native.New("LensFlare", "Name", name);
		public static IntPtr new_LensFlare__SWIG_1() => Native.New("LensFlare");
		public static IntPtr LensFlare_Clone(HandleRef self) => Native.Clone(self);
		public static float LensFlare_GetIntensity(HandleRef self) => Native.Get(self, "Intensity", 1f);
		public static void LensFlare_SetIntensity(HandleRef self, float intensity) => Native.Set(self, "Intensity", intensity);
		public static float LensFlare_GetNominalDistance(HandleRef self) => Native.Get(self, "NominalDistance", default(float));
		public static void LensFlare_SetNominalDistance(HandleRef self, float nominalDistance) => Native.Set(self, "NominalDistance", nominalDistance);
		public static float LensFlare_GetDistortionFactor(HandleRef self) => Native.Get(self, "DistortionFactor", default(float));
		public static void LensFlare_SetDistortionFactor(HandleRef self, float factor) => Native.Set(self, "DistortionFactor", factor);
		public static bool LensFlare_GetLinkToCamera(HandleRef self) => Native.Get(self, "LinkToCamera", default(bool));
		public static void LensFlare_SetLinkToCamera(HandleRef self, bool link) => Native.Set(self, "LinkToCamera", link);
		public static bool LensFlare_GetFadeWithDistance(HandleRef self) => Native.Get(self, "FadeWithDistance", default(bool));
		public static void LensFlare_SetFadeWithDistance(HandleRef self, bool fade) => Native.Set(self, "FadeWithDistance", fade);
		public static bool LensFlare_GetFadeOffScreen(HandleRef self) => Native.Get(self, "FadeOffScreen", default(bool));
		public static void LensFlare_SetFadeOffScreen(HandleRef self, bool fade) => Native.Set(self, "FadeOffScreen", fade);
		public static int LensFlare_GetElementCount(HandleRef self) => Native.Count(self, "Element");
		public static int LensFlare_GetIndexOfElement(HandleRef self, HandleRef element) => Native.IndexOf(self, "Element", element);
		public static IntPtr LensFlare_GetElement(HandleRef self, int index) => Native.Item(self, "Element", index);
		public static IntPtr LensFlare_FindElement(HandleRef self, string name) => Native.FindItem(self, "Element", name);
		public static void LensFlare_AddElement(HandleRef self, HandleRef lensFlareElement) => Native.Add(self, "Element", lensFlareElement, true);
		public static void LensFlare_InsertElement(HandleRef self, int index, HandleRef lensFlareElement) => Native.Insert(self, "Element", index, lensFlareElement, true);
		public static bool LensFlare_RemoveElement(HandleRef self, HandleRef lensFlareElement) => Native.Remove(self, "Element", lensFlareElement, true);
		public static void LensFlare_RemoveElementAt(HandleRef self, int index) => Native.RemoveAt(self, "Element", index);
		public static void LensFlare_ClearElements(HandleRef self) => Native.Clear(self, "Element");
	}
}
