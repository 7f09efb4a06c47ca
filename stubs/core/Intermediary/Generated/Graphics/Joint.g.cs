// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Joint, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr Joint_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_Joint(HandleRef self) => Native.Delete(self);
		public static IntPtr Joint_GetOwner(HandleRef self) => Native.Owner(self);
		public static IntPtr new_Joint__SWIG_0(string name) => Native.New("Joint", "Name", name);
		public static IntPtr new_Joint__SWIG_1() => Native.New("Joint");
		public static IntPtr new_Joint__SWIG_2(string name, int direction) => Native.New("Joint", "Name", name, "Direction", direction);
		public static IntPtr Joint_Clone(HandleRef self) => Native.Clone(self);
		public static int Joint_GetDirection(HandleRef self) => Native.Get(self, "Direction", default(int));
		public static void Joint_SetDirection(HandleRef self, int direction) => Native.Set(self, "Direction", direction);
		public static global::Engine.Math.AffineTransform Joint_GetInverseBindTransformation(HandleRef self) => Native.Get(self, "InverseBindTransformation", Defaults.Identity);
		public static void Joint_SetInverseBindTransformation(HandleRef self, ref global::Engine.Math.AffineTransform matrix) => Native.Set(self, "InverseBindTransformation", matrix);
	}
}
