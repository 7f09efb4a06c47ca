// Stand-in for the native core library (core.dll): the Engine.Graphics functions of TrsTransform, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr TrsTransform_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_TrsTransform(HandleRef self) => Native.Delete(self);
		public static IntPtr new_TrsTransform__SWIG_0(string name) => Native.New("TrsTransform", "Name", name);
		public static IntPtr new_TrsTransform__SWIG_1() => Native.New("TrsTransform");
		public static IntPtr TrsTransform_Clone(HandleRef self) => Native.Clone(self);
		public static global::Engine.Math.Vector3 TrsTransform_GetTranslation(HandleRef self) => Native.Get(self, "Translation", default(global::Engine.Math.Vector3));
		public static void TrsTransform_SetTranslation(HandleRef self, ref global::Engine.Math.Vector3 translation) => Native.Set(self, "Translation", translation);
		public static global::Engine.Math.Quaternion TrsTransform_GetRotationQuaternion(HandleRef self) => Native.Get(self, "RotationQuaternion", Defaults.IdentityRotation);
		public static void TrsTransform_SetRotationQuaternion(HandleRef self, ref global::Engine.Math.Quaternion rotation) => Native.Set(self, "RotationQuaternion", rotation);
		public static global::Engine.Math.Euler TrsTransform_GetRotationEuler(HandleRef self) => Native.Get(self, "RotationEuler", default(global::Engine.Math.Euler));
		public static void TrsTransform_SetRotationEuler(HandleRef self, ref global::Engine.Math.Euler euler) => Native.Set(self, "RotationEuler", euler);
		public static int TrsTransform_GetEulerOrder(HandleRef self) => Native.Get(self, "EulerOrder", default(int));
		public static void TrsTransform_SetEulerOrder(HandleRef self, int order) => Native.Set(self, "EulerOrder", order);
		public static global::Engine.Math.YawPitchRoll TrsTransform_GetRotationYawPitchRoll(HandleRef self) => Native.Get(self, "RotationYawPitchRoll", default(global::Engine.Math.YawPitchRoll));
		public static void TrsTransform_SetRotationYawPitchRoll(HandleRef self, ref global::Engine.Math.YawPitchRoll rotation) => Native.Set(self, "RotationYawPitchRoll", rotation);
		public static global::Engine.Math.Vector3 TrsTransform_GetTarget(HandleRef self) => Native.Get(self, "Target", default(global::Engine.Math.Vector3));
		public static void TrsTransform_SetTarget(HandleRef self, ref global::Engine.Math.Vector3 target) => Native.Set(self, "Target", target);
		public static float TrsTransform_GetRoll(HandleRef self) => Native.Get(self, "Roll", default(float));
		public static void TrsTransform_SetRoll(HandleRef self, float roll) => Native.Set(self, "Roll", roll);
		public static int TrsTransform_GetRotationType(HandleRef self) => Native.Get(self, "RotationType", default(int));
		public static void TrsTransform_SetRotationType(HandleRef self, int type) => Native.Set(self, "RotationType", type);
		public static global::Engine.Math.Matrix3 TrsTransform_GetRotationMatrix(HandleRef self) => Native.Get(self, "RotationMatrix", Defaults.Identity3);
		public static global::Engine.Math.Vector3 TrsTransform_GetScale(HandleRef self) => Native.Get(self, "Scale", default(global::Engine.Math.Vector3));
		public static void TrsTransform_SetScale__SWIG_0(HandleRef self, ref global::Engine.Math.Vector3 scale) => Native.Set(self, "Scale", scale);
		public static void TrsTransform_SetScale__SWIG_1(HandleRef self, float scale) => Native.Set(self, "Scale", scale);
		public static global::Engine.Math.AffineTransform TrsTransform_GetCompositeTransformation(HandleRef self) => Native.Get(self, "CompositeTransformation", Defaults.Identity);
	}
}
