// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Controller, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Controller(HandleRef self) => Native.Delete(self);
		public static IntPtr Controller_GetOwner(HandleRef self) => Native.Owner(self);
		public static IntPtr new_Controller__SWIG_0(string name) => Native.New("Controller", "Name", name);
		public static IntPtr new_Controller__SWIG_1() => Native.New("Controller");
		public static IntPtr Controller_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr Controller_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static void Controller_SetName(HandleRef self, string name) => Native.Set(self, "Name", name);
		public static bool Controller_InternalHasOwner(HandleRef self) => Native.HasOwner(self);
		public static float Controller_GetTime(HandleRef self) => Native.Get(self, "Time", default(float));
		public static void Controller_SetTime(HandleRef self, float time) => Native.Set(self, "Time", time);
	}
}
