// Stand-in for the native core library (core.dll): the Engine.Graphics functions of ParticleSystem, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr ParticleSystem_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_ParticleSystem(HandleRef self) => Native.Delete(self);
		public static IntPtr new_ParticleSystem__SWIG_0(string name) => Native.New("ParticleSystem", "Name", name);
		public static IntPtr new_ParticleSystem__SWIG_1() => Native.New("ParticleSystem");
		public static IntPtr ParticleSystem_Clone(HandleRef self) => Native.Clone(self);
		public static int ParticleSystem_GetEmitterCount(HandleRef self) => Native.Count(self, "Emitter");
		public static int ParticleSystem_GetIndexOfEmitter(HandleRef self, HandleRef emitter) => Native.IndexOf(self, "Emitter", emitter);
		public static IntPtr ParticleSystem_GetEmitter__SWIG_0(HandleRef self, int index) => Native.Item(self, "Emitter", index);
		public static IntPtr ParticleSystem_GetEmitter__SWIG_1(HandleRef self, string name) => Native.FindItem(self, "Emitter", name);
		public static void ParticleSystem_AddEmitter(HandleRef self, HandleRef emitter) => Native.Add(self, "Emitter", emitter, true);
		public static bool ParticleSystem_RemoveEmitter(HandleRef self, HandleRef emitter) => Native.Remove(self, "Emitter", emitter, true);
		public static void ParticleSystem_RemoveEmitterAt(HandleRef self, int index) => Native.RemoveAt(self, "Emitter", index);
		public static void ParticleSystem_ClearEmitters(HandleRef self) => Native.Clear(self, "Emitter");
		public static int ParticleSystem_GetEmitterGroupCount(HandleRef self) => Native.Count(self, "EmitterGroup");
		public static int ParticleSystem_GetIndexOfEmitterGroup(HandleRef self, HandleRef group) => Native.IndexOf(self, "EmitterGroup", group);
		public static IntPtr ParticleSystem_GetEmitterGroup__SWIG_0(HandleRef self, int index) => Native.Item(self, "EmitterGroup", index);
		public static IntPtr ParticleSystem_GetEmitterGroup__SWIG_1(HandleRef self, string name) => Native.FindItem(self, "EmitterGroup", name);
		public static bool ParticleSystem_Emit__SWIG_0(HandleRef self, string name, ref global::Engine.Math.AffineTransform transformation) { return Native.Get(self, "Emit", default(bool)); }
		public static bool ParticleSystem_Emit__SWIG_1(HandleRef self, string name, ref global::Engine.Math.AffineTransform transformation, float delay) { return Native.Get(self, "Emit", default(bool)); }
		public static bool ParticleSystem_Emit__SWIG_2(HandleRef self, string name, ref global::Engine.Math.AffineTransform transformation, float delay, float timespan) { return Native.Get(self, "Emit", default(bool)); }
		public static bool ParticleSystem_Emit__SWIG_3(HandleRef self, string name, ref global::Engine.Math.AffineTransform transformation, ref global::Engine.Math.Vector3 velocity) { return Native.Get(self, "Emit", default(bool)); }
		public static bool ParticleSystem_Emit__SWIG_4(HandleRef self, string name, ref global::Engine.Math.AffineTransform transformation, ref global::Engine.Math.Vector3 velocity, float delay) { return Native.Get(self, "Emit", default(bool)); }
		public static bool ParticleSystem_Emit__SWIG_5(HandleRef self, string name, ref global::Engine.Math.AffineTransform transformation, ref global::Engine.Math.Vector3 velocity, float delay, float timespan) { return Native.Get(self, "Emit", default(bool)); }
		public static bool ParticleSystem_Emit__SWIG_6(HandleRef self, string name, HandleRef spatialObject) { return Native.Get(self, "Emit", default(bool)); }
		public static bool ParticleSystem_Emit__SWIG_7(HandleRef self, string name, HandleRef spatialObject, float delay) { return Native.Get(self, "Emit", default(bool)); }
		public static bool ParticleSystem_Emit__SWIG_8(HandleRef self, string name, HandleRef spatialObject, float delay, float timespan) { return Native.Get(self, "Emit", default(bool)); }
		public static bool ParticleSystem_Emit__SWIG_9(HandleRef self, string name, HandleRef spatialObject, ref global::Engine.Math.AffineTransform transformation) { return Native.Get(self, "Emit", default(bool)); }
		public static bool ParticleSystem_Emit__SWIG_10(HandleRef self, string name, HandleRef spatialObject, ref global::Engine.Math.AffineTransform transformation, float delay) { return Native.Get(self, "Emit", default(bool)); }
		public static bool ParticleSystem_Emit__SWIG_11(HandleRef self, string name, HandleRef spatialObject, ref global::Engine.Math.AffineTransform transformation, float delay, float timespan) { return Native.Get(self, "Emit", default(bool)); }
		public static void ParticleSystem_ClearAutoEmitters(HandleRef self) => Native.Clear(self, "AutoEmitter");
		public static global::Engine.Math.Vector3 ParticleSystem_GetGravity(HandleRef self) => Native.Get(self, "Gravity", default(global::Engine.Math.Vector3));
		public static void ParticleSystem_SetGravity(HandleRef self, ref global::Engine.Math.Vector3 gravity) => Native.Set(self, "Gravity", gravity);
		public static global::Engine.Math.Vector3 ParticleSystem_GetGlobalForce(HandleRef self) => Native.Get(self, "GlobalForce", default(global::Engine.Math.Vector3));
		public static void ParticleSystem_SetGlobalForce(HandleRef self, ref global::Engine.Math.Vector3 globalForce) => Native.Set(self, "GlobalForce", globalForce);
		public static double ParticleSystem_GetSimulationPeriod(HandleRef self) => Native.Get(self, "SimulationPeriod", default(double));
		public static void ParticleSystem_SetSimulationPeriod(HandleRef self, double period) => Native.Set(self, "SimulationPeriod", period);
		public static double ParticleSystem_GetSimulationRate(HandleRef self) => Native.Get(self, "SimulationRate", default(double));
		public static void ParticleSystem_SetSimulationRate(HandleRef self, double rate) => Native.Set(self, "SimulationRate", rate);
		public static float ParticleSystem_GetMinVisibility(HandleRef self) => Native.Get(self, "MinVisibility", default(float));
		public static void ParticleSystem_SetMinVisibility(HandleRef self, float minVisible) => Native.Set(self, "MinVisibility", minVisible);
		public static float ParticleSystem_GetLowerTransition(HandleRef self) => Native.Get(self, "LowerTransition", default(float));
		public static void ParticleSystem_SetLowerTransition(HandleRef self, float lowerTransition) => Native.Set(self, "LowerTransition", lowerTransition);
		public static float ParticleSystem_GetUpperTransition(HandleRef self) => Native.Get(self, "UpperTransition", default(float));
		public static void ParticleSystem_SetUpperTransition(HandleRef self, float upperTransition) => Native.Set(self, "UpperTransition", upperTransition);
		public static float ParticleSystem_GetMaxVisibility(HandleRef self) => Native.Get(self, "MaxVisibility", default(float));
		public static void ParticleSystem_SetMaxVisibility(HandleRef self, float maxVisible) => Native.Set(self, "MaxVisibility", maxVisible);
		public static void ParticleSystem_SetVisibilityRange(HandleRef self, float minVisible, float lowerTransition, float upperTransition, float maxVisible) => Native.SetMany(self, "VisibilityRange.MinVisible", minVisible, "LowerTransition", lowerTransition, "UpperTransition", upperTransition, "VisibilityRange.MaxVisible", maxVisible);
		public static int ParticleSystem_GetRenderCategory(HandleRef self) => Native.Get(self, "RenderCategory", default(int));
		public static void ParticleSystem_SetRenderCategory(HandleRef self, int bits) => Native.Set(self, "RenderCategory", bits);
		public static int ParticleSystem_GetLayerMask(HandleRef self) => Native.Get(self, "LayerMask", 0xFFFF);
		public static void ParticleSystem_SetLayerMask(HandleRef self, int mask) => Native.Set(self, "LayerMask", mask);
		public static IntPtr ParticleSystem_GetMaterial(HandleRef self) => Native.GetRef(self, "Material");
		public static IntPtr ParticleSystem_GetMutableMaterial(HandleRef self) => Native.GetRef(self, "MutableMaterial");
		public static IntPtr ParticleSystem_GetColorMap(HandleRef self) => Native.GetRef(self, "ColorMap");
		public static void ParticleSystem_SetColorMap__SWIG_0(HandleRef self, HandleRef map) => Native.SetRef(self, "ColorMap", map, true);
		public static void ParticleSystem_SetColorMap__SWIG_1(HandleRef self, string name) => Native.SetNew(self, "ColorMap", "Map", name);
		public static IntPtr ParticleSystem_GetShader(HandleRef self) => Native.GetRef(self, "Shader");
		public static void ParticleSystem_SetShader__SWIG_0(HandleRef self, HandleRef shader) => Native.SetRef(self, "Shader", shader, true);
		public static void ParticleSystem_SetShader__SWIG_1(HandleRef self, string name) => Native.SetNew(self, "Shader", "Shader", name);
		public static int ParticleSystem_GetObjectCount(HandleRef self) => Native.Count(self, "Object");
		public static int ParticleSystem_GetParticleCount(HandleRef self) => Native.Count(self, "Particle");
	}
}
