// Stand-in for the native core library (core.dll): the Engine.Graphics functions of GeometryLayer, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_GeometryLayer(HandleRef self) => Native.Delete(self);
		public static IntPtr GeometryLayer_GetOwner(HandleRef self) => Native.Owner(self);
		public static IntPtr new_GeometryLayer__SWIG_0(string name) => Native.New("GeometryLayer", "Name", name);
		public static IntPtr new_GeometryLayer__SWIG_1() => Native.New("GeometryLayer");
		public static IntPtr new_GeometryLayer__SWIG_2(string name, int left, int top, int right, int bottom) => Native.New("GeometryLayer", "Name", name, "Left", left, "Top", top, "Right", right, "Bottom", bottom);
		public static IntPtr GeometryLayer_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr GeometryLayer_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static void GeometryLayer_SetName(HandleRef self, string name) => Native.Set(self, "Name", name);
		public static bool GeometryLayer_InternalHasOwner(HandleRef self) => Native.HasOwner(self);
		public static int GeometryLayer_GetLeft(HandleRef self) => Native.Get(self, "Left", default(int));
		public static int GeometryLayer_GetTop(HandleRef self) => Native.Get(self, "Top", default(int));
		public static int GeometryLayer_GetRight(HandleRef self) => Native.Get(self, "Right", default(int));
		public static int GeometryLayer_GetBottom(HandleRef self) => Native.Get(self, "Bottom", default(int));
		public static global::Engine.Math.AxisAlignedRectangle GeometryLayer_GetTextureBounds(HandleRef self) => Native.Get(self, "TextureBounds", default(global::Engine.Math.AxisAlignedRectangle));
		public static void GeometryLayer_SetTextureBounds__SWIG_0(HandleRef self, ref global::Engine.Math.AxisAlignedRectangle bounds) => Native.Set(self, "TextureBounds", bounds);
		public static void GeometryLayer_SetTextureBounds__SWIG_1(HandleRef self, ref global::Engine.Math.AxisAlignedRectangle bounds, bool rotated) => Native.Set(self, "TextureBounds", bounds);
		public static bool GeometryLayer_IsTextureRotated(HandleRef self) => Native.Get(self, "TextureRotated", default(bool));
		public static void GeometryLayer_SetTextureRotated(HandleRef self, bool rotated) => Native.Set(self, "TextureRotated", rotated);
		public static global::Engine.Imaging.Color3 GeometryLayer_GetColor(HandleRef self) => Native.Get(self, "Color", Defaults.White3);
		public static void GeometryLayer_SetColor(HandleRef self, ref global::Engine.Imaging.Color3 color) => Native.Set(self, "Color", color);
		public static float GeometryLayer_GetOpacity(HandleRef self) => Native.Get(self, "Opacity", 1f);
		public static void GeometryLayer_SetOpacity(HandleRef self, float opacity) => Native.Set(self, "Opacity", opacity);
		public static global::Engine.Math.AffineTransform GeometryLayer_GetTransformation(HandleRef self) => Native.Get(self, "Transformation", Defaults.Identity);
		public static void GeometryLayer_SetTransformation(HandleRef self, ref global::Engine.Math.AffineTransform transform) => Native.Set(self, "Transformation", transform);
		public static bool GeometryLayer_IsVisible(HandleRef self) => Native.Get(self, "Visible", true);
		public static void GeometryLayer_SetVisible(HandleRef self, bool visible) => Native.Set(self, "Visible", visible);
		public static void GeometryLayer_Show(HandleRef self) => Native.Set(self, "Visible", true);
		public static void GeometryLayer_Hide(HandleRef self) => Native.Set(self, "Visible", false);
	}
}
