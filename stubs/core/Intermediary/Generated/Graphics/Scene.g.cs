// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Scene, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr Scene_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_Scene(HandleRef self) => Native.Delete(self);
		public static IntPtr new_Scene__SWIG_0(string name) => Native.New("Scene", "Name", name);
		public static IntPtr new_Scene__SWIG_1() => Native.New("Scene");
		public static IntPtr Scene_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr Scene_GetActiveCamera(HandleRef self) => Native.GetRef(self, "ActiveCamera");
		public static void Scene_SetActiveCamera(HandleRef self, HandleRef camera) => Native.SetRef(self, "ActiveCamera", camera, false);
		public static global::Engine.Imaging.Color3 Scene_GetBackgroundColor(HandleRef self) => Native.Get(self, "BackgroundColor", default(global::Engine.Imaging.Color3));
		public static void Scene_SetBackgroundColor(HandleRef self, ref global::Engine.Imaging.Color3 color) => Native.Set(self, "BackgroundColor", color);
		public static float Scene_GetBackgroundOpacity(HandleRef self) => Native.Get(self, "BackgroundOpacity", default(float));
		public static void Scene_SetBackgroundOpacity(HandleRef self, float opacity) => Native.Set(self, "BackgroundOpacity", opacity);
		public static global::Engine.Imaging.Color3 Scene_GetAmbientColor(HandleRef self) => Native.Get(self, "AmbientColor", Defaults.White3);
		public static float Scene_GetAmbientIntensity(HandleRef self) => Native.Get(self, "AmbientIntensity", 1f);
		public static global::Engine.Imaging.Color3 Scene_GetCompleteAmbientColor(HandleRef self) => Native.Get(self, "CompleteAmbientColor", default(global::Engine.Imaging.Color3));
		public static void Scene_SetAmbientColor(HandleRef self, ref global::Engine.Imaging.Color3 color) => Native.Set(self, "AmbientColor", color);
		public static void Scene_SetAmbientIntensity(HandleRef self, float intensity) => Native.Set(self, "AmbientIntensity", intensity);
		public static IntPtr Scene_GetIlluminationMap(HandleRef self) => Native.GetRef(self, "IlluminationMap");
		public static void Scene_SetIlluminationMap__SWIG_0(HandleRef self, HandleRef map) => Native.SetRef(self, "IlluminationMap", map, true);
		public static void Scene_SetIlluminationMap__SWIG_1(HandleRef self, string name) => Native.SetNew(self, "IlluminationMap", "Map", name);
		public static IntPtr Scene_GetEnvironmentMap(HandleRef self) => Native.GetRef(self, "EnvironmentMap");
		public static void Scene_SetEnvironmentMap__SWIG_0(HandleRef self, HandleRef map) => Native.SetRef(self, "EnvironmentMap", map, true);
		public static void Scene_SetEnvironmentMap__SWIG_1(HandleRef self, string name) => Native.SetNew(self, "EnvironmentMap", "Map", name);
		public static bool Scene_IsOwnerOf__SWIG_0(HandleRef self, HandleRef map) => Native.IsOwnerOf(self, map);
		public static IntPtr Scene_GenerateIrradianceTextureImage__SWIG_0(HandleRef self, int faceSize, float ambience, float diffusion, float specularity, float specularExponent) { return Native.Produce("TextureImage", default(HandleRef), "FaceSize", faceSize, "Ambience", ambience, "Diffusion", diffusion, "Specularity", specularity, "SpecularExponent", specularExponent); }
		public static IntPtr Scene_GenerateIrradianceTextureImage__SWIG_1(HandleRef self, int faceSize, float ambience, float diffusion, float specularity) { return Native.Produce("TextureImage", default(HandleRef), "FaceSize", faceSize, "Ambience", ambience, "Diffusion", diffusion, "Specularity", specularity); }
		public static IntPtr Scene_GenerateIrradianceTextureImage__SWIG_2(HandleRef self, int faceSize, float ambience, float diffusion) { return Native.Produce("TextureImage", default(HandleRef), "FaceSize", faceSize, "Ambience", ambience, "Diffusion", diffusion); }
		public static IntPtr Scene_GenerateIrradianceTextureImage__SWIG_3(HandleRef self, int faceSize, float ambience) { return Native.Produce("TextureImage", default(HandleRef), "FaceSize", faceSize, "Ambience", ambience); }
		public static IntPtr Scene_GenerateIrradianceTextureImage__SWIG_4(HandleRef self, int faceSize) { return Native.Produce("TextureImage", default(HandleRef), "FaceSize", faceSize); }
		public static IntPtr Scene_GenerateIrradianceTextureImage__SWIG_5(HandleRef self) { return Native.Produce("TextureImage", default(HandleRef)); }
		public static IntPtr Scene_GenerateIrradianceMap__SWIG_0(HandleRef self, string name, int accessMode, int pixelFormat, int faceSize, float ambience, float diffusion, float specularity, float specularExponent) { return Native.Produce("Map", default(HandleRef), "Name", name, "AccessMode", accessMode, "PixelFormat", pixelFormat, "FaceSize", faceSize, "Ambience", ambience, "Diffusion", diffusion, "Specularity", specularity, "SpecularExponent", specularExponent); }
		public static IntPtr Scene_GenerateIrradianceMap__SWIG_1(HandleRef self, string name, int accessMode, int pixelFormat, int faceSize, float ambience, float diffusion, float specularity) { return Native.Produce("Map", default(HandleRef), "Name", name, "AccessMode", accessMode, "PixelFormat", pixelFormat, "FaceSize", faceSize, "Ambience", ambience, "Diffusion", diffusion, "Specularity", specularity); }
		public static IntPtr Scene_GenerateIrradianceMap__SWIG_2(HandleRef self, string name, int accessMode, int pixelFormat, int faceSize, float ambience, float diffusion) { return Native.Produce("Map", default(HandleRef), "Name", name, "AccessMode", accessMode, "PixelFormat", pixelFormat, "FaceSize", faceSize, "Ambience", ambience, "Diffusion", diffusion); }
		public static IntPtr Scene_GenerateIrradianceMap__SWIG_3(HandleRef self, string name, int accessMode, int pixelFormat, int faceSize, float ambience) { return Native.Produce("Map", default(HandleRef), "Name", name, "AccessMode", accessMode, "PixelFormat", pixelFormat, "FaceSize", faceSize, "Ambience", ambience); }
		public static IntPtr Scene_GenerateIrradianceMap__SWIG_4(HandleRef self, string name, int accessMode, int pixelFormat, int faceSize) { return Native.Produce("Map", default(HandleRef), "Name", name, "AccessMode", accessMode, "PixelFormat", pixelFormat, "FaceSize", faceSize); }
		public static IntPtr Scene_GenerateIrradianceMap__SWIG_5(HandleRef self, string name, int accessMode, int pixelFormat) { return Native.Produce("Map", default(HandleRef), "Name", name, "AccessMode", accessMode, "PixelFormat", pixelFormat); }
		public static IntPtr Scene_GenerateIrradianceMap__SWIG_6(HandleRef self, string name, int accessMode) { return Native.Produce("Map", default(HandleRef), "Name", name, "AccessMode", accessMode); }
		public static global::Engine.Graphics.Fog Scene_GetFog(HandleRef self) => Native.Get(self, "Fog", default(global::Engine.Graphics.Fog));
		public static void Scene_SetFog(HandleRef self, ref global::Engine.Graphics.Fog fog) => Native.Set(self, "Fog", fog);
		public static bool Scene_HasGlobalParameter(HandleRef self, string name) => Native.Get(self, "GlobalParameter", default(bool));
		public static int Scene_GetGlobalParameterType(HandleRef self, string name) => Native.Get(self, "GlobalParameterType", default(int));
		public static bool Scene_GetGlobalParameterBoolean(HandleRef self, string name) => Native.Get(self, Native.Key("GlobalParameterBoolean", name), default(bool));
		public static void Scene_SetGlobalParameterBoolean(HandleRef self, string name, bool arg2) => Native.Set(self, Native.Key("GlobalParameterBoolean", name), arg2);
		public static int Scene_GetGlobalParameterInt32(HandleRef self, string name) => Native.Get(self, Native.Key("GlobalParameterInt32", name), default(int));
		public static void Scene_SetGlobalParameterInt32(HandleRef self, string name, int arg2) => Native.Set(self, Native.Key("GlobalParameterInt32", name), arg2);
		public static float Scene_GetGlobalParameterSingle(HandleRef self, string name) => Native.Get(self, Native.Key("GlobalParameterSingle", name), default(float));
		public static void Scene_SetGlobalParameterSingle(HandleRef self, string name, float arg2) => Native.Set(self, Native.Key("GlobalParameterSingle", name), arg2);
		public static global::Engine.Math.Vector4 Scene_GetGlobalParameterVector4(HandleRef self, string name) => Native.Get(self, Native.Key("GlobalParameterVector4", name), default(global::Engine.Math.Vector4));
		public static void Scene_SetGlobalParameterVector4(HandleRef self, string name, ref global::Engine.Math.Vector4 vector) => Native.Set(self, Native.Key("GlobalParameterVector4", name), vector);
		public static void Scene_SetGlobalParameterVector3(HandleRef self, string name, ref global::Engine.Math.Vector3 vector) => Native.Set(self, Native.Key("GlobalParameterVector3", name), vector);
		public static void Scene_SetGlobalParameterVector2(HandleRef self, string name, ref global::Engine.Math.Vector2 vector) => Native.Set(self, Native.Key("GlobalParameterVector2", name), vector);
		public static void Scene_SetGlobalParameterColor4(HandleRef self, string name, ref global::Engine.Imaging.Color4 color) => Native.Set(self, Native.Key("GlobalParameterColor4", name), color);
		public static void Scene_SetGlobalParameterColor3(HandleRef self, string name, ref global::Engine.Imaging.Color3 color) => Native.Set(self, Native.Key("GlobalParameterColor3", name), color);
		public static global::Engine.Math.Matrix4 Scene_GetGlobalParameterMatrix4(HandleRef self, string name) => Native.Get(self, Native.Key("GlobalParameterMatrix4", name), Defaults.Identity4);
		public static void Scene_SetGlobalParameterMatrix4(HandleRef self, string name, ref global::Engine.Math.Matrix4 matrix) => Native.Set(self, Native.Key("GlobalParameterMatrix4", name), matrix);
		public static void Scene_SetGlobalParameterMatrix3(HandleRef self, string name, ref global::Engine.Math.Matrix3 matrix) => Native.Set(self, Native.Key("GlobalParameterMatrix3", name), matrix);
		public static void Scene_SetGlobalParameterAffineTransform(HandleRef self, string name, ref global::Engine.Math.AffineTransform transformation) => Native.Set(self, Native.Key("GlobalParameterAffineTransform", name), transformation);
		public static IntPtr Scene_GetGlobalParameterMap(HandleRef self, string name) => Native.GetRef(self, Native.Key("GlobalParameterMap", name));
		public static void Scene_SetGlobalParameterMap___SWIG_0(HandleRef self, string name, HandleRef map) => Native.SetRef(self, Native.Key("GlobalParameterMap", name), map, true);
		public static void Scene_SetGlobalParameterMap___SWIG_1(HandleRef self, string name, HandleRef map, bool takeOwnership) => Native.SetRef(self, Native.Key("GlobalParameterMap", name), map, true);
		public static void Scene_SetGlobalParameterMap(HandleRef self, string name, string path) => Native.SetNew(self, Native.Key("GlobalParameterMap", name), "Map", path);
		public static bool Scene_ClearGlobalParameter(HandleRef self, string name) => Native.Unset(self, Native.Key("GlobalParameter", name));
		public static void Scene_ClearGlobalParameters(HandleRef self) => Native.Clear(self, "GlobalParameter");
		public static IntPtr Scene_GetDefaultShader(HandleRef self) => Native.GetRef(self, "DefaultShader");
		public static void Scene_SetDefaultShader__SWIG_0(HandleRef self, HandleRef shader) => Native.SetRef(self, "DefaultShader", shader, true);
		public static void Scene_SetDefaultShader__SWIG_1(HandleRef self, string name) => Native.SetNew(self, "DefaultShader", "Shader", name);
		public static bool Scene_IsOwnerOf__SWIG_1(HandleRef self, HandleRef shader) => Native.IsOwnerOf(self, shader);
		public static int Scene_GetPreProcessShaderCount(HandleRef self) => Native.Count(self, "PreProcessShader");
		public static int Scene_GetIndexOfPreProcessShader(HandleRef self, HandleRef shader) => Native.IndexOf(self, "PreProcessShader", shader);
		public static IntPtr Scene_GetPreProcessShader(HandleRef self, int index) => Native.Item(self, "PreProcessShader", index);
		public static IntPtr Scene_FindPreProcessShader(HandleRef self, string name) => Native.FindItem(self, "PreProcessShader", name);
		public static void Scene_AddPreProcessShader__SWIG_0(HandleRef self, HandleRef shader) => Native.Add(self, "PreProcessShader", shader, true);
		public static void Scene_AddPreProcessShader__SWIG_1(HandleRef self, string name) => Native.AddNew(self, "PreProcessShader", "Shader", name);
		public static void Scene_InsertPreProcessShader__SWIG_0(HandleRef self, int index, HandleRef shader) => Native.Insert(self, "PreProcessShader", index, shader, true);
		public static void Scene_InsertPreProcessShader__SWIG_1(HandleRef self, int index, string name) => Native.InsertNew(self, "PreProcessShader", index, "Shader", name);
		public static bool Scene_RemovePreProcessShader(HandleRef self, HandleRef shader) => Native.Remove(self, "PreProcessShader", shader, true);
		public static void Scene_RemovePreProcessShaderAt(HandleRef self, int index) => Native.RemoveAt(self, "PreProcessShader", index);
		public static void Scene_ClearPreProcessShaders(HandleRef self) => Native.Clear(self, "PreProcessShader");
		public static int Scene_GetPostProcessShaderCount(HandleRef self) => Native.Count(self, "PostProcessShader");
		public static int Scene_GetIndexOfPostProcessShader(HandleRef self, HandleRef shader) => Native.IndexOf(self, "PostProcessShader", shader);
		public static IntPtr Scene_GetPostProcessShader(HandleRef self, int index) => Native.Item(self, "PostProcessShader", index);
		public static IntPtr Scene_FindPostProcessShader(HandleRef self, string name) => Native.FindItem(self, "PostProcessShader", name);
		public static void Scene_AddPostProcessShader__SWIG_0(HandleRef self, HandleRef shader) => Native.Add(self, "PostProcessShader", shader, true);
		public static void Scene_AddPostProcessShader__SWIG_1(HandleRef self, string name) => Native.AddNew(self, "PostProcessShader", "Shader", name);
		public static void Scene_InsertPostProcessShader__SWIG_0(HandleRef self, int index, HandleRef shader) => Native.Insert(self, "PostProcessShader", index, shader, true);
		public static void Scene_InsertPostProcessShader__SWIG_1(HandleRef self, int index, string name) => Native.InsertNew(self, "PostProcessShader", index, "Shader", name);
		public static bool Scene_RemovePostProcessShader(HandleRef self, HandleRef shader) => Native.Remove(self, "PostProcessShader", shader, true);
		public static void Scene_RemovePostProcessShaderAt(HandleRef self, int index) => Native.RemoveAt(self, "PostProcessShader", index);
		public static void Scene_ClearPostProcessShaders(HandleRef self) => Native.Clear(self, "PostProcessShader");
		public static void Scene_ClearBackground__SWIG_0(HandleRef self) { }
		public static void Scene_ClearBackground__SWIG_1(HandleRef self, int colorMask, bool depthMask, bool stencilMask) { }
		public static void Scene_ClearBackground__SWIG_2(HandleRef self, int colorMask, bool depthMask) { }
		public static void Scene_ClearBackground__SWIG_3(HandleRef self, int colorMask) { }
		public static void Scene_ClearBackground__SWIG_4(HandleRef self, HandleRef renderer) { }
		public static void Scene_ClearBackground__SWIG_5(HandleRef self, HandleRef renderer, int colorMask, bool depthMask, bool stencilMask) { }
		public static void Scene_ClearBackground__SWIG_6(HandleRef self, HandleRef renderer, int colorMask, bool depthMask) { }
		public static void Scene_ClearBackground__SWIG_7(HandleRef self, HandleRef renderer, int colorMask) { }
		public static global::Engine.Graphics.Scene.InternalRenderLayerDelegate Scene_GetRenderLayerCallback(HandleRef self) => Native.Get(self, "RenderLayerCallback", default(global::Engine.Graphics.Scene.InternalRenderLayerDelegate));
		public static void Scene_SetRenderLayerCallback(HandleRef self, global::Engine.Graphics.Scene.InternalRenderLayerDelegate layerCallback) => Native.Set(self, "RenderLayerCallback", layerCallback);
	}
}
