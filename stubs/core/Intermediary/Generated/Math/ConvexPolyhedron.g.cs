// Stand-in for the native core library (core.dll): the Engine.Math functions of ConvexPolyhedron, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Math
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr new_ConvexPolyhedron() => Native.New("ConvexPolyhedron");
		public static void delete_ConvexPolyhedron(HandleRef self) => Native.Delete(self);
		public static bool ConvexPolyhedron_IsEmpty_(HandleRef self) => Native.Get(self, "Empty", default(bool));
		public static void ConvexPolyhedron_Clear(HandleRef self) => Native.ClearAll(self);
		public static void ConvexPolyhedron_Assign(HandleRef self, HandleRef polyhedron) { }
		public static void ConvexPolyhedron_Transform__SWIG_0(HandleRef self, ref global::Engine.Math.Matrix3 matrix) { }
		public static void ConvexPolyhedron_Transform__SWIG_1(HandleRef self, ref global::Engine.Math.AffineTransform transformation) { }
		public static global::Engine.Math.AxisAlignedBox ConvexPolyhedron_ComputeAxisAlignedBoundingBox(HandleRef self) { return Native.Get(self, "ComputeAxisAlignedBoundingBox", default(global::Engine.Math.AxisAlignedBox)); }
		public static int ConvexPolyhedron_GetHalfSpaceCount(HandleRef self) => Native.Count(self, "HalfSpace");
		public static void ConvexPolyhedron_SetHalfSpaceCount(HandleRef self, int arg1) => Native.Resize(self, "HalfSpace", arg1);
		public static global::Engine.Math.HalfSpace ConvexPolyhedron_GetHalfSpace(HandleRef self, int index) => Native.ItemValue(self, "HalfSpace", index, default(global::Engine.Math.HalfSpace));
		public static void ConvexPolyhedron_SetHalfSpace(HandleRef self, int index, ref global::Engine.Math.HalfSpace arg2) => Native.SetItem(self, "HalfSpace", index, arg2);
	}
}
