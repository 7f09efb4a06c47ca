// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Light, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr Light_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_Light(HandleRef self) => Native.Delete(self);
		public static IntPtr Light_GetOwner(HandleRef self) => Native.Owner(self);
		public static IntPtr new_Light__SWIG_0(string name) => Native.New("Light", "Name", name);
		public static IntPtr new_Light__SWIG_1() => Native.New("Light");
		public static IntPtr new_Light__SWIG_2(string name, int type) => Native.New("Light", "Name", name, "Type", type);
		public static IntPtr Light_Clone(HandleRef self) => Native.Clone(self);
		public static bool Light_IsDirectional_(HandleRef self) => Native.Get(self, "Directional", default(bool));
		public static bool Light_IsPoint_(HandleRef self) => Native.Get(self, "Point", default(bool));
		public static bool Light_IsSpotlight_(HandleRef self) => Native.Get(self, "Spotlight", default(bool));
		public static int Light_GetLightType(HandleRef self) => Native.Get(self, "LightType", default(int));
		public static void Light_SetLightType(HandleRef self, int type) => Native.Set(self, "LightType", type);
		public static bool Light_GetAffectDiffuse(HandleRef self) => Native.Get(self, "AffectDiffuse", default(bool));
		public static void Light_SetAffectDiffuse(HandleRef self, bool affect) => Native.Set(self, "AffectDiffuse", affect);
		public static bool Light_GetAffectSpecular(HandleRef self) => Native.Get(self, "AffectSpecular", default(bool));
		public static void Light_SetAffectSpecular(HandleRef self, bool affect) => Native.Set(self, "AffectSpecular", affect);
		public static global::Engine.Imaging.Color3 Light_GetColor(HandleRef self) => Native.Get(self, "Color", Defaults.White3);
		public static void Light_SetColor(HandleRef self, ref global::Engine.Imaging.Color3 color) => Native.Set(self, "Color", color);
		public static float Light_GetIntensity(HandleRef self) => Native.Get(self, "Intensity", 1f);
		public static void Light_SetIntensity(HandleRef self, float intensity) => Native.Set(self, "Intensity", intensity);
		public static global::Engine.Imaging.Color3 Light_GetCompleteColor(HandleRef self) => Native.Get(self, "CompleteColor", default(global::Engine.Imaging.Color3));
		public static global::Engine.Imaging.Color3 Light_GetDiffuseColor(HandleRef self) => Native.Get(self, "DiffuseColor", Defaults.White3);
		public static global::Engine.Imaging.Color3 Light_GetSpecularColor(HandleRef self) => Native.Get(self, "SpecularColor", default(global::Engine.Imaging.Color3));
		public static float Light_GetConstantAttenuation(HandleRef self) => Native.Get(self, "ConstantAttenuation", default(float));
		public static void Light_SetConstantAttenuation(HandleRef self, float attenuation) => Native.Set(self, "ConstantAttenuation", attenuation);
		public static float Light_GetLinearAttenuation(HandleRef self) => Native.Get(self, "LinearAttenuation", default(float));
		public static void Light_SetLinearAttenuation(HandleRef self, float attenuation) => Native.Set(self, "LinearAttenuation", attenuation);
		public static float Light_GetQuadraticAttenuation(HandleRef self) => Native.Get(self, "QuadraticAttenuation", default(float));
		public static void Light_SetQuadraticAttenuation(HandleRef self, float attenuation) => Native.Set(self, "QuadraticAttenuation", attenuation);
		public static float Light_GetAttenuationFactor(HandleRef self, ref global::Engine.Math.Vector3 point) => Native.Get(self, "AttenuationFactor", default(float));
		public static float Light_GetAttenuationDistance__SWIG_0(HandleRef self) => Native.Get(self, "AttenuationDistance", default(float));
		public static float Light_GetAttenuationDistance__SWIG_1(HandleRef self, float factor) => Native.Get(self, "AttenuationDistance", default(float));
		public static int Light_GetAttenuationType(HandleRef self) => Native.Get(self, "AttenuationType", default(int));
		public static void Light_SetInverseDistanceAttenuation__SWIG_0(HandleRef self, float distance) => Native.Set(self, "InverseDistanceAttenuation", distance);
		public static void Light_SetInverseDistanceAttenuation__SWIG_1(HandleRef self, float distance, float constant) => Native.SetMany(self, "InverseDistanceAttenuation.Distance", distance, "InverseDistanceAttenuation.Constant", constant);
		public static void Light_SetInverseDistanceSquaredAttenuation__SWIG_0(HandleRef self, float distance) => Native.Set(self, "InverseDistanceSquaredAttenuation", distance);
		public static void Light_SetInverseDistanceSquaredAttenuation__SWIG_1(HandleRef self, float distance, float constant) => Native.SetMany(self, "InverseDistanceSquaredAttenuation.Distance", distance, "InverseDistanceSquaredAttenuation.Constant", constant);
		public static void Light_SetWeightedAttenuation(HandleRef self, float distance, float constant, float linearFactor, float quadraticFactor) => Native.SetMany(self, "WeightedAttenuation.Distance", distance, "WeightedAttenuation.Constant", constant, "WeightedAttenuation.LinearFactor", linearFactor, "WeightedAttenuation.QuadraticFactor", quadraticFactor);
		public static void Light_SetAttenuation__SWIG_0(HandleRef self, int attenuationType) => Native.Set(self, "Attenuation", attenuationType);
		public static void Light_SetAttenuation__SWIG_1(HandleRef self, int attenuationType, float distance) => Native.SetMany(self, "AttenuationType", attenuationType, "Attenuation.Distance", distance);
		public static void Light_SetAttenuation__SWIG_2(HandleRef self, int attenuationType, float distance, float constant) => Native.SetMany(self, "AttenuationType", attenuationType, "Attenuation.Distance", distance, "Attenuation.Constant", constant);
		public static void Light_SetAttenuation__SWIG_3(HandleRef self, int attenuationType, float distance, float constant, float linearFactor, float quadraticFactor) => Native.SetMany(self, "AttenuationType", attenuationType, "Attenuation.Distance", distance, "Attenuation.Constant", constant, "Attenuation.LinearFactor", linearFactor, "Attenuation.QuadraticFactor", quadraticFactor);
		public static float Light_GetCutoffDistance(HandleRef self) => Native.Get(self, "CutoffDistance", default(float));
		public static void Light_SetCutoffDistance(HandleRef self, float distance) => Native.Set(self, "CutoffDistance", distance);
		public static float Light_GetCutoffIntensity() => Native.Get(Native.Static("Light"), "CutoffIntensity", default(float));
		public static void Light_SetCutoffIntensity(float intensity) => Native.Set(Native.Static("Light"), "CutoffIntensity", intensity);
		public static global::Engine.Math.OpenCone Light_GetCone(HandleRef self) => Native.Get(self, "Cone", default(global::Engine.Math.OpenCone));
		public static float Light_GetConeAngle(HandleRef self) => Native.Get(self, "ConeAngle", default(float));
		public static void Light_SetConeAngle(HandleRef self, float angle) => Native.Set(self, "ConeAngle", angle);
		public static float Light_GetHotspot(HandleRef self) => Native.Get(self, "Hotspot", default(float));
		public static void Light_SetHotspot(HandleRef self, float angle) => Native.Set(self, "Hotspot", angle);
		public static float Light_GetSpotDropoff(HandleRef self) => Native.Get(self, "SpotDropoff", default(float));
		public static void Light_SetSpotDropoff(HandleRef self, float dropoff) => Native.Set(self, "SpotDropoff", dropoff);
		public static IntPtr Light_GetProjectorMap(HandleRef self) => Native.GetRef(self, "ProjectorMap");
		public static void Light_SetProjectorMap__SWIG_0(HandleRef self, HandleRef map) => Native.SetRef(self, "ProjectorMap", map, true);
		public static void Light_SetProjectorMap__SWIG_1(HandleRef self, string name) => Native.SetNew(self, "ProjectorMap", "Map", name);
		public static bool Light_GetProduceShadows(HandleRef self) => Native.Get(self, "ProduceShadows", default(bool));
		public static void Light_SetProduceShadows(HandleRef self, bool shadows) => Native.Set(self, "ProduceShadows", shadows);
		public static IntPtr Light_GetShadowMap(HandleRef self) => Native.GetRef(self, "ShadowMap");
		public static void Light_SetShadowMap__SWIG_0(HandleRef self, HandleRef map) => Native.SetRef(self, "ShadowMap", map, true);
		public static void Light_SetShadowMap__SWIG_1(HandleRef self, string name) => Native.SetNew(self, "ShadowMap", "Map", name);
		public static global::Engine.Imaging.Color3 Light_GetShadowColor(HandleRef self) => Native.Get(self, "ShadowColor", default(global::Engine.Imaging.Color3));
		public static void Light_SetShadowColor(HandleRef self, ref global::Engine.Imaging.Color3 color) => Native.Set(self, "ShadowColor", color);
		public static float Light_GetShadowIntensity(HandleRef self) => Native.Get(self, "ShadowIntensity", default(float));
		public static void Light_SetShadowIntensity(HandleRef self, float intensity) => Native.Set(self, "ShadowIntensity", intensity);
		public static float Light_GetShadowFilterRadius(HandleRef self) => Native.Get(self, "ShadowFilterRadius", default(float));
		public static void Light_SetShadowFilterRadius(HandleRef self, float radius) => Native.Set(self, "ShadowFilterRadius", radius);
		public static float Light_GetShadowWidth(HandleRef self) => Native.Get(self, "ShadowWidth", default(float));
		public static void Light_SetShadowWidth(HandleRef self, float width) => Native.Set(self, "ShadowWidth", width);
		public static float Light_GetShadowHeight(HandleRef self) => Native.Get(self, "ShadowHeight", default(float));
		public static void Light_SetShadowHeight(HandleRef self, float height) => Native.Set(self, "ShadowHeight", height);
		public static float Light_GetMinShadowDepth(HandleRef self) => Native.Get(self, "MinShadowDepth", default(float));
		public static void Light_SetMinShadowDepth(HandleRef self, float depth) => Native.Set(self, "MinShadowDepth", depth);
		public static float Light_GetMaxShadowDepth(HandleRef self) => Native.Get(self, "MaxShadowDepth", default(float));
		public static void Light_SetMaxShadowDepth(HandleRef self, float depth) => Native.Set(self, "MaxShadowDepth", depth);
		public static void Light_SetShadowDepth(HandleRef self, float depthMin, float depthMax) => Native.SetMany(self, "ShadowDepth.DepthMin", depthMin, "ShadowDepth.DepthMax", depthMax);
		public static int Light_GetShadowRenderMask(HandleRef self) => Native.Get(self, "ShadowRenderMask", default(int));
		public static void Light_SetShadowRenderMask(HandleRef self, int mask) => Native.Set(self, "ShadowRenderMask", mask);
		public static IntPtr Light_ComputeShadowRegion__SWIG_0(HandleRef self, ref global::Engine.Graphics.ViewFrustum cameraFrustum) { return Native.Produce("ConvexPolyhedron", default(HandleRef), "CameraFrustum", cameraFrustum); }
		public static void Light_ComputeShadowRegion__SWIG_1(HandleRef self, ref global::Engine.Graphics.ViewFrustum cameraFrustum, HandleRef polyhedron) { }
		public static int Light_GetRenderMask(HandleRef self) => Native.Get(self, "RenderMask", 0xFFFF);
		public static void Light_SetRenderMask(HandleRef self, int mask) => Native.Set(self, "RenderMask", mask);
		public static int Light_GetLayerMask(HandleRef self) => Native.Get(self, "LayerMask", 0xFFFF);
		public static void Light_SetLayerMask(HandleRef self, int mask) => Native.Set(self, "LayerMask", mask);
	}
}
