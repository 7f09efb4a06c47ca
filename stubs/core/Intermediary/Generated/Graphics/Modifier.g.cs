// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Modifier, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Modifier(HandleRef self) => Native.Delete(self);
		public static IntPtr Modifier_GetOwner(HandleRef self) => Native.Owner(self);
		public static IntPtr new_Modifier__SWIG_0(string name) => Native.New("Modifier", "Name", name);
		public static IntPtr new_Modifier__SWIG_1() => Native.New("Modifier");
		public static IntPtr Modifier_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static void Modifier_SetName(HandleRef self, string name) => Native.Set(self, "Name", name);
		public static bool Modifier_InternalHasOwner(HandleRef self) => Native.HasOwner(self);
		public static bool Modifier_IsEnabled(HandleRef self) => Native.Get(self, "Enabled", true);
		public static void Modifier_SetEnabled(HandleRef self, bool enable) => Native.Set(self, "Enabled", enable);
		public static void Modifier_Enable(HandleRef self) => Native.Set(self, "Enabled", true);
		public static void Modifier_Disable(HandleRef self) => Native.Set(self, "Enabled", false);
		public static float Modifier_GetTime(HandleRef self) => Native.Get(self, "Time", default(float));
		public static void Modifier_SetTime(HandleRef self, float time) => Native.Set(self, "Time", time);
	}
}
