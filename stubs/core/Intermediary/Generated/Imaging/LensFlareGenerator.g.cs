// Stand-in for the native core library (core.dll): the Engine.Imaging functions of LensFlareGenerator, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Imaging
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_LensFlareGenerator(HandleRef self) => Native.Delete(self);
		public static IntPtr new_LensFlareGenerator__SWIG_0() => Native.New("LensFlareGenerator");
		public static IntPtr new_LensFlareGenerator__SWIG_1(ref global::Engine.Imaging.Color3 color) => Native.New("LensFlareGenerator", "Color", color);
		public static IntPtr new_LensFlareGenerator__SWIG_2(ref global::Engine.Imaging.Color3 color, float brightness) => Native.New("LensFlareGenerator", "Color", color, "Brightness", brightness);
		public static IntPtr new_LensFlareGenerator__SWIG_3(ref global::Engine.Imaging.Color3 color, float brightness, float size) => Native.New("LensFlareGenerator", "Color", color, "Brightness", brightness, "Size", size);
		public static IntPtr new_LensFlareGenerator__SWIG_4(ref global::Engine.Imaging.Color3 color, float brightness, float size, float distortionFactor) => Native.New("LensFlareGenerator", "Color", color, "Brightness", brightness, "Size", size, "DistortionFactor", distortionFactor);
		public static IntPtr LensFlareGenerator_Clone(HandleRef self) => Native.Clone(self);
		public static global::Engine.Imaging.Color3 LensFlareGenerator_GetColor(HandleRef self) => Native.Get(self, "Color", Defaults.White3);
		public static void LensFlareGenerator_SetColor(HandleRef self, ref global::Engine.Imaging.Color3 color) => Native.Set(self, "Color", color);
		public static float LensFlareGenerator_GetBrightness(HandleRef self) => Native.Get(self, "Brightness", default(float));
		public static void LensFlareGenerator_SetBrightness(HandleRef self, float brightness) => Native.Set(self, "Brightness", brightness);
		public static float LensFlareGenerator_GetSize(HandleRef self) => Native.Get(self, "Size", default(float));
		public static void LensFlareGenerator_SetSize(HandleRef self, float size) => Native.Set(self, "Size", size);
		public static float LensFlareGenerator_GetDistortionFactor(HandleRef self) => Native.Get(self, "DistortionFactor", default(float));
		public static void LensFlareGenerator_SetDistortionFactor(HandleRef self, float factor) => Native.Set(self, "DistortionFactor", factor);
		public static int LensFlareGenerator_GetOffsetX(HandleRef self) => Native.Get(self, "OffsetX", default(int));
		public static int LensFlareGenerator_GetOffsetY(HandleRef self) => Native.Get(self, "OffsetY", default(int));
		public static void LensFlareGenerator_SetOffsetX(HandleRef self, int offsetX) => Native.Set(self, "OffsetX", offsetX);
		public static void LensFlareGenerator_SetOffsetY(HandleRef self, int offsetY) => Native.Set(self, "OffsetY", offsetY);
		public static void LensFlareGenerator_SetOffset(HandleRef self, int offsetX, int offsetY) => Native.SetMany(self, "OffsetX", offsetX, "OffsetY", offsetY);
		public static void LensFlareGenerator_RenderGlow__SWIG_0(HandleRef self, HandleRef image) { }
		public static void LensFlareGenerator_RenderGlow__SWIG_1(HandleRef self, HandleRef image, ref global::Engine.Imaging.Color3 outerColor) { }
		public static void LensFlareGenerator_RenderGlow__SWIG_2(HandleRef self, HandleRef image, ref global::Engine.Imaging.Color3 outerColor, float diameter) { }
		public static void LensFlareGenerator_RenderGlow__SWIG_3(HandleRef self, HandleRef image, ref global::Engine.Imaging.Color3 outerColor, float diameter, float exponent) { }
		public static void LensFlareGenerator_RenderDot__SWIG_0(HandleRef self, HandleRef image) { }
		public static void LensFlareGenerator_RenderDot__SWIG_1(HandleRef self, HandleRef image, float diameter) { }
		public static void LensFlareGenerator_RenderDot__SWIG_2(HandleRef self, HandleRef image, float diameter, float exponent) { }
		public static void LensFlareGenerator_RenderDisc__SWIG_0(HandleRef self, HandleRef image) { }
		public static void LensFlareGenerator_RenderDisc__SWIG_1(HandleRef self, HandleRef image, float diameter) { }
		public static void LensFlareGenerator_RenderDisc__SWIG_2(HandleRef self, HandleRef image, float diameter, float rim) { }
		public static void LensFlareGenerator_RenderRing__SWIG_0(HandleRef self, HandleRef image) { }
		public static void LensFlareGenerator_RenderRing__SWIG_1(HandleRef self, HandleRef image, ref global::Engine.Imaging.Color3 ringColor) { }
		public static void LensFlareGenerator_RenderRing__SWIG_2(HandleRef self, HandleRef image, ref global::Engine.Imaging.Color3 ringColor, float diameter) { }
		public static void LensFlareGenerator_RenderRing__SWIG_3(HandleRef self, HandleRef image, ref global::Engine.Imaging.Color3 ringColor, float diameter, float thickness) { }
		public static void LensFlareGenerator_RenderStar__SWIG_0(HandleRef self, HandleRef image, int nPoints) { }
		public static void LensFlareGenerator_RenderStar__SWIG_1(HandleRef self, HandleRef image, int nPoints, float intensity) { }
		public static void LensFlareGenerator_RenderStar__SWIG_2(HandleRef self, HandleRef image, int nPoints, float intensity, float diameter) { }
		public static void LensFlareGenerator_RenderStar__SWIG_3(HandleRef self, HandleRef image, int nPoints, float intensity, float diameter, float rayThickness) { }
		public static void LensFlareGenerator_RenderStar__SWIG_4(HandleRef self, HandleRef image, int nPoints, float intensity, float diameter, float rayThickness, float rotationAngle) { }
		public static void LensFlareGenerator_RenderRandomStreaks__SWIG_0(HandleRef self, HandleRef image) { }
		public static void LensFlareGenerator_RenderRandomStreaks__SWIG_1(HandleRef self, HandleRef image, int density) { }
		public static void LensFlareGenerator_RenderRandomStreaks__SWIG_2(HandleRef self, HandleRef image, int density, float intensity) { }
		public static void LensFlareGenerator_RenderRandomStreaks__SWIG_3(HandleRef self, HandleRef image, int density, float intensity, float sharpness) { }
		public static void LensFlareGenerator_RenderRandomStreaks__SWIG_4(HandleRef self, HandleRef image, int density, float intensity, float sharpness, int randomSeed) { }
	}
}
