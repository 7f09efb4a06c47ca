// Stand-in for the native core library (core.dll): the type ids the Engine.Physics wrappers ask for
// to build the wrapper of an object's real class. It replaces Physics/TypeId.cs, whose functions
// are entry points of core.dll.
namespace Engine.Physics
{
	using System;
	using Engine.CoreStandIn;

	/// <summary>
	/// Type ids of colliders, rigid bodies and collision spaces, and of the spatial objects
	/// colliders are linked to.
	/// </summary>
	internal static class TypeId
	{
		private static readonly TypeIds colliders_ = new TypeIds(1, "Collider", "Ghost", "RigidBody", "Vehicle", "Airplane");
		private static readonly TypeIds rigidBodies_ = new TypeIds(1, "RigidBody", "Vehicle", "Airplane");
		private static readonly TypeIds collisionSpaces_ = new TypeIds(1, "CollisionSpace", "DynamicsWorld");

		public static int GetColliderTypeId(IntPtr ptr)
		{
			return colliders_.Of(ptr);
		}

		public static int GetRigidBodyTypeId(IntPtr ptr)
		{
			return rigidBodies_.Of(ptr);
		}

		public static int GetCollisionSpaceTypeId(IntPtr ptr)
		{
			return collisionSpaces_.Of(ptr);
		}

		public static int GetSpatialObjectTypeId(IntPtr ptr)
		{
			return global::Engine.Graphics.TypeId.GetSpatialObjectTypeId(ptr);
		}
	}
}
