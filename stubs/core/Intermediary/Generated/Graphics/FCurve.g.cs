// Stand-in for the native core library (core.dll): the Engine.Graphics functions of FCurve, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_FCurve(HandleRef self) => Native.Delete(self);
		public static IntPtr new_FCurve__SWIG_0() => Native.New("FCurve");
		public static IntPtr new_FCurve__SWIG_1(int channel) => Native.New("FCurve", "Channel", channel);
		public static IntPtr FCurve_Import(string path) { return Native.Load("FCurve", path); }
		public static IntPtr FCurve_Clone(HandleRef self) => Native.Clone(self);
		public static int FCurve_GetChannel(HandleRef self) => Native.Get(self, "Channel", default(int));
		public static void FCurve_SetChannel(HandleRef self, int channel) => Native.Set(self, "Channel", channel);
		public static int FCurve_GetNumberOfDimensions(HandleRef self) => Native.Get(self, "NumberOfDimensions", default(int));
		public static bool FCurve_InternalHasOwner(HandleRef self) => Native.HasOwner(self);
		public static int FCurve_GetKeyAttributes(HandleRef self) => Native.Get(self, "KeyAttributes", default(int));
		public static float FCurve_GetTime(HandleRef self, int index) => Native.Get(self, "Time", default(float));
		public static float FCurve_GetValue(HandleRef self, int index) => Native.Get(self, Native.Key("Value", index), default(float));
		public static global::Engine.Imaging.Color3 FCurve_GetValueColor3(HandleRef self, int index) => Native.Get(self, Native.Key("ValueColor3", index), default(global::Engine.Imaging.Color3));
		public static global::Engine.Imaging.Color4 FCurve_GetValueColor4(HandleRef self, int index) => Native.Get(self, Native.Key("ValueColor4", index), Defaults.White4);
		public static global::Engine.Math.Vector2 FCurve_GetValueVector2(HandleRef self, int index) => Native.Get(self, Native.Key("ValueVector2", index), default(global::Engine.Math.Vector2));
		public static global::Engine.Math.Vector3 FCurve_GetValueVector3(HandleRef self, int index) => Native.Get(self, Native.Key("ValueVector3", index), default(global::Engine.Math.Vector3));
		public static global::Engine.Math.Vector4 FCurve_GetValueVector4(HandleRef self, int index) => Native.Get(self, Native.Key("ValueVector4", index), default(global::Engine.Math.Vector4));
		public static global::Engine.Math.Quaternion FCurve_GetValueQuaternion(HandleRef self, int index) => Native.Get(self, Native.Key("ValueQuaternion", index), Defaults.IdentityRotation);
		public static global::Engine.Math.Euler FCurve_GetValueEuler(HandleRef self, int index, int order) => Native.Get(self, Native.Key("ValueEuler", index), default(global::Engine.Math.Euler));
		public static global::Engine.Math.YawPitchRoll FCurve_GetValueYawPitchRoll(HandleRef self, int index) => Native.Get(self, Native.Key("ValueYawPitchRoll", index), default(global::Engine.Math.YawPitchRoll));
		public static void FCurve_SetValue(HandleRef self, int index, float arg2) => Native.Set(self, Native.Key("Value", index), arg2);
		public static void FCurve_SetValueColor3(HandleRef self, int index, ref global::Engine.Imaging.Color3 arg2) => Native.Set(self, Native.Key("ValueColor3", index), arg2);
		public static void FCurve_SetValueColor4(HandleRef self, int index, ref global::Engine.Imaging.Color4 arg2) => Native.Set(self, Native.Key("ValueColor4", index), arg2);
		public static void FCurve_SetValueVector2(HandleRef self, int index, ref global::Engine.Math.Vector2 arg2) => Native.Set(self, Native.Key("ValueVector2", index), arg2);
		public static void FCurve_SetValueVector3(HandleRef self, int index, ref global::Engine.Math.Vector3 arg2) => Native.Set(self, Native.Key("ValueVector3", index), arg2);
		public static void FCurve_SetValueVector4(HandleRef self, int index, ref global::Engine.Math.Vector4 arg2) => Native.Set(self, Native.Key("ValueVector4", index), arg2);
		public static void FCurve_SetValueQuaternion(HandleRef self, int index, ref global::Engine.Math.Quaternion arg2) => Native.Set(self, Native.Key("ValueQuaternion", index), arg2);
		public static void FCurve_SetValueEuler(HandleRef self, int index, ref global::Engine.Math.Euler arg2) { }
		public static void FCurve_SetValueYawPitchRoll(HandleRef self, int index, ref global::Engine.Math.YawPitchRoll arg2) => Native.Set(self, Native.Key("ValueYawPitchRoll", index), arg2);
		public static int FCurve_GetInterpolation(HandleRef self, int index) => Native.Get(self, Native.Key("Interpolation", index), default(int));
		public static void FCurve_SetInterpolation__SWIG_0(HandleRef self, int index, int interpolation) => Native.Set(self, Native.Key("Interpolation", index), interpolation);
		public static void FCurve_SetInterpolation__SWIG_1(HandleRef self, int interpolation) { }
		public static float FCurve_GetTension(HandleRef self, int index) => Native.Get(self, Native.Key("Tension", index), default(float));
		public static void FCurve_SetTension(HandleRef self, int index, float arg2) => Native.Set(self, Native.Key("Tension", index), arg2);
		public static float FCurve_GetContinuity(HandleRef self, int index) => Native.Get(self, Native.Key("Continuity", index), default(float));
		public static void FCurve_SetContinuity(HandleRef self, int index, float arg2) => Native.Set(self, Native.Key("Continuity", index), arg2);
		public static float FCurve_GetBias(HandleRef self, int index) => Native.Get(self, Native.Key("Bias", index), default(float));
		public static void FCurve_SetBias(HandleRef self, int index, float arg2) => Native.Set(self, Native.Key("Bias", index), arg2);
		public static float FCurve_GetIncomingTime(HandleRef self, int index) => Native.Get(self, Native.Key("IncomingTime", index), default(float));
		public static void FCurve_SetIncomingTime(HandleRef self, int index, float time) => Native.Set(self, Native.Key("IncomingTime", index), time);
		public static float FCurve_GetIncomingValue(HandleRef self, int index) => Native.Get(self, Native.Key("IncomingValue", index), default(float));
		public static global::Engine.Imaging.Color3 FCurve_GetIncomingValueColor3(HandleRef self, int index) => Native.Get(self, Native.Key("IncomingValueColor3", index), default(global::Engine.Imaging.Color3));
		public static global::Engine.Imaging.Color4 FCurve_GetIncomingValueColor4(HandleRef self, int index) => Native.Get(self, Native.Key("IncomingValueColor4", index), Defaults.White4);
		public static global::Engine.Math.Vector2 FCurve_GetIncomingValueVector2(HandleRef self, int index) => Native.Get(self, Native.Key("IncomingValueVector2", index), default(global::Engine.Math.Vector2));
		public static global::Engine.Math.Vector3 FCurve_GetIncomingValueVector3(HandleRef self, int index) => Native.Get(self, Native.Key("IncomingValueVector3", index), default(global::Engine.Math.Vector3));
		public static global::Engine.Math.Vector4 FCurve_GetIncomingValueVector4(HandleRef self, int index) => Native.Get(self, Native.Key("IncomingValueVector4", index), default(global::Engine.Math.Vector4));
		public static global::Engine.Math.Quaternion FCurve_GetIncomingValueQuaternion(HandleRef self, int index) => Native.Get(self, Native.Key("IncomingValueQuaternion", index), Defaults.IdentityRotation);
		public static global::Engine.Math.Euler FCurve_GetIncomingValueEuler(HandleRef self, int index, int order) => Native.Get(self, Native.Key("IncomingValueEuler", index), default(global::Engine.Math.Euler));
		public static global::Engine.Math.YawPitchRoll FCurve_GetIncomingValueYawPitchRoll(HandleRef self, int index) => Native.Get(self, Native.Key("IncomingValueYawPitchRoll", index), default(global::Engine.Math.YawPitchRoll));
		public static void FCurve_SetIncomingValue(HandleRef self, int index, float arg2) => Native.Set(self, Native.Key("IncomingValue", index), arg2);
		public static void FCurve_SetIncomingValueColor3(HandleRef self, int index, ref global::Engine.Imaging.Color3 arg2) => Native.Set(self, Native.Key("IncomingValueColor3", index), arg2);
		public static void FCurve_SetIncomingValueColor4(HandleRef self, int index, ref global::Engine.Imaging.Color4 arg2) => Native.Set(self, Native.Key("IncomingValueColor4", index), arg2);
		public static void FCurve_SetIncomingValueVector2(HandleRef self, int index, ref global::Engine.Math.Vector2 arg2) => Native.Set(self, Native.Key("IncomingValueVector2", index), arg2);
		public static void FCurve_SetIncomingValueVector3(HandleRef self, int index, ref global::Engine.Math.Vector3 arg2) => Native.Set(self, Native.Key("IncomingValueVector3", index), arg2);
		public static void FCurve_SetIncomingValueVector4(HandleRef self, int index, ref global::Engine.Math.Vector4 arg2) => Native.Set(self, Native.Key("IncomingValueVector4", index), arg2);
		public static void FCurve_SetIncomingValueQuaternion(HandleRef self, int index, ref global::Engine.Math.Quaternion arg2) => Native.Set(self, Native.Key("IncomingValueQuaternion", index), arg2);
		public static void FCurve_SetIncomingValueEuler(HandleRef self, int index, ref global::Engine.Math.Euler arg2) { }
		public static void FCurve_SetIncomingValueYawPitchRoll(HandleRef self, int index, ref global::Engine.Math.YawPitchRoll arg2) => Native.Set(self, Native.Key("IncomingValueYawPitchRoll", index), arg2);
		public static float FCurve_GetOutgoingTime(HandleRef self, int index) => Native.Get(self, Native.Key("OutgoingTime", index), default(float));
		public static void FCurve_SetOutgoingTime(HandleRef self, int index, float time) => Native.Set(self, Native.Key("OutgoingTime", index), time);
		public static float FCurve_GetOutgoingValue(HandleRef self, int index) => Native.Get(self, Native.Key("OutgoingValue", index), default(float));
		public static global::Engine.Imaging.Color3 FCurve_GetOutgoingValueColor3(HandleRef self, int index) => Native.Get(self, Native.Key("OutgoingValueColor3", index), default(global::Engine.Imaging.Color3));
		public static global::Engine.Imaging.Color4 FCurve_GetOutgoingValueColor4(HandleRef self, int index) => Native.Get(self, Native.Key("OutgoingValueColor4", index), Defaults.White4);
		public static global::Engine.Math.Vector2 FCurve_GetOutgoingValueVector2(HandleRef self, int index) => Native.Get(self, Native.Key("OutgoingValueVector2", index), default(global::Engine.Math.Vector2));
		public static global::Engine.Math.Vector3 FCurve_GetOutgoingValueVector3(HandleRef self, int index) => Native.Get(self, Native.Key("OutgoingValueVector3", index), default(global::Engine.Math.Vector3));
		public static global::Engine.Math.Vector4 FCurve_GetOutgoingValueVector4(HandleRef self, int index) => Native.Get(self, Native.Key("OutgoingValueVector4", index), default(global::Engine.Math.Vector4));
		public static global::Engine.Math.Quaternion FCurve_GetOutgoingValueQuaternion(HandleRef self, int index) => Native.Get(self, Native.Key("OutgoingValueQuaternion", index), Defaults.IdentityRotation);
		public static global::Engine.Math.Euler FCurve_GetOutgoingValueEuler(HandleRef self, int index, int order) => Native.Get(self, Native.Key("OutgoingValueEuler", index), default(global::Engine.Math.Euler));
		public static global::Engine.Math.YawPitchRoll FCurve_GetOutgoingValueYawPitchRoll(HandleRef self, int index) => Native.Get(self, Native.Key("OutgoingValueYawPitchRoll", index), default(global::Engine.Math.YawPitchRoll));
		public static void FCurve_SetOutgoingValue(HandleRef self, int index, float arg2) => Native.Set(self, Native.Key("OutgoingValue", index), arg2);
		public static void FCurve_SetOutgoingValueColor3(HandleRef self, int index, ref global::Engine.Imaging.Color3 arg2) => Native.Set(self, Native.Key("OutgoingValueColor3", index), arg2);
		public static void FCurve_SetOutgoingValueColor4(HandleRef self, int index, ref global::Engine.Imaging.Color4 arg2) => Native.Set(self, Native.Key("OutgoingValueColor4", index), arg2);
		public static void FCurve_SetOutgoingValueVector2(HandleRef self, int index, ref global::Engine.Math.Vector2 arg2) => Native.Set(self, Native.Key("OutgoingValueVector2", index), arg2);
		public static void FCurve_SetOutgoingValueVector3(HandleRef self, int index, ref global::Engine.Math.Vector3 arg2) => Native.Set(self, Native.Key("OutgoingValueVector3", index), arg2);
		public static void FCurve_SetOutgoingValueVector4(HandleRef self, int index, ref global::Engine.Math.Vector4 arg2) => Native.Set(self, Native.Key("OutgoingValueVector4", index), arg2);
		public static void FCurve_SetOutgoingValueQuaternion(HandleRef self, int index, ref global::Engine.Math.Quaternion arg2) => Native.Set(self, Native.Key("OutgoingValueQuaternion", index), arg2);
		public static void FCurve_SetOutgoingValueEuler(HandleRef self, int index, ref global::Engine.Math.Euler arg2) { }
		public static void FCurve_SetOutgoingValueYawPitchRoll(HandleRef self, int index, ref global::Engine.Math.YawPitchRoll arg2) => Native.Set(self, Native.Key("OutgoingValueYawPitchRoll", index), arg2);
		public static int FCurve_GetKeyCount(HandleRef self) => Native.Count(self, "Key");
		public static void FCurve_AddKey__SWIG_0(HandleRef self, float time, float arg2, int interpolation) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation));
		public static void FCurve_AddKey__SWIG_1(HandleRef self, float time, float arg2, int interpolation, float incoming, float outgoing) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, incoming, outgoing));
		public static void FCurve_AddKey__SWIG_2(HandleRef self, float time, float arg2, int interpolation, float incomingTime, float incomingValue, float outgoingTime, float outgoingValue) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, incomingTime, incomingValue, outgoingTime, outgoingValue));
		public static void FCurve_AddKey__SWIG_3(HandleRef self, float time, float arg2, int interpolation, float tension, float continuity, float bias) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, tension, continuity, bias));
		public static void FCurve_AddKey__SWIG_4(HandleRef self, float time, ref global::Engine.Imaging.Color3 arg2, int interpolation) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation));
		public static void FCurve_AddKey__SWIG_5(HandleRef self, float time, ref global::Engine.Imaging.Color3 arg2, int interpolation, ref global::Engine.Imaging.Color3 incoming, ref global::Engine.Imaging.Color3 outgoing) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, incoming, outgoing));
		public static void FCurve_AddKey__SWIG_6(HandleRef self, float time, ref global::Engine.Imaging.Color3 arg2, int interpolation, float incomingTime, ref global::Engine.Imaging.Color3 incomingValue, float outgoingTime, ref global::Engine.Imaging.Color3 outgoingValue) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, incomingTime, incomingValue, outgoingTime, outgoingValue));
		public static void FCurve_AddKey__SWIG_7(HandleRef self, float time, ref global::Engine.Imaging.Color3 arg2, int interpolation, float tension, float continuity, float bias) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, tension, continuity, bias));
		public static void FCurve_AddKey__SWIG_8(HandleRef self, float time, ref global::Engine.Imaging.Color4 arg2, int interpolation) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation));
		public static void FCurve_AddKey__SWIG_9(HandleRef self, float time, ref global::Engine.Imaging.Color4 arg2, int interpolation, ref global::Engine.Imaging.Color4 incoming, ref global::Engine.Imaging.Color4 outgoing) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, incoming, outgoing));
		public static void FCurve_AddKey__SWIG_10(HandleRef self, float time, ref global::Engine.Imaging.Color4 arg2, int interpolation, float incomingTime, ref global::Engine.Imaging.Color4 incomingValue, float outgoingTime, ref global::Engine.Imaging.Color4 outgoingValue) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, incomingTime, incomingValue, outgoingTime, outgoingValue));
		public static void FCurve_AddKey__SWIG_11(HandleRef self, float time, ref global::Engine.Imaging.Color4 arg2, int interpolation, float tension, float continuity, float bias) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, tension, continuity, bias));
		public static void FCurve_AddKey__SWIG_12(HandleRef self, float time, ref global::Engine.Math.Vector2 arg2, int interpolation) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation));
		public static void FCurve_AddKey__SWIG_13(HandleRef self, float time, ref global::Engine.Math.Vector2 arg2, int interpolation, ref global::Engine.Math.Vector2 incoming, ref global::Engine.Math.Vector2 outgoing) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, incoming, outgoing));
		public static void FCurve_AddKey__SWIG_14(HandleRef self, float time, ref global::Engine.Math.Vector2 arg2, int interpolation, float incomingTime, ref global::Engine.Math.Vector2 incomingValue, float outgoingTime, ref global::Engine.Math.Vector2 outgoingValue) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, incomingTime, incomingValue, outgoingTime, outgoingValue));
		public static void FCurve_AddKey__SWIG_15(HandleRef self, float time, ref global::Engine.Math.Vector2 arg2, int interpolation, float tension, float continuity, float bias) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, tension, continuity, bias));
		public static void FCurve_AddKey__SWIG_16(HandleRef self, float time, ref global::Engine.Math.Vector3 arg2, int interpolation) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation));
		public static void FCurve_AddKey__SWIG_17(HandleRef self, float time, ref global::Engine.Math.Vector3 arg2, int interpolation, ref global::Engine.Math.Vector3 incoming, ref global::Engine.Math.Vector3 outgoing) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, incoming, outgoing));
		public static void FCurve_AddKey__SWIG_18(HandleRef self, float time, ref global::Engine.Math.Vector3 arg2, int interpolation, float incomingTime, ref global::Engine.Math.Vector3 incomingValue, float outgoingTime, ref global::Engine.Math.Vector3 outgoingValue) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, incomingTime, incomingValue, outgoingTime, outgoingValue));
		public static void FCurve_AddKey__SWIG_19(HandleRef self, float time, ref global::Engine.Math.Vector3 arg2, int interpolation, float tension, float continuity, float bias) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, tension, continuity, bias));
		public static void FCurve_AddKey__SWIG_20(HandleRef self, float time, ref global::Engine.Math.Vector4 arg2, int interpolation) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation));
		public static void FCurve_AddKey__SWIG_21(HandleRef self, float time, ref global::Engine.Math.Vector4 arg2, int interpolation, ref global::Engine.Math.Vector4 incoming, ref global::Engine.Math.Vector4 outgoing) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, incoming, outgoing));
		public static void FCurve_AddKey__SWIG_22(HandleRef self, float time, ref global::Engine.Math.Vector4 arg2, int interpolation, float incomingTime, ref global::Engine.Math.Vector4 incomingValue, float outgoingTime, ref global::Engine.Math.Vector4 outgoingValue) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, incomingTime, incomingValue, outgoingTime, outgoingValue));
		public static void FCurve_AddKey__SWIG_23(HandleRef self, float time, ref global::Engine.Math.Vector4 arg2, int interpolation, float tension, float continuity, float bias) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, tension, continuity, bias));
		public static void FCurve_AddKey__SWIG_24(HandleRef self, float time, ref global::Engine.Math.Quaternion arg2, int interpolation) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation));
		public static void FCurve_AddKey__SWIG_25(HandleRef self, float time, ref global::Engine.Math.Quaternion arg2, int interpolation, ref global::Engine.Math.Quaternion incoming, ref global::Engine.Math.Quaternion outgoing) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, incoming, outgoing));
		public static void FCurve_AddKey__SWIG_26(HandleRef self, float time, ref global::Engine.Math.Quaternion arg2, int interpolation, float incomingTime, ref global::Engine.Math.Quaternion incomingValue, float outgoingTime, ref global::Engine.Math.Quaternion outgoingValue) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, incomingTime, incomingValue, outgoingTime, outgoingValue));
		public static void FCurve_AddKey__SWIG_27(HandleRef self, float time, ref global::Engine.Math.Quaternion arg2, int interpolation, float tension, float continuity, float bias) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, tension, continuity, bias));
		public static void FCurve_AddKey__SWIG_28(HandleRef self, float time, ref global::Engine.Math.Euler arg2, int interpolation) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation));
		public static void FCurve_AddKey__SWIG_29(HandleRef self, float time, ref global::Engine.Math.Euler arg2, int interpolation, ref global::Engine.Math.Euler incoming, ref global::Engine.Math.Euler outgoing) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, incoming, outgoing));
		public static void FCurve_AddKey__SWIG_30(HandleRef self, float time, ref global::Engine.Math.Euler arg2, int interpolation, float incomingTime, ref global::Engine.Math.Euler incomingValue, float outgoingTime, ref global::Engine.Math.Euler outgoingValue) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, incomingTime, incomingValue, outgoingTime, outgoingValue));
		public static void FCurve_AddKey__SWIG_31(HandleRef self, float time, ref global::Engine.Math.Euler arg2, int interpolation, float tension, float continuity, float bias) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, tension, continuity, bias));
		public static void FCurve_AddKey__SWIG_32(HandleRef self, float time, ref global::Engine.Math.YawPitchRoll arg2, int interpolation) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation));
		public static void FCurve_AddKey__SWIG_33(HandleRef self, float time, ref global::Engine.Math.YawPitchRoll arg2, int interpolation, ref global::Engine.Math.YawPitchRoll incoming, ref global::Engine.Math.YawPitchRoll outgoing) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, incoming, outgoing));
		public static void FCurve_AddKey__SWIG_34(HandleRef self, float time, ref global::Engine.Math.YawPitchRoll arg2, int interpolation, float incomingTime, ref global::Engine.Math.YawPitchRoll incomingValue, float outgoingTime, ref global::Engine.Math.YawPitchRoll outgoingValue) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, incomingTime, incomingValue, outgoingTime, outgoingValue));
		public static void FCurve_AddKey__SWIG_35(HandleRef self, float time, ref global::Engine.Math.YawPitchRoll arg2, int interpolation, float tension, float continuity, float bias) => Native.AddValue(self, "Key", Native.Tuple(time, arg2, interpolation, tension, continuity, bias));
		public static void FCurve_RemoveKeyAt(HandleRef self, int index) => Native.RemoveAt(self, "Key", index);
		public static void FCurve_ClearKeys(HandleRef self) => Native.Clear(self, "Key");
		public static void FCurve_TranslateKeys(HandleRef self, float timeOffset, float valueOffset) { }
		public static void FCurve_ScaleKeys__SWIG_0(HandleRef self, float timeFactor, float valueFactor) { }
		public static void FCurve_ScaleKeys__SWIG_1(HandleRef self, float timeFactor, float timeOrigin, float valueFactor, float valueOrigin) { }
		public static bool FCurve_ReduceKeys__SWIG_0(HandleRef self) { return Native.Get(self, "ReduceKeys", default(bool)); }
		public static bool FCurve_ReduceKeys__SWIG_1(HandleRef self, float tolerance) { return Native.Get(self, "ReduceKeys", default(bool)); }
		public static bool FCurve_ReduceKeys__SWIG_2(HandleRef self, float tolerance, bool trimStart, bool trimEnd) { return Native.Get(self, "ReduceKeys", default(bool)); }
		public static void FCurve_Trim(HandleRef self, float minTime, float maxTime) { }
		public static void FCurve_AppendComponents(HandleRef self, HandleRef curve) => Native.Add(self, "Component", curve, false);
		public static int FCurve_GetExtrapolationBeforeStart(HandleRef self) => Native.Get(self, "ExtrapolationBeforeStart", default(int));
		public static int FCurve_GetExtrapolationAfterEnd(HandleRef self) => Native.Get(self, "ExtrapolationAfterEnd", default(int));
		public static void FCurve_SetExtrapolationBeforeStart(HandleRef self, int extrapolation) => Native.Set(self, "ExtrapolationBeforeStart", extrapolation);
		public static void FCurve_SetExtrapolationAfterEnd(HandleRef self, int extrapolation) => Native.Set(self, "ExtrapolationAfterEnd", extrapolation);
		public static void FCurve_SetExtrapolation__SWIG_0(HandleRef self, int extrapolation) => Native.Set(self, "Extrapolation", extrapolation);
		public static void FCurve_SetExtrapolation__SWIG_1(HandleRef self, int extrapolationBefore, int extrapolationAfter) => Native.SetMany(self, "Extrapolation.ExtrapolationBefore", extrapolationBefore, "Extrapolation.ExtrapolationAfter", extrapolationAfter);
		public static float FCurve_Interpolate(HandleRef self, float time) { return Native.Get(self, "Interpolate", default(float)); }
		public static global::Engine.Imaging.Color3 FCurve_InterpolateColor3(HandleRef self, float time) { return Native.Get(self, "InterpolateColor3", default(global::Engine.Imaging.Color3)); }
		public static global::Engine.Imaging.Color4 FCurve_InterpolateColor4(HandleRef self, float time) { return Native.Get(self, "InterpolateColor4", Defaults.White4); }
		public static global::Engine.Math.Vector2 FCurve_InterpolateVector2(HandleRef self, float time) { return Native.Get(self, "InterpolateVector2", default(global::Engine.Math.Vector2)); }
		public static global::Engine.Math.Vector3 FCurve_InterpolateVector3(HandleRef self, float time) { return Native.Get(self, "InterpolateVector3", default(global::Engine.Math.Vector3)); }
		public static global::Engine.Math.Vector4 FCurve_InterpolateVector4(HandleRef self, float time) { return Native.Get(self, "InterpolateVector4", default(global::Engine.Math.Vector4)); }
		public static global::Engine.Math.Quaternion FCurve_InterpolateQuaternion(HandleRef self, float time) { return Native.Get(self, "InterpolateQuaternion", Defaults.IdentityRotation); }
		public static global::Engine.Math.Euler FCurve_InterpolateEuler(HandleRef self, float time, int order) { return Native.Get(self, "InterpolateEuler", default(global::Engine.Math.Euler)); }
		public static global::Engine.Math.YawPitchRoll FCurve_InterpolateYawPitchRoll(HandleRef self, float time) { return Native.Get(self, "InterpolateYawPitchRoll", default(global::Engine.Math.YawPitchRoll)); }
	}
}
