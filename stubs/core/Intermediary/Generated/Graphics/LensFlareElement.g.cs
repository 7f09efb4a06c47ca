// Stand-in for the native core library (core.dll): the Engine.Graphics functions of LensFlareElement, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_LensFlareElement(HandleRef self) => Native.Delete(self);
		public static IntPtr LensFlareElement_GetOwner(HandleRef self) => Native.Owner(self);
		public static IntPtr new_LensFlareElement__SWIG_0(string name) => Native.New("LensFlareElement", "Name", name);
		public static IntPtr new_LensFlareElement__SWIG_1() => Native.New("LensFlareElement");
		public static IntPtr LensFlareElement_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr LensFlareElement_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static void LensFlareElement_SetName(HandleRef self, string name) => Native.Set(self, "Name", name);
		public static bool LensFlareElement_InternalHasOwner(HandleRef self) => Native.HasOwner(self);
		public static global::Engine.Math.Vector3 LensFlareElement_GetPosition(HandleRef self) => Native.Get(self, "Position", default(global::Engine.Math.Vector3));
		public static void LensFlareElement_SetPosition(HandleRef self, ref global::Engine.Math.Vector3 position) => Native.Set(self, "Position", position);
		public static float LensFlareElement_GetReflectionOffset(HandleRef self) => Native.Get(self, "ReflectionOffset", default(float));
		public static void LensFlareElement_SetReflectionOffset(HandleRef self, float offset) => Native.Set(self, "ReflectionOffset", offset);
		public static float LensFlareElement_GetSize(HandleRef self) => Native.Get(self, "Size", default(float));
		public static void LensFlareElement_SetSize(HandleRef self, float size) => Native.Set(self, "Size", size);
		public static float LensFlareElement_GetOpacity(HandleRef self) => Native.Get(self, "Opacity", 1f);
		public static void LensFlareElement_SetOpacity(HandleRef self, float opacity) => Native.Set(self, "Opacity", opacity);
		public static int LensFlareElement_GetImageIndex(HandleRef self) => Native.Get(self, "ImageIndex", default(int));
		public static void LensFlareElement_SetImageIndex(HandleRef self, int index) => Native.Set(self, "ImageIndex", index);
		public static IntPtr LensFlareElement_GetImageName(HandleRef self) => Native.GetString(self, "ImageName");
		public static void LensFlareElement_SetImageName(HandleRef self, string name) => Native.Set(self, "ImageName", name);
		public static global::Engine.Math.Vector2 LensFlareElement_GetMinMapCoord(HandleRef self) => Native.Get(self, "MinMapCoord", default(global::Engine.Math.Vector2));
		public static void LensFlareElement_SetMinMapCoord(HandleRef self, ref global::Engine.Math.Vector2 mapCoord) => Native.Set(self, "MinMapCoord", mapCoord);
		public static global::Engine.Math.Vector2 LensFlareElement_GetMaxMapCoord(HandleRef self) => Native.Get(self, "MaxMapCoord", default(global::Engine.Math.Vector2));
		public static void LensFlareElement_SetMaxMapCoord(HandleRef self, ref global::Engine.Math.Vector2 mapCoord) => Native.Set(self, "MaxMapCoord", mapCoord);
		public static global::Engine.Math.AxisAlignedRectangle LensFlareElement_GetMapCoords(HandleRef self) => Native.Get(self, "MapCoords", default(global::Engine.Math.AxisAlignedRectangle));
		public static void LensFlareElement_SetMapCoords__SWIG_0(HandleRef self, ref global::Engine.Math.AxisAlignedRectangle mapCoords) => Native.Set(self, "MapCoords", mapCoords);
		public static void LensFlareElement_SetMapCoords__SWIG_1(HandleRef self, ref global::Engine.Math.Vector2 minMapCoord, ref global::Engine.Math.Vector2 maxMapCoord) => Native.Set(self, "MapCoords", minMapCoord);
		public static bool LensFlareElement_GetIntensityAffectsSize(HandleRef self) => Native.Get(self, "IntensityAffectsSize", default(bool));
		public static void LensFlareElement_SetIntensityAffectsSize(HandleRef self, bool intensityAffectsSize) => Native.Set(self, "IntensityAffectsSize", intensityAffectsSize);
		public static bool LensFlareElement_GetIntensityAffectsOpacity(HandleRef self) => Native.Get(self, "IntensityAffectsOpacity", default(bool));
		public static void LensFlareElement_SetIntensityAffectsOpacity(HandleRef self, bool intensityAffectsOpacity) => Native.Set(self, "IntensityAffectsOpacity", intensityAffectsOpacity);
	}
}
