// Stand-in for the native core library (core.dll): the Engine.Graphics functions of MotionPath, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr MotionPath_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_MotionPath(HandleRef self) => Native.Delete(self);
		public static IntPtr MotionPath_GetOwnerAnimation(HandleRef self) => Native.Owner(self);
		public static IntPtr new_MotionPath__SWIG_0(string name) => Native.New("MotionPath", "Name", name);
		public static IntPtr new_MotionPath__SWIG_1() => Native.New("MotionPath");
		public static IntPtr MotionPath_Import(string path) { return Native.Load("MotionPath", path); }
		public static IntPtr MotionPath_FromTrsTransform(HandleRef transform) { return Native.Produce("MotionPath", transform); }
		public static IntPtr MotionPath_Clone(HandleRef self) => Native.Clone(self);
		public static int MotionPath_GetSpatialObjectIndex(HandleRef self) => Native.Get(self, "SpatialObjectIndex", default(int));
		public static void MotionPath_SetSpatialObjectIndex(HandleRef self, int spatialObjectIndex) => Native.Set(self, "SpatialObjectIndex", spatialObjectIndex);
		public static int MotionPath_GetCurveCount(HandleRef self) => Native.Count(self, "Curve");
		public static int MotionPath_GetIndexOfCurve(HandleRef self, HandleRef curve) => Native.IndexOf(self, "Curve", curve);
		public static IntPtr MotionPath_GetCurve(HandleRef self, int index) => Native.Item(self, "Curve", index);
		public static IntPtr MotionPath_FindCurve(HandleRef self, int channel) { return Native.GetRef(self, "FindCurve"); }
		public static void MotionPath_AddCurve(HandleRef self, HandleRef fCurve) => Native.Add(self, "Curve", fCurve, true);
		public static void MotionPath_InsertCurve(HandleRef self, int index, HandleRef fCurve) => Native.Insert(self, "Curve", index, fCurve, true);
		public static bool MotionPath_RemoveCurve(HandleRef self, HandleRef fCurve) => Native.Remove(self, "Curve", fCurve, true);
		public static void MotionPath_RemoveCurveAt(HandleRef self, int index) => Native.RemoveAt(self, "Curve", index);
		public static void MotionPath_ClearCurves(HandleRef self) => Native.Clear(self, "Curve");
		public static bool MotionPath_IsOwnerOf(HandleRef self, HandleRef curve) => Native.IsOwnerOf(self, curve);
		public static bool MotionPath_ReduceCurves(HandleRef self) { return Native.Get(self, "ReduceCurves", default(bool)); }
		public static float MotionPath_GetMinTime(HandleRef self) => Native.Get(self, "MinTime", default(float));
		public static float MotionPath_GetMaxTime(HandleRef self) => Native.Get(self, "MaxTime", default(float));
	}
}
