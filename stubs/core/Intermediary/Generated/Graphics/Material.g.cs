// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Material, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Material(HandleRef self) => Native.Delete(self);
		public static IntPtr Material_GetOwner(HandleRef self) => Native.Owner(self);
		public static IntPtr new_Material__SWIG_0(string name) => Native.New("Material", "Name", name);
		public static IntPtr new_Material__SWIG_1() => Native.New("Material");
		public static IntPtr Material_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr Material_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static void Material_SetName(HandleRef self, string name) => Native.Set(self, "Name", name);
		public static bool Material_InternalHasOwner(HandleRef self) => Native.HasOwner(self);
		public static global::Engine.Imaging.Color3 Material_GetEmissiveColor(HandleRef self) => Native.Get(self, "EmissiveColor", default(global::Engine.Imaging.Color3));
		public static void Material_SetEmissiveColor(HandleRef self, ref global::Engine.Imaging.Color3 color) => Native.Set(self, "EmissiveColor", color);
		public static global::Engine.Imaging.Color3 Material_GetAmbientColor(HandleRef self) => Native.Get(self, "AmbientColor", Defaults.White3);
		public static void Material_SetAmbientColor(HandleRef self, ref global::Engine.Imaging.Color3 color) => Native.Set(self, "AmbientColor", color);
		public static global::Engine.Imaging.Color3 Material_GetDiffuseColor(HandleRef self) => Native.Get(self, "DiffuseColor", Defaults.White3);
		public static void Material_SetDiffuseColor(HandleRef self, ref global::Engine.Imaging.Color3 color) => Native.Set(self, "DiffuseColor", color);
		public static global::Engine.Imaging.Color3 Material_GetSpecularColor(HandleRef self) => Native.Get(self, "SpecularColor", default(global::Engine.Imaging.Color3));
		public static void Material_SetSpecularColor(HandleRef self, ref global::Engine.Imaging.Color3 color) => Native.Set(self, "SpecularColor", color);
		public static float Material_GetShininess(HandleRef self) => Native.Get(self, "Shininess", 1f);
		public static void Material_SetShininess(HandleRef self, float shininess) => Native.Set(self, "Shininess", shininess);
		public static float Material_GetOpacity(HandleRef self) => Native.Get(self, "Opacity", 1f);
		public static void Material_SetOpacity(HandleRef self, float opacity) => Native.Set(self, "Opacity", opacity);
		public static float Material_GetReflectivity(HandleRef self) => Native.Get(self, "Reflectivity", default(float));
		public static void Material_SetReflectivity(HandleRef self, float reflectivity) => Native.Set(self, "Reflectivity", reflectivity);
		public static float Material_GetRefractiveIndex(HandleRef self) => Native.Get(self, "RefractiveIndex", 1f);
		public static void Material_SetRefractiveIndex(HandleRef self, float index) => Native.Set(self, "RefractiveIndex", index);
		public static float Material_GetFresnelBias__SWIG_0(HandleRef self) => Native.Get(self, "FresnelBias", default(float));
		public static float Material_GetFresnelBias__SWIG_1(HandleRef self, float incidentRefractiveIndex) => Native.Get(self, "FresnelBias", default(float));
		public static float Material_GetFresnelPower(HandleRef self) => Native.Get(self, "FresnelPower", 2f);
		public static void Material_SetFresnelPower(HandleRef self, float power) => Native.Set(self, "FresnelPower", power);
		public static float Material_GetBumpHeight(HandleRef self) => Native.Get(self, "BumpHeight", 0.075f);
		public static void Material_SetBumpHeight(HandleRef self, float height) => Native.Set(self, "BumpHeight", height);
		public static bool Material_IsDoubleSided(HandleRef self) => Native.Get(self, "DoubleSided", true);
		public static void Material_SetDoubleSided(HandleRef self, bool doubleSided) => Native.Set(self, "DoubleSided", doubleSided);
		public static bool Material_GetLockAmbientToDiffuse(HandleRef self) => Native.Get(self, "LockAmbientToDiffuse", true);
		public static void Material_SetLockAmbientToDiffuse(HandleRef self, bool lockAmbientToDiffuse) => Native.Set(self, "LockAmbientToDiffuse", lockAmbientToDiffuse);
		public static int Material_GetVertexColor(HandleRef self) => Native.Get(self, "VertexColor", default(int));
		public static void Material_SetVertexColor(HandleRef self, int vertexColor) => Native.Set(self, "VertexColor", vertexColor);
		public static int Material_GetBlendMode(HandleRef self) => Native.Get(self, "BlendMode", default(int));
		public static void Material_SetBlendMode(HandleRef self, int blendMode) => Native.Set(self, "BlendMode", blendMode);
		public static float Material_GetAlphaThreshold(HandleRef self) => Native.Get(self, "AlphaThreshold", default(float));
		public static void Material_SetAlphaThreshold(HandleRef self, float alphaThreshold) => Native.Set(self, "AlphaThreshold", alphaThreshold);
		public static bool Material_GetAlphaToCoverage(HandleRef self) => Native.Get(self, "AlphaToCoverage", default(bool));
		public static void Material_SetAlphaToCoverage(HandleRef self, bool alphaToCoverage) => Native.Set(self, "AlphaToCoverage", alphaToCoverage);
		public static IntPtr Material_GetEmissiveMap(HandleRef self) => Native.GetRef(self, "EmissiveMap");
		public static void Material_SetEmissiveMap__SWIG_0(HandleRef self, HandleRef map) => Native.SetRef(self, "EmissiveMap", map, true);
		public static void Material_SetEmissiveMap__SWIG_1(HandleRef self, string name) => Native.SetNew(self, "EmissiveMap", "Map", name);
		public static int Material_GetColorMapCount(HandleRef self) => Native.Count(self, "ColorMap");
		public static int Material_GetIndexOfColorMap(HandleRef self, HandleRef map) => Native.IndexOf(self, "ColorMap", map);
		public static IntPtr Material_GetColorMap__SWIG_0(HandleRef self) => Native.GetRef(self, "ColorMap");
		public static IntPtr Material_GetColorMap__SWIG_1(HandleRef self, int index) => Native.Item(self, "ColorMap", index);
		public static IntPtr Material_FindColorMap(HandleRef self, string name) => Native.FindItem(self, "ColorMap", name);
		public static void Material_SetColorMap__SWIG_0(HandleRef self, HandleRef map) => Native.SetRef(self, "ColorMap", map, true);
		public static void Material_SetColorMap__SWIG_1(HandleRef self, string name) => Native.SetNew(self, "ColorMap", "Map", name);
		public static void Material_SetColorMap__SWIG_2(HandleRef self, int index, HandleRef map) => Native.SetRef(self, Native.Key("ColorMap", index), map, true);
		public static void Material_SetColorMap__SWIG_3(HandleRef self, int index, string name) => Native.SetItem(self, "ColorMap", index, name);
		public static void Material_AddColorMap__SWIG_0(HandleRef self, HandleRef map) => Native.Add(self, "ColorMap", map, true);
		public static void Material_AddColorMap__SWIG_1(HandleRef self, string name) => Native.AddNew(self, "ColorMap", "Map", name);
		public static void Material_InsertColorMap__SWIG_0(HandleRef self, int index, HandleRef map) => Native.Insert(self, "ColorMap", index, map, true);
		public static void Material_InsertColorMap__SWIG_1(HandleRef self, int index, string name) => Native.InsertNew(self, "ColorMap", index, "Map", name);
		public static bool Material_RemoveColorMap(HandleRef self, HandleRef map) => Native.Remove(self, "ColorMap", map, true);
		public static void Material_RemoveColorMapAt(HandleRef self, int index) => Native.RemoveAt(self, "ColorMap", index);
		public static void Material_ClearColorMaps(HandleRef self) => Native.Clear(self, "ColorMap");
		public static IntPtr Material_GetSpecularMap(HandleRef self) => Native.GetRef(self, "SpecularMap");
		public static void Material_SetSpecularMap__SWIG_0(HandleRef self, HandleRef map) => Native.SetRef(self, "SpecularMap", map, true);
		public static void Material_SetSpecularMap__SWIG_1(HandleRef self, string name) => Native.SetNew(self, "SpecularMap", "Map", name);
		public static IntPtr Material_GetReflectionMap(HandleRef self) => Native.GetRef(self, "ReflectionMap");
		public static void Material_SetReflectionMap__SWIG_0(HandleRef self, HandleRef map) => Native.SetRef(self, "ReflectionMap", map, true);
		public static void Material_SetReflectionMap__SWIG_1(HandleRef self, string name) => Native.SetNew(self, "ReflectionMap", "Map", name);
		public static IntPtr Material_GetNormalMap(HandleRef self) => Native.GetRef(self, "NormalMap");
		public static void Material_SetNormalMap__SWIG_0(HandleRef self, HandleRef map) => Native.SetRef(self, "NormalMap", map, true);
		public static void Material_SetNormalMap__SWIG_1(HandleRef self, string name) => Native.SetNew(self, "NormalMap", "Map", name);
		public static bool Material_IsOwnerOf__SWIG_0(HandleRef self, HandleRef map) => Native.IsOwnerOf(self, map);
		public static IntPtr Material_GetShader(HandleRef self) => Native.GetRef(self, "Shader");
		public static void Material_SetShader__SWIG_0(HandleRef self, HandleRef shader) => Native.SetRef(self, "Shader", shader, true);
		public static void Material_SetShader__SWIG_1(HandleRef self, string name) => Native.SetNew(self, "Shader", "Shader", name);
		public static bool Material_IsOwnerOf__SWIG_1(HandleRef self, HandleRef shader) => Native.IsOwnerOf(self, shader);
		public static int Material_GetDefaultOpaqueLayerMask() => Native.Get(Native.Static("Material"), "DefaultOpaqueLayerMask", 1);
		public static void Material_SetDefaultOpaqueLayerMask(int layer) => Native.Set(Native.Static("Material"), "DefaultOpaqueLayerMask", layer);
		public static int Material_GetDefaultTransparentLayerMask() => Native.Get(Native.Static("Material"), "DefaultTransparentLayerMask", 1);
		public static void Material_SetDefaultTransparentLayerMask(int layer) => Native.Set(Native.Static("Material"), "DefaultTransparentLayerMask", layer);
		public static int Material_GetDefaultFXLayerMask() => Native.Get(Native.Static("Material"), "DefaultFXLayerMask", 128);
		public static void Material_SetDefaultFXLayerMask(int layer) => Native.Set(Native.Static("Material"), "DefaultFXLayerMask", layer);
	}
}
