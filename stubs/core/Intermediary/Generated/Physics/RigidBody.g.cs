// Stand-in for the native core library (core.dll): the Engine.Physics functions of RigidBody, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Physics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr RigidBody_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_RigidBody(HandleRef self) => Native.Delete(self);
		public static IntPtr RigidBody_GetOwner(HandleRef self) => Native.Owner(self);
		public static IntPtr new_RigidBody__SWIG_4(string name, int rigidBodyType, IntPtr[] cPtrs, int arg3) => Native.New("RigidBody", "Name", name, "RigidBodyType", rigidBodyType, Native.List("Shape", cPtrs, arg3));
		public static IntPtr new_RigidBody__SWIG_0(string name) => Native.New("RigidBody", "Name", name);
		public static IntPtr new_RigidBody__SWIG_1() => Native.New("RigidBody");
		public static IntPtr RigidBody_FromCollider__SWIG_0(HandleRef collider) { return Native.Produce("RigidBody", collider); }
		public static IntPtr RigidBody_Clone(HandleRef self) => Native.Clone(self);
		public static void RigidBody_SetRigidBodyType(HandleRef self, int @int) => Native.Set(self, "RigidBodyType", @int);
		public static void RigidBody_SetSimulationEnabled(HandleRef self, bool simulation) => Native.Set(self, "SimulationEnabled", simulation);
		public static bool RigidBody_GetAutoSleep(HandleRef self) => Native.Get(self, "AutoSleep", default(bool));
		public static void RigidBody_SetAutoSleep(HandleRef self, bool autoSleep) => Native.Set(self, "AutoSleep", autoSleep);
		public static bool RigidBody_InternalIsSleeping(HandleRef self) => Native.Get(self, "Sleeping", default(bool));
		public static void RigidBody_WakeUp(HandleRef self) { }
		public static void RigidBody_SetInfluencedByGravity(HandleRef self, bool gravity) => Native.Set(self, "InfluencedByGravity", gravity);
		public static void RigidBody_SetMass(HandleRef self, float mass) => Native.Set(self, "Mass", mass);
		public static global::Engine.Math.AffineTransform RigidBody_GetCenterOfMassTransformation(HandleRef self) => Native.Get(self, "CenterOfMassTransformation", Defaults.Identity);
		public static global::Engine.Math.Matrix3 RigidBody_GetCenterOfMassOrientation(HandleRef self) => Native.Get(self, "CenterOfMassOrientation", Defaults.Identity3);
		public static global::Engine.Math.Vector3 RigidBody_GetCenterOfMassPosition(HandleRef self) => Native.Get(self, "CenterOfMassPosition", default(global::Engine.Math.Vector3));
		public static void RigidBody_SetCenterOfMassTransformation__SWIG_0(HandleRef self, ref global::Engine.Math.AffineTransform matrix) => Native.Set(self, "CenterOfMassTransformation", matrix);
		public static void RigidBody_SetCenterOfMassTransformation__SWIG_1(HandleRef self, ref global::Engine.Math.AffineTransform matrix, bool orthogonalMatrix) => Native.Set(self, "CenterOfMassTransformation", matrix);
		public static void RigidBody_SetCenterOfMassOrientation__SWIG_0(HandleRef self, ref global::Engine.Math.Matrix3 matrix) => Native.Set(self, "CenterOfMassOrientation", matrix);
		public static void RigidBody_SetCenterOfMassOrientation__SWIG_1(HandleRef self, ref global::Engine.Math.Matrix3 matrix, bool orthogonalMatrix) => Native.Set(self, "CenterOfMassOrientation", matrix);
		public static void RigidBody_SetCenterOfMassPosition(HandleRef self, ref global::Engine.Math.Vector3 vector) => Native.Set(self, "CenterOfMassPosition", vector);
		public static global::Engine.Math.Vector3 RigidBody_GetLinearVelocity(HandleRef self) => Native.Get(self, "LinearVelocity", default(global::Engine.Math.Vector3));
		public static global::Engine.Math.Vector3 RigidBody_GetAngularVelocity(HandleRef self) => Native.Get(self, "AngularVelocity", default(global::Engine.Math.Vector3));
		public static void RigidBody_SetLinearVelocity(HandleRef self, ref global::Engine.Math.Vector3 velocity) => Native.Set(self, "LinearVelocity", velocity);
		public static void RigidBody_SetAngularVelocity(HandleRef self, ref global::Engine.Math.Vector3 velocity) => Native.Set(self, "AngularVelocity", velocity);
		public static void RigidBody_SetLinearFactor(HandleRef self, ref global::Engine.Math.Vector3 factor) => Native.Set(self, "LinearFactor", factor);
		public static void RigidBody_SetAngularFactor(HandleRef self, ref global::Engine.Math.Vector3 factor) => Native.Set(self, "AngularFactor", factor);
		public static float RigidBody_GetLinearDamping(HandleRef self) => Native.Get(self, "LinearDamping", default(float));
		public static void RigidBody_SetLinearDamping(HandleRef self, float damping) => Native.Set(self, "LinearDamping", damping);
		public static float RigidBody_GetAngularDamping(HandleRef self) => Native.Get(self, "AngularDamping", default(float));
		public static void RigidBody_SetAngularDamping(HandleRef self, float damping) => Native.Set(self, "AngularDamping", damping);
		public static global::Engine.Math.Vector3 RigidBody_GetForce(HandleRef self) => Native.Get(self, "Force", default(global::Engine.Math.Vector3));
		public static void RigidBody_SetForce(HandleRef self, ref global::Engine.Math.Vector3 force) => Native.Set(self, "Force", force);
		public static global::Engine.Math.Vector3 RigidBody_GetTorque(HandleRef self) => Native.Get(self, "Torque", default(global::Engine.Math.Vector3));
		public static void RigidBody_SetTorque(HandleRef self, ref global::Engine.Math.Vector3 torque) => Native.Set(self, "Torque", torque);
		public static void RigidBody_ApplyAngularImpulse(HandleRef self, ref global::Engine.Math.Vector3 torque) { }
	}
}
