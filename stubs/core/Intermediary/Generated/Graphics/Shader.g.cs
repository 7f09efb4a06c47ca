// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Shader, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Shader(HandleRef self) => Native.Delete(self);
		public static IntPtr new_Shader__SWIG_0(string name, string preprocessorDefinitions, string code) => Native.New("Shader", "Name", name, "PreprocessorDefinitions", preprocessorDefinitions, "Code", code);
		public static IntPtr new_Shader__SWIG_1(string name, string preprocessorDefinitions) => Native.New("Shader", "Name", name, "PreprocessorDefinitions", preprocessorDefinitions);
		public static IntPtr new_Shader__SWIG_2(string name) => Native.New("Shader", "Name", name);
		public static IntPtr new_Shader__SWIG_3() => Native.New("Shader");
		public static IntPtr Shader_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr Shader_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static IntPtr Shader_GetPreprocessorDefinitions(HandleRef self) => Native.GetString(self, "PreprocessorDefinitions");
		public static IntPtr Shader_GetCode(HandleRef self) => Native.GetString(self, "Code");
		public static bool Shader_InternalHasOwner(HandleRef self) => Native.HasOwner(self);
		public static int Shader_GetLayerMask(HandleRef self) => Native.Get(self, "LayerMask", 0xFFFF);
		public static void Shader_SetLayerMask(HandleRef self, int mask) => Native.Set(self, "LayerMask", mask);
		public static IntPtr Shader_GetTechniqueName(HandleRef self) => Native.GetString(self, "TechniqueName");
		public static void Shader_SetTechniqueName(HandleRef self, string technique) => Native.Set(self, "TechniqueName", technique);
		public static bool Shader_HasParameter(HandleRef self, string name) => Native.Get(self, "Parameter", default(bool));
		public static int Shader_GetParameterType(HandleRef self, string name) => Native.Get(self, "ParameterType", default(int));
		public static bool Shader_GetParameterBoolean(HandleRef self, string name) => Native.Get(self, Native.Key("ParameterBoolean", name), default(bool));
		public static void Shader_SetParameterBoolean(HandleRef self, string name, bool arg2) => Native.Set(self, Native.Key("ParameterBoolean", name), arg2);
		public static int Shader_GetParameterInt32(HandleRef self, string name) => Native.Get(self, Native.Key("ParameterInt32", name), default(int));
		public static void Shader_SetParameterInt32(HandleRef self, string name, int arg2) => Native.Set(self, Native.Key("ParameterInt32", name), arg2);
		public static void Shader_SetParameterInt32Array(HandleRef self, string name, IntPtr arg2, int count) => Native.Set(self, Native.Key("ParameterInt32Array", name), arg2);
		public static float Shader_GetParameterSingle(HandleRef self, string name) => Native.Get(self, Native.Key("ParameterSingle", name), default(float));
		public static void Shader_SetParameterSingle(HandleRef self, string name, float arg2) => Native.Set(self, Native.Key("ParameterSingle", name), arg2);
		public static void Shader_SetParameterSingleArray(HandleRef self, string name, IntPtr arg2, int count) => Native.Set(self, Native.Key("ParameterSingleArray", name), arg2);
		public static global::Engine.Math.Vector4 Shader_GetParameterVector4(HandleRef self, string name) => Native.Get(self, Native.Key("ParameterVector4", name), default(global::Engine.Math.Vector4));
		public static void Shader_SetParameterVector4(HandleRef self, string name, ref global::Engine.Math.Vector4 vector) => Native.Set(self, Native.Key("ParameterVector4", name), vector);
		public static void Shader_SetParameterVector3(HandleRef self, string name, ref global::Engine.Math.Vector3 vector) => Native.Set(self, Native.Key("ParameterVector3", name), vector);
		public static void Shader_SetParameterVector2(HandleRef self, string name, ref global::Engine.Math.Vector2 vector) => Native.Set(self, Native.Key("ParameterVector2", name), vector);
		public static void Shader_SetParameterColor4(HandleRef self, string name, ref global::Engine.Imaging.Color4 color) => Native.Set(self, Native.Key("ParameterColor4", name), color);
		public static void Shader_SetParameterColor3(HandleRef self, string name, ref global::Engine.Imaging.Color3 color) => Native.Set(self, Native.Key("ParameterColor3", name), color);
		public static void Shader_SetParameterVector4Array(HandleRef self, string name, IntPtr vector, int count) => Native.Set(self, Native.Key("ParameterVector4Array", name), vector);
		public static global::Engine.Math.Matrix4 Shader_GetParameterMatrix4(HandleRef self, string name) => Native.Get(self, Native.Key("ParameterMatrix4", name), Defaults.Identity4);
		public static void Shader_SetParameterMatrix4(HandleRef self, string name, ref global::Engine.Math.Matrix4 matrix) => Native.Set(self, Native.Key("ParameterMatrix4", name), matrix);
		public static void Shader_SetParameterMatrix3(HandleRef self, string name, ref global::Engine.Math.Matrix3 matrix) => Native.Set(self, Native.Key("ParameterMatrix3", name), matrix);
		public static void Shader_SetParameterAffineTransform(HandleRef self, string name, ref global::Engine.Math.AffineTransform transformation) => Native.Set(self, Native.Key("ParameterAffineTransform", name), transformation);
		public static void Shader_SetParameterMatrix4Array(HandleRef self, string name, IntPtr matrix, int count) => Native.Set(self, Native.Key("ParameterMatrix4Array", name), matrix);
		public static IntPtr Shader_GetParameterMap(HandleRef self, string name) => Native.GetRef(self, Native.Key("ParameterMap", name));
		public static void Shader_SetParameterMap___SWIG_0(HandleRef self, string name, HandleRef map) => Native.SetRef(self, Native.Key("ParameterMap", name), map, true);
		public static void Shader_SetParameterMap___SWIG_1(HandleRef self, string name, HandleRef map, bool takeOwnership) => Native.SetRef(self, Native.Key("ParameterMap", name), map, true);
		public static void Shader_SetParameterMap(HandleRef self, string name, string path) => Native.SetNew(self, Native.Key("ParameterMap", name), "Map", path);
		public static bool Shader_ClearParameter(HandleRef self, string name) => Native.Unset(self, Native.Key("Parameter", name));
		public static void Shader_ClearParameters(HandleRef self) => Native.Clear(self, "Parameter");
		public static bool Shader_IsOwnerOf(HandleRef self, HandleRef map) => Native.IsOwnerOf(self, map);
		public static IntPtr Shader_GetCompilerOptions() => Native.GetString(Native.Static("Shader"), "CompilerOptions");
		public static void Shader_SetCompilerOptions(string compilerOptions) => Native.Set(Native.Static("Shader"), "CompilerOptions", compilerOptions);
		public static IntPtr Shader_GetIncludeDirectories() => Native.GetString(Native.Static("Shader"), "IncludeDirectories");
		public static void Shader_SetIncludeDirectories(string includeDirectories) => Native.Set(Native.Static("Shader"), "IncludeDirectories", includeDirectories);
		public static IntPtr Shader_GetGlobalPreprocessorDefinitions() => Native.GetString(Native.Static("Shader"), "GlobalPreprocessorDefinitions");
		public static void Shader_SetGlobalPreprocessorDefinitions(string preprocessorDefinitions) => Native.Set(Native.Static("Shader"), "GlobalPreprocessorDefinitions", preprocessorDefinitions);
	}
}
