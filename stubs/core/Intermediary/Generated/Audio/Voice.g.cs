// Stand-in for the native core library (core.dll): the Engine.Audio functions of Voice, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Audio
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Voice(HandleRef self) => Native.Delete(self);
		public static IntPtr Voice_GetOwner(HandleRef self) => Native.Owner(self);
		public static IntPtr Voice_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr Voice_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static IntPtr Voice_GetSoundSystem(HandleRef self) => Native.GetRef(self, "SoundSystem");
		public static bool Voice_HasOwner_(HandleRef self) => Native.HasOwner(self);
		public static bool Voice_IsActive_(HandleRef self) => Native.Get(self, "Active", default(bool));
		public static bool Voice_IsPositional(HandleRef self) => Native.Get(self, "Positional", default(bool));
		public static void Voice_SetPositional(HandleRef self, bool positional) => Native.Set(self, "Positional", positional);
		public static float Voice_GetGain(HandleRef self) => Native.Get(self, "Gain", 1f);
		public static void Voice_SetGain(HandleRef self, float gain) => Native.Set(self, "Gain", gain);
		public static int Voice_GetCategory(HandleRef self) => Native.Get(self, "Category", default(int));
		public static void Voice_SetCategory(HandleRef self, int category) => Native.Set(self, "Category", category);
		public static IntPtr Voice_GetFilter(HandleRef self) => Native.GetRef(self, "Filter");
		public static void Voice_SetFilter(HandleRef self, HandleRef filter) => Native.SetRef(self, "Filter", filter, false);
		public static float Voice_GetRolloffFactor(HandleRef self) => Native.Get(self, "RolloffFactor", default(float));
		public static void Voice_SetRolloffFactor(HandleRef self, float factor) => Native.Set(self, "RolloffFactor", factor);
		public static float Voice_GetAirAbsorptionFactor(HandleRef self) => Native.Get(self, "AirAbsorptionFactor", default(float));
		public static void Voice_SetAirAbsorptionFactor(HandleRef self, float factor) => Native.Set(self, "AirAbsorptionFactor", factor);
		public static float Voice_GetAttenuationDistance(HandleRef self) => Native.Get(self, "AttenuationDistance", default(float));
		public static void Voice_SetAttenuationDistance(HandleRef self, float distance) => Native.Set(self, "AttenuationDistance", distance);
		public static float Voice_GetCutoffDistance(HandleRef self) => Native.Get(self, "CutoffDistance", default(float));
		public static void Voice_SetCutoffDistance(HandleRef self, float distance) => Native.Set(self, "CutoffDistance", distance);
		public static void Voice_SetDistances(HandleRef self, float attenuationDistance, float cutoffDistance) => Native.SetMany(self, "AttenuationDistance", attenuationDistance, "CutoffDistance", cutoffDistance);
		public static float Voice_GetCutoffGain() => Native.Get(Native.Static("Voice"), "CutoffGain", default(float));
		public static void Voice_SetCutoffGain(float gain) => Native.Set(Native.Static("Voice"), "CutoffGain", gain);
		public static global::Engine.Math.Vector3 Voice_GetPosition(HandleRef self) => Native.Get(self, "Position", default(global::Engine.Math.Vector3));
		public static void Voice_SetPosition(HandleRef self, ref global::Engine.Math.Vector3 position) => Native.Set(self, "Position", position);
		public static global::Engine.Math.Matrix3 Voice_GetOrientation(HandleRef self) => Native.Get(self, "Orientation", Defaults.Identity3);
		public static void Voice_SetOrientation(HandleRef self, ref global::Engine.Math.Matrix3 orientation) => Native.Set(self, "Orientation", orientation);
		public static global::Engine.Math.AffineTransform Voice_GetTransformation(HandleRef self) => Native.Get(self, "Transformation", Defaults.Identity);
		public static void Voice_SetTransformation(HandleRef self, ref global::Engine.Math.AffineTransform transformation) => Native.Set(self, "Transformation", transformation);
		public static global::Engine.Math.Vector3 Voice_GetVelocity(HandleRef self) => Native.Get(self, "Velocity", default(global::Engine.Math.Vector3));
		public static void Voice_SetVelocity(HandleRef self, ref global::Engine.Math.Vector3 velocity) => Native.Set(self, "Velocity", velocity);
		public static float Voice_GetConeInnerAngle(HandleRef self) => Native.Get(self, "ConeInnerAngle", default(float));
		public static void Voice_SetConeInnerAngle(HandleRef self, float angle) => Native.Set(self, "ConeInnerAngle", angle);
		public static float Voice_GetConeOuterAngle(HandleRef self) => Native.Get(self, "ConeOuterAngle", default(float));
		public static void Voice_SetConeOuterAngle(HandleRef self, float angle) => Native.Set(self, "ConeOuterAngle", angle);
		public static void Voice_SetConeAngles(HandleRef self, float innerAngle, float outerAngle) => Native.SetMany(self, "ConeInnerAngle", innerAngle, "ConeOuterAngle", outerAngle);
		public static float Voice_GetConeOuterGain(HandleRef self) => Native.Get(self, "ConeOuterGain", default(float));
		public static void Voice_SetConeOuterGain(HandleRef self, float gain) => Native.Set(self, "ConeOuterGain", gain);
		public static float Voice_GetConeOuterGainHF(HandleRef self) => Native.Get(self, "ConeOuterGainHF", default(float));
		public static void Voice_SetConeOuterGainHF(HandleRef self, float gain) => Native.Set(self, "ConeOuterGainHF", gain);
		public static float Voice_GetPriority(HandleRef self) => Native.Get(self, "Priority", default(float));
		public static void Voice_SetPriority(HandleRef self, float priority) => Native.Set(self, "Priority", priority);
		public static bool Voice_GetLooping(HandleRef self) => Native.Get(self, "Looping", default(bool));
		public static void Voice_SetLooping(HandleRef self, bool looping) => Native.Set(self, "Looping", looping);
		public static float Voice_Pitch_get(HandleRef self) => Native.Get(self, "Pitch", 1f);
		public static void Voice_Pitch_set(HandleRef self, float arg1) => Native.Set(self, "Pitch", arg1);
	}
}
