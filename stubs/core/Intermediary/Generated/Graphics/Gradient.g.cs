// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Gradient, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Gradient(HandleRef self) => Native.Delete(self);
		public static IntPtr new_Gradient__SWIG_0(string name) => Native.New("Gradient", "Name", name);
		public static IntPtr new_Gradient__SWIG_1() => Native.New("Gradient");
		public static IntPtr Gradient_ToImage__SWIG_0(HandleRef self, int width, int height) { return Native.Produce("Image", default(HandleRef), "Width", width, "Height", height); }
		public static IntPtr Gradient_ToImage__SWIG_1(HandleRef self, int width) { return Native.Produce("Image", default(HandleRef), "Width", width); }
		public static IntPtr Gradient_ToImage__SWIG_2(HandleRef self) { return Native.Produce("Image", default(HandleRef)); }
		public static IntPtr Gradient_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr Gradient_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static void Gradient_SetName(HandleRef self, string name) => Native.Set(self, "Name", name);
		public static bool Gradient_InternalHasOwner(HandleRef self) => Native.HasOwner(self);
		public static IntPtr Gradient_GetColorCurve(HandleRef self) => Native.GetRef(self, "ColorCurve");
		public static void Gradient_SetColorCurve(HandleRef self, HandleRef fCurve) => Native.SetRef(self, "ColorCurve", fCurve, true);
		public static IntPtr Gradient_GetOpacityCurve(HandleRef self) => Native.GetRef(self, "OpacityCurve");
		public static void Gradient_SetOpacityCurve(HandleRef self, HandleRef fCurve) => Native.SetRef(self, "OpacityCurve", fCurve, true);
		public static bool Gradient_IsOwnerOf(HandleRef self, HandleRef curve) => Native.IsOwnerOf(self, curve);
		public static global::Engine.Imaging.Color4 Gradient_Interpolate(HandleRef self, float arg1) { return Native.Get(self, "Interpolate", Defaults.White4); }
	}
}
