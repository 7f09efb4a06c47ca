// Stand-in for the native core library (core.dll): the Engine.Physics functions of DynamicsWorld, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Physics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr DynamicsWorld_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_DynamicsWorld(HandleRef self) => Native.Delete(self);
		public static IntPtr new_DynamicsWorld__SWIG_0(string name) => Native.New("DynamicsWorld", "Name", name);
		public static IntPtr new_DynamicsWorld__SWIG_1() => Native.New("DynamicsWorld");
		public static IntPtr DynamicsWorld_FromCollisionSpace(HandleRef space) { return Native.Produce("DynamicsWorld", space); }
		public static IntPtr DynamicsWorld_Clone(HandleRef self) => Native.Clone(self);
		public static int DynamicsWorld_GetRigidBodyCount(HandleRef self) => Native.Count(self, "RigidBody");
		public static int DynamicsWorld_GetIndexOfRigidBody(HandleRef self, HandleRef body) => Native.IndexOf(self, "RigidBody", body);
		public static IntPtr DynamicsWorld_GetRigidBody(HandleRef self, int index) => Native.Item(self, "RigidBody", index);
		public static IntPtr DynamicsWorld_FindRigidBody(HandleRef self, string name) => Native.FindItem(self, "RigidBody", name);
		public static void DynamicsWorld_AddRigidBody(HandleRef self, HandleRef rigidBody) => Native.Add(self, "RigidBody", rigidBody, true);
		public static bool DynamicsWorld_RemoveRigidBody(HandleRef self, HandleRef rigidBody) => Native.Remove(self, "RigidBody", rigidBody, true);
		public static void DynamicsWorld_RemoveRigidBodyAt(HandleRef self, int index) => Native.RemoveAt(self, "RigidBody", index);
		public static void DynamicsWorld_ClearRigidBodies(HandleRef self) => Native.Clear(self, "RigidBody");
		public static global::Engine.Math.Vector3 DynamicsWorld_GetGravity(HandleRef self) => Native.Get(self, "Gravity", default(global::Engine.Math.Vector3));
		public static void DynamicsWorld_SetGravity(HandleRef self, ref global::Engine.Math.Vector3 gravity) => Native.Set(self, "Gravity", gravity);
		public static void DynamicsWorld_SetSimulationPeriod(HandleRef self, double period) => Native.Set(self, "SimulationPeriod", period);
		public static void DynamicsWorld_SetMaxNumberOfIterations(HandleRef self, int nIterationsMax) => Native.Set(self, "MaxNumberOfIterations", nIterationsMax);
		public static float DynamicsWorld_GetTime(HandleRef self) => Native.Get(self, "Time", default(float));
		public static global::Engine.Physics.DynamicsWorld.InternalTickDelegate DynamicsWorld_GetTickCallback(HandleRef self) => Native.Get(self, "TickCallback", default(global::Engine.Physics.DynamicsWorld.InternalTickDelegate));
		public static void DynamicsWorld_SetTickCallback(HandleRef self, global::Engine.Physics.DynamicsWorld.InternalTickDelegate tickCallback) => Native.Set(self, "TickCallback", tickCallback);
		public static global::Engine.Physics.InternalCollisionDelegate DynamicsWorld_GetCollisionCallback(HandleRef self) => Native.Get(self, "CollisionCallback", default(global::Engine.Physics.InternalCollisionDelegate));
		public static void DynamicsWorld_SetCollisionCallback(HandleRef self, global::Engine.Physics.InternalCollisionDelegate collisionCallback) => Native.Set(self, "CollisionCallback", collisionCallback);
	}
}
