// Stand-in for the native core library (core.dll): the Engine.Physics functions of CollisionSpace, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Physics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_CollisionSpace(HandleRef self) => Native.Delete(self);
		public static IntPtr CollisionSpace_Clone(HandleRef self) => Native.Clone(self);
		public static void CollisionSpace_Draw(HandleRef self, HandleRef drawer, bool drawBounds, bool drawColliders, bool drawConstraints, bool drawContactPoints, bool drawVelocities) { }
		public static IntPtr CollisionSpace_CastRay(HandleRef self, ref global::Engine.Math.Segment segment, int mode, HandleRef exclude, int category, int mask, out global::Engine.Physics.ContactPoint contactPoint) { contactPoint = default; return Native.GetRef(self, "CastRay"); }
		public static int CollisionSpace_GetColliderCount(HandleRef self) => Native.Count(self, "Collider");
		public static IntPtr CollisionSpace_GetCollider(HandleRef self, int index) => Native.Item(self, "Collider", index);
		public static void CollisionSpace_AddCollider(HandleRef self, HandleRef collider) => Native.Add(self, "Collider", collider, true);
		public static bool CollisionSpace_RemoveCollider(HandleRef self, HandleRef collider) => Native.Remove(self, "Collider", collider, true);
	}
}
