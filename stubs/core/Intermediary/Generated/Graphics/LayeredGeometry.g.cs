// Stand-in for the native core library (core.dll): the Engine.Graphics functions of LayeredGeometry, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr LayeredGeometry_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static IntPtr new_LayeredGeometry__SWIG_0(string name) => Native.New("LayeredGeometry", "Name", name);
		public static IntPtr new_LayeredGeometry__SWIG_1() => Native.New("LayeredGeometry");
		public static void delete_LayeredGeometry(HandleRef self) => Native.Delete(self);
		public static IntPtr LayeredGeometry_FromGeometry(HandleRef geometry) { return Native.Produce("LayeredGeometry", geometry); }
		public static IntPtr LayeredGeometry_Clone(HandleRef self) => Native.Clone(self);
		public static int LayeredGeometry_GetLayerCount(HandleRef self) => Native.Count(self, "Layer");
		public static int LayeredGeometry_GetIndexOfLayer(HandleRef self, HandleRef layer) => Native.IndexOf(self, "Layer", layer);
		public static IntPtr LayeredGeometry_GetLayer__SWIG_0(HandleRef self, int index) => Native.Item(self, "Layer", index);
		public static IntPtr LayeredGeometry_GetLayer__SWIG_1(HandleRef self, string name) => Native.FindItem(self, "Layer", name);
		public static void LayeredGeometry_AddLayer(HandleRef self, HandleRef geometryLayer) => Native.Add(self, "Layer", geometryLayer, true);
		public static void LayeredGeometry_InsertLayer(HandleRef self, int index, HandleRef geometryLayer) => Native.Insert(self, "Layer", index, geometryLayer, true);
		public static bool LayeredGeometry_RemoveLayer(HandleRef self, HandleRef geometryLayer) => Native.Remove(self, "Layer", geometryLayer, true);
		public static void LayeredGeometry_RemoveLayerAt(HandleRef self, int index) => Native.RemoveAt(self, "Layer", index);
		public static void LayeredGeometry_ClearLayers(HandleRef self) => Native.Clear(self, "Layer");
		public static global::Engine.Math.AffineTransform LayeredGeometry_GetTransformation(HandleRef self) => Native.Get(self, "Transformation", Defaults.Identity);
		public static void LayeredGeometry_SetTransformation(HandleRef self, ref global::Engine.Math.AffineTransform transformation) => Native.Set(self, "Transformation", transformation);
		public static global::Engine.Math.Matrix4 LayeredGeometry_GetProjectionMatrix(HandleRef self) => Native.Get(self, "ProjectionMatrix", Defaults.Identity4);
		public static int LayeredGeometry_GetWidth(HandleRef self) => Native.Get(self, "Width", default(int));
		public static void LayeredGeometry_SetWidth(HandleRef self, int width) => Native.Set(self, "Width", width);
		public static int LayeredGeometry_GetHeight(HandleRef self) => Native.Get(self, "Height", default(int));
		public static void LayeredGeometry_SetHeight(HandleRef self, int height) => Native.Set(self, "Height", height);
		public static void LayeredGeometry_SetSize(HandleRef self, int width, int height) => Native.SetMany(self, "Width", width, "Height", height);
		public static int LayeredGeometry_GetTextureWidth(HandleRef self) => Native.Get(self, "TextureWidth", default(int));
		public static void LayeredGeometry_SetTextureWidth(HandleRef self, int width) => Native.Set(self, "TextureWidth", width);
		public static int LayeredGeometry_GetTextureHeight(HandleRef self) => Native.Get(self, "TextureHeight", default(int));
		public static void LayeredGeometry_SetTextureHeight(HandleRef self, int height) => Native.Set(self, "TextureHeight", height);
		public static void LayeredGeometry_SetTextureSize(HandleRef self, int width, int height) => Native.SetMany(self, "TextureWidth", width, "TextureHeight", height);
		public static IntPtr LayeredGeometry_GetMaterial(HandleRef self) => Native.GetRef(self, "Material");
		public static global::Engine.Imaging.Color3 LayeredGeometry_GetColor(HandleRef self) => Native.Get(self, "Color", Defaults.White3);
		public static void LayeredGeometry_SetColor(HandleRef self, ref global::Engine.Imaging.Color3 color) => Native.Set(self, "Color", color);
		public static float LayeredGeometry_GetOpacity(HandleRef self) => Native.Get(self, "Opacity", 1f);
		public static void LayeredGeometry_SetOpacity(HandleRef self, float opacity) => Native.Set(self, "Opacity", opacity);
		public static IntPtr LayeredGeometry_GetColorMap(HandleRef self) => Native.GetRef(self, "ColorMap");
		public static void LayeredGeometry_SetColorMap__SWIG_0(HandleRef self, HandleRef map) => Native.SetRef(self, "ColorMap", map, true);
		public static void LayeredGeometry_SetColorMap__SWIG_1(HandleRef self, string name) => Native.SetNew(self, "ColorMap", "Map", name);
		public static int LayeredGeometry_GetBlendMode(HandleRef self) => Native.Get(self, "BlendMode", default(int));
		public static void LayeredGeometry_SetBlendMode(HandleRef self, int blendMode) => Native.Set(self, "BlendMode", blendMode);
		public static float LayeredGeometry_GetAlphaThreshold(HandleRef self) => Native.Get(self, "AlphaThreshold", default(float));
		public static void LayeredGeometry_SetAlphaThreshold(HandleRef self, float alphaThreshold) => Native.Set(self, "AlphaThreshold", alphaThreshold);
		public static bool LayeredGeometry_GetAlphaToCoverage(HandleRef self) => Native.Get(self, "AlphaToCoverage", default(bool));
		public static void LayeredGeometry_SetAlphaToCoverage(HandleRef self, bool alphaToCoverage) => Native.Set(self, "AlphaToCoverage", alphaToCoverage);
		public static IntPtr LayeredGeometry_GetShader(HandleRef self) => Native.GetRef(self, "Shader");
		public static void LayeredGeometry_SetShader__SWIG_0(HandleRef self, HandleRef shader) => Native.SetRef(self, "Shader", shader, true);
		public static void LayeredGeometry_SetShader__SWIG_1(HandleRef self, string name) => Native.SetNew(self, "Shader", "Shader", name);
	}
}
