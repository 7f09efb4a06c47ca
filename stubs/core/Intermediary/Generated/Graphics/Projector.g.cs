// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Projector, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr Projector_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_Projector(HandleRef self) => Native.Delete(self);
		public static IntPtr new_Projector__SWIG_0(string name) => Native.New("Projector", "Name", name);
		public static IntPtr new_Projector__SWIG_1() => Native.New("Projector");
		public static bool Projector_GetPositiveOnlyDepthRange() => Native.Get(Native.Static("Projector"), "PositiveOnlyDepthRange", default(bool));
		public static void Projector_SetPositiveOnlyDepthRange(bool positive) => Native.Set(Native.Static("Projector"), "PositiveOnlyDepthRange", positive);
		public static IntPtr Projector_Clone(HandleRef self) => Native.Clone(self);
		public static void Projector_SetProjectionMatrix(HandleRef self, ref global::Engine.Math.Matrix4 matrix) => Native.Set(self, "ProjectionMatrix", matrix);
	}
}
