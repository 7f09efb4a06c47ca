// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Emitter, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Emitter(HandleRef self) => Native.Delete(self);
		public static IntPtr Emitter_GetOwner(HandleRef self) => Native.Owner(self);
		public static IntPtr new_Emitter__SWIG_0(string name) => Native.New("Emitter", "Name", name);
		public static IntPtr new_Emitter__SWIG_1() => Native.New("Emitter");
		public static IntPtr new_Emitter__SWIG_2(string name, string group) => Native.New("Emitter", "Name", name, "Group", group);
		public static IntPtr Emitter_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr Emitter_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static void Emitter_SetName(HandleRef self, string name) => Native.Set(self, "Name", name);
		public static IntPtr Emitter_GetGroupName(HandleRef self) => Native.GetString(self, "GroupName");
		public static void Emitter_SetGroupName(HandleRef self, string group) => Native.Set(self, "GroupName", group);
		public static bool Emitter_InternalHasOwner(HandleRef self) => Native.HasOwner(self);
		public static global::Engine.Math.YawPitchRoll Emitter_GetBasisYawPitchRoll(HandleRef self) => Native.Get(self, "BasisYawPitchRoll", default(global::Engine.Math.YawPitchRoll));
		public static void Emitter_SetBasisYawPitchRoll(HandleRef self, ref global::Engine.Math.YawPitchRoll rotation) => Native.Set(self, "BasisYawPitchRoll", rotation);
		public static global::Engine.Math.Matrix3 Emitter_GetBasis(HandleRef self) => Native.Get(self, "Basis", Defaults.Identity3);
		public static void Emitter_SetBasis(HandleRef self, ref global::Engine.Math.Matrix3 basis) => Native.Set(self, "Basis", basis);
		public static global::Engine.Math.Vector3 Emitter_GetDirection(HandleRef self) => Native.Get(self, "Direction", default(global::Engine.Math.Vector3));
		public static void Emitter_SetDirection(HandleRef self, ref global::Engine.Math.Vector3 direction) => Native.Set(self, "Direction", direction);
		public static global::Engine.Math.Vector3 Emitter_GetOrigin(HandleRef self) => Native.Get(self, "Origin", default(global::Engine.Math.Vector3));
		public static void Emitter_SetOrigin(HandleRef self, ref global::Engine.Math.Vector3 origin) => Native.Set(self, "Origin", origin);
		public static int Emitter_GetEmissionMode(HandleRef self) => Native.Get(self, "EmissionMode", default(int));
		public static void Emitter_SetEmissionMode(HandleRef self, int mode) => Native.Set(self, "EmissionMode", mode);
		public static int Emitter_GetEmitterShape(HandleRef self) => Native.Get(self, "EmitterShape", default(int));
		public static void Emitter_SetEmitterShape(HandleRef self, int shape) => Native.Set(self, "EmitterShape", shape);
		public static global::Engine.Math.Vector3 Emitter_GetEmitterSize(HandleRef self) => Native.Get(self, "EmitterSize", default(global::Engine.Math.Vector3));
		public static void Emitter_SetEmitterSize__SWIG_0(HandleRef self, ref global::Engine.Math.Vector3 size) => Native.Set(self, "EmitterSize", size);
		public static void Emitter_SetEmitterSize__SWIG_1(HandleRef self, float size) => Native.Set(self, "EmitterSize", size);
		public static float Emitter_GetEmitterRadius(HandleRef self) => Native.Get(self, "EmitterRadius", default(float));
		public static void Emitter_SetEmitterRadius(HandleRef self, float radius) => Native.Set(self, "EmitterRadius", radius);
		public static float Emitter_GetEjectionAngle(HandleRef self) => Native.Get(self, "EjectionAngle", default(float));
		public static void Emitter_SetEjectionAngle(HandleRef self, float angle) => Native.Set(self, "EjectionAngle", angle);
		public static float Emitter_GetLifetime(HandleRef self) => Native.Get(self, "Lifetime", default(float));
		public static void Emitter_SetLifetime(HandleRef self, float lifetime) => Native.Set(self, "Lifetime", lifetime);
		public static float Emitter_GetLifetimeVariance(HandleRef self) => Native.Get(self, "LifetimeVariance", default(float));
		public static void Emitter_SetLifetimeVariance(HandleRef self, float variance) => Native.Set(self, "LifetimeVariance", variance);
		public static bool Emitter_GetAllAtOnce(HandleRef self) => Native.Get(self, "AllAtOnce", default(bool));
		public static void Emitter_SetAllAtOnce(HandleRef self, bool allAtOnce) => Native.Set(self, "AllAtOnce", allAtOnce);
		public static bool Emitter_IsInfluencedByGravity(HandleRef self) => Native.Get(self, "InfluencedByGravity", default(bool));
		public static void Emitter_SetInfluencedByGravity(HandleRef self, bool influence) => Native.Set(self, "InfluencedByGravity", influence);
		public static global::Engine.Math.Vector3 Emitter_GetLocalForce(HandleRef self) => Native.Get(self, "LocalForce", default(global::Engine.Math.Vector3));
		public static void Emitter_SetLocalForce(HandleRef self, ref global::Engine.Math.Vector3 localForce) => Native.Set(self, "LocalForce", localForce);
		public static float Emitter_GetViscousDrag(HandleRef self) => Native.Get(self, "ViscousDrag", default(float));
		public static void Emitter_SetViscousDrag(HandleRef self, float viscousDrag) => Native.Set(self, "ViscousDrag", viscousDrag);
		public static int Emitter_GetEmissionRate(HandleRef self) => Native.Get(self, "EmissionRate", default(int));
		public static void Emitter_SetEmissionRate(HandleRef self, int rate) => Native.Set(self, "EmissionRate", rate);
		public static float Emitter_GetParticleMass(HandleRef self) => Native.Get(self, "ParticleMass", default(float));
		public static void Emitter_SetParticleMass(HandleRef self, float mass) => Native.Set(self, "ParticleMass", mass);
		public static float Emitter_GetInitialSpeed(HandleRef self) => Native.Get(self, "InitialSpeed", default(float));
		public static void Emitter_SetInitialSpeed(HandleRef self, float speed) => Native.Set(self, "InitialSpeed", speed);
		public static float Emitter_GetInitialSpeedVariance(HandleRef self) => Native.Get(self, "InitialSpeedVariance", default(float));
		public static void Emitter_SetInitialSpeedVariance(HandleRef self, float variance) => Native.Set(self, "InitialSpeedVariance", variance);
		public static global::Engine.Math.YawPitchRoll Emitter_GetSpin(HandleRef self) => Native.Get(self, "Spin", default(global::Engine.Math.YawPitchRoll));
		public static void Emitter_SetSpin(HandleRef self, ref global::Engine.Math.YawPitchRoll spin) => Native.Set(self, "Spin", spin);
		public static float Emitter_GetSpinVariance(HandleRef self) => Native.Get(self, "SpinVariance", default(float));
		public static void Emitter_SetSpinVariance(HandleRef self, float variance) => Native.Set(self, "SpinVariance", variance);
		public static float Emitter_GetParticleSize(HandleRef self) => Native.Get(self, "ParticleSize", default(float));
		public static void Emitter_SetParticleSize(HandleRef self, float size) => Native.Set(self, "ParticleSize", size);
		public static float Emitter_GetParticleSizeVariance(HandleRef self) => Native.Get(self, "ParticleSizeVariance", default(float));
		public static void Emitter_SetParticleSizeVariance(HandleRef self, float variance) => Native.Set(self, "ParticleSizeVariance", variance);
		public static global::Engine.Math.Bezier Emitter_GetParticleSizeCurve(HandleRef self) => Native.Get(self, "ParticleSizeCurve", default(global::Engine.Math.Bezier));
		public static void Emitter_SetParticleSizeCurve(HandleRef self, ref global::Engine.Math.Bezier curve) => Native.Set(self, "ParticleSizeCurve", curve);
		public static global::Engine.Imaging.Color3 Emitter_GetColor(HandleRef self) => Native.Get(self, "Color", Defaults.White3);
		public static void Emitter_SetColor(HandleRef self, ref global::Engine.Imaging.Color3 color) => Native.Set(self, "Color", color);
		public static float Emitter_GetHueVariance(HandleRef self) => Native.Get(self, "HueVariance", default(float));
		public static void Emitter_SetHueVariance(HandleRef self, float variance) => Native.Set(self, "HueVariance", variance);
		public static float Emitter_GetSaturationVariance(HandleRef self) => Native.Get(self, "SaturationVariance", default(float));
		public static void Emitter_SetSaturationVariance(HandleRef self, float variance) => Native.Set(self, "SaturationVariance", variance);
		public static float Emitter_GetBrightnessVariance(HandleRef self) => Native.Get(self, "BrightnessVariance", default(float));
		public static void Emitter_SetBrightnessVariance(HandleRef self, float variance) => Native.Set(self, "BrightnessVariance", variance);
		public static float Emitter_GetOpacity(HandleRef self) => Native.Get(self, "Opacity", 1f);
		public static void Emitter_SetOpacity(HandleRef self, float opacity) => Native.Set(self, "Opacity", opacity);
		public static float Emitter_GetOpacityVariance(HandleRef self) => Native.Get(self, "OpacityVariance", default(float));
		public static void Emitter_SetOpacityVariance(HandleRef self, float variance) => Native.Set(self, "OpacityVariance", variance);
		public static global::Engine.Math.Bezier Emitter_GetOpacityCurve(HandleRef self) => Native.Get(self, "OpacityCurve", default(global::Engine.Math.Bezier));
		public static void Emitter_SetOpacityCurve(HandleRef self, ref global::Engine.Math.Bezier curve) => Native.Set(self, "OpacityCurve", curve);
		public static int Emitter_GetImageIndex(HandleRef self) => Native.Get(self, "ImageIndex", default(int));
		public static void Emitter_SetImageIndex(HandleRef self, int index) => Native.Set(self, "ImageIndex", index);
		public static IntPtr Emitter_GetImageName(HandleRef self) => Native.GetString(self, "ImageName");
		public static void Emitter_SetImageName(HandleRef self, string name) => Native.Set(self, "ImageName", name);
		public static global::Engine.Math.Vector2 Emitter_GetMinMapCoord(HandleRef self) => Native.Get(self, "MinMapCoord", default(global::Engine.Math.Vector2));
		public static void Emitter_SetMinMapCoord(HandleRef self, ref global::Engine.Math.Vector2 mapCoord) => Native.Set(self, "MinMapCoord", mapCoord);
		public static global::Engine.Math.Vector2 Emitter_GetMaxMapCoord(HandleRef self) => Native.Get(self, "MaxMapCoord", default(global::Engine.Math.Vector2));
		public static void Emitter_SetMaxMapCoord(HandleRef self, ref global::Engine.Math.Vector2 mapCoord) => Native.Set(self, "MaxMapCoord", mapCoord);
		public static global::Engine.Math.AxisAlignedRectangle Emitter_GetMapCoords(HandleRef self) => Native.Get(self, "MapCoords", default(global::Engine.Math.AxisAlignedRectangle));
		public static void Emitter_SetMapCoords__SWIG_0(HandleRef self, ref global::Engine.Math.AxisAlignedRectangle mapCoords) => Native.Set(self, "MapCoords", mapCoords);
		public static void Emitter_SetMapCoords__SWIG_1(HandleRef self, ref global::Engine.Math.Vector2 minMapCoord, ref global::Engine.Math.Vector2 maxMapCoord) => Native.Set(self, "MapCoords", minMapCoord);
		public static int Emitter_GetFrameCount(HandleRef self) => Native.Count(self, "Frame");
		public static void Emitter_SetFrameCount(HandleRef self, int nFrames) => Native.Resize(self, "Frame", nFrames);
		public static bool Emitter_GetRandomlyFlipHorizontal(HandleRef self) => Native.Get(self, "RandomlyFlipHorizontal", default(bool));
		public static void Emitter_SetRandomlyFlipHorizontal(HandleRef self, bool flip) => Native.Set(self, "RandomlyFlipHorizontal", flip);
		public static bool Emitter_GetRandomlyFlipVertical(HandleRef self) => Native.Get(self, "RandomlyFlipVertical", default(bool));
		public static void Emitter_SetRandomlyFlipVertical(HandleRef self, bool flip) => Native.Set(self, "RandomlyFlipVertical", flip);
		public static bool Emitter_GetFaceCamera(HandleRef self) => Native.Get(self, "FaceCamera", default(bool));
		public static void Emitter_SetFaceCamera(HandleRef self, bool faceCamera) => Native.Set(self, "FaceCamera", faceCamera);
		public static bool Emitter_GetAdditiveBlending(HandleRef self) => Native.Get(self, "AdditiveBlending", default(bool));
		public static void Emitter_SetAdditiveBlending(HandleRef self, bool additive) => Native.Set(self, "AdditiveBlending", additive);
		public static global::Engine.Math.AffineTransform Emitter_GetTransformation(HandleRef self) => Native.Get(self, "Transformation", Defaults.Identity);
		public static global::Engine.Math.Matrix3 Emitter_GetOrientation(HandleRef self) => Native.Get(self, "Orientation", Defaults.Identity3);
		public static global::Engine.Math.Vector3 Emitter_GetPosition(HandleRef self) => Native.Get(self, "Position", default(global::Engine.Math.Vector3));
		public static void Emitter_SetTransformation(HandleRef self, ref global::Engine.Math.AffineTransform transformation) => Native.Set(self, "Transformation", transformation);
		public static void Emitter_SetOrientation(HandleRef self, ref global::Engine.Math.Matrix3 orientation) => Native.Set(self, "Orientation", orientation);
		public static void Emitter_SetPosition(HandleRef self, ref global::Engine.Math.Vector3 position) => Native.Set(self, "Position", position);
		public static global::Engine.Math.AffineTransform Emitter_GetWorldTransformation(HandleRef self) => Native.Get(self, "WorldTransformation", Defaults.Identity);
		public static global::Engine.Math.Matrix3 Emitter_GetWorldOrientation(HandleRef self) => Native.Get(self, "WorldOrientation", Defaults.Identity3);
		public static global::Engine.Math.Vector3 Emitter_GetWorldPosition(HandleRef self) => Native.Get(self, "WorldPosition", default(global::Engine.Math.Vector3));
		public static IntPtr Emitter_GetParent(HandleRef self) => Native.GetRef(self, "Parent");
		public static void Emitter_SetParent(HandleRef self, HandleRef spatialObject) => Native.SetParent(self, spatialObject);
		public static void Emitter_Unparent(HandleRef self) => Native.SetParent(self, default(HandleRef));
		public static global::Engine.Math.Vector3 Emitter_GetVelocity(HandleRef self) => Native.Get(self, "Velocity", default(global::Engine.Math.Vector3));
		public static void Emitter_SetVelocity(HandleRef self, ref global::Engine.Math.Vector3 velocity) => Native.Set(self, "Velocity", velocity);
		public static int Emitter_GetParticleCount(HandleRef self) => Native.Count(self, "Particle");
		public static global::Engine.Math.AxisAlignedBox Emitter_GetWorldAxisAlignedBoundingBox(HandleRef self) => Native.Get(self, "WorldAxisAlignedBoundingBox", default(global::Engine.Math.AxisAlignedBox));
		public static bool Emitter_IsActive_(HandleRef self) => Native.Get(self, "Active", default(bool));
		public static void Emitter_Start__SWIG_0(HandleRef self) => Native.Set(self, "Active", true);
		public static void Emitter_Start__SWIG_1(HandleRef self, float delay) { }
		public static void Emitter_Start__SWIG_2(HandleRef self, float delay, float timespan) { }
		public static void Emitter_Stop(HandleRef self) => Native.Set(self, "Active", false);
		public static void Emitter_Reset(HandleRef self) { }
	}
}
