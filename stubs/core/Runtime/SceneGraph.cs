// Stand-in for the native core library (core.dll): the scene graph's computed results (local, world
// and relative transforms in each reference frame, time propagation, bounds), shared by the
// hand-written Engine.Graphics and Engine.Physics functions.
namespace Engine.CoreStandIn
{
	using System;
	using System.Collections.Generic;
	using Engine.Math;

	/// <summary>
	/// Transforms, time and bounds of spatial objects. Transforms are for row vectors:
	/// world = Concat(local, world of the frame the local transformation is given in).
	/// </summary>
	internal static class SceneGraph
	{
		/// <summary>
		/// ReferenceFrame values: Null (the object's own frame: its parent, else its owner),
		/// Owner and World.
		/// </summary>
		internal const int NullFrame = 0, OwnerFrame = 1, WorldFrame = 2;

		/// <summary>
		/// Deeper chains than this are taken as a cycle and end at the world.
		/// </summary>
		private const int MaxDepth = 256;

		private static readonly HashSet<string> spatialKinds_ = new HashSet<string>(StringComparer.Ordinal)
		{
			"SpatialObject", "Projector", "Camera", "Light", "Joint", "Bone", "NullObject", "Aggregate", "Scene", "GeometricObject", "RiggedObject",
		};

		/// <summary>
		/// True for the objects of the SpatialObject family.
		/// </summary>
		internal static bool IsSpatial(NativeObject target)
		{
			return target != null && !target.Deleted && spatialKinds_.Contains(target.Kind);
		}

		/// <summary>
		/// A property of an object, or the default when it was never set.
		/// </summary>
		internal static T Value<T>(NativeObject target, string key, T defaultValue)
		{
			object value;
			if(target == null || !target.Bag.TryGetValue(key, out value) || value == null)
				return defaultValue;

			return Native.Convert(value, defaultValue);
		}

		/// <summary>
		/// The parent, or null.
		/// </summary>
		internal static NativeObject Parent(NativeObject target)
		{
			NativeObject parent = Value<NativeObject>(target, "Parent", null);
			return parent == null || parent.Deleted ? null : parent;
		}

		/// <summary>
		/// The owner when it is a spatial object (the aggregate or rigged object holding this one),
		/// or null.
		/// </summary>
		internal static NativeObject SpatialOwner(NativeObject target)
		{
			return target != null && IsSpatial(target.Owner) ? target.Owner : null;
		}

		/// <summary>
		/// The local transformation: relative to the frame the object's ReferenceFrame names.
		/// </summary>
		internal static AffineTransform Local(NativeObject target)
		{
			return Value(target, "Transformation", AffineTransform.Identity);
		}

		internal static void SetLocal(NativeObject target, AffineTransform transformation)
		{
			if(target != null)
				target.Bag["Transformation"] = transformation;
		}

		/// <summary>
		/// The world transformation of the object.
		/// </summary>
		internal static AffineTransform World(NativeObject target)
		{
			return World(target, 0);
		}

		private static AffineTransform World(NativeObject target, int depth)
		{
			if(target == null || depth > MaxDepth)
				return AffineTransform.Identity;

			return AffineTransform.Concat(Local(target), ReferenceWorld(target, depth));
		}

		/// <summary>
		/// The world transformation of the frame the object's local transformation is given in:
		/// the world for World, the owner for Owner, else the parent or, for a root, the owner.
		/// </summary>
		internal static AffineTransform ReferenceWorld(NativeObject target)
		{
			return ReferenceWorld(target, 0);
		}

		private static AffineTransform ReferenceWorld(NativeObject target, int depth)
		{
			int frame = Value(target, "ReferenceFrame", NullFrame);
			if(frame == WorldFrame)
				return AffineTransform.Identity;

			NativeObject reference = frame == OwnerFrame ? null : Parent(target);
			if(reference == null)
				reference = SpatialOwner(target);

			return reference == null ? AffineTransform.Identity : World(reference, depth + 1);
		}

		/// <summary>
		/// Makes the object's world transformation the given one, keeping its reference frame.
		/// </summary>
		internal static void SetWorld(NativeObject target, AffineTransform world)
		{
			SetLocal(target, AffineTransform.Concat(world, AffineTransform.Inverse(ReferenceWorld(target))));
		}

		/// <summary>
		/// The transformation relative to a frame: World gives the world transformation, Owner
		/// the one relative to the owner, Null the local one.
		/// </summary>
		internal static AffineTransform InFrame(NativeObject target, int frame)
		{
			switch(frame)
			{
				case WorldFrame:
					return World(target);

				case OwnerFrame:
					NativeObject owner = SpatialOwner(target);
					AffineTransform world = World(target);
					return owner == null ? world : AffineTransform.Concat(world, AffineTransform.Inverse(World(owner)));

				default:
					return Local(target);
			}
		}

		// ------------------------------------------------------------------ time

		/// <summary>
		/// Sets an object's time, hands it to its controllers, and passes it on to its animated
		/// children and to the animated root objects it owns, each at
		/// (time + TimeOffset) · TimeScaleFactor.
		/// </summary>
		internal static void SetTime(NativeObject target, float time)
		{
			SetTime(target, time, new HashSet<NativeObject>());
		}

		private static void SetTime(NativeObject target, float time, HashSet<NativeObject> visited)
		{
			if(target == null || !visited.Add(target))
				return;

			target.Bag["Time"] = time;

			foreach(object item in Native.ListOf(target, "Controller"))
				SetControllerTime(item as NativeObject, time);

			List<NativeObject> next = new List<NativeObject>();
			foreach(object item in Native.ListOf(target, "Child"))
				next.Add(item as NativeObject);

			foreach(NativeObject item in target.Owned)
				if(IsSpatial(item) && Parent(item) == null)
					next.Add(item);

			foreach(NativeObject item in next)
			{
				if(IsSpatial(item) && Value(item, "Animated", false))
					SetTime(item, (time + Value(item, "TimeOffset", 0f)) * Value(item, "TimeScaleFactor", 1f), visited);
			}
		}

		/// <summary>
		/// A controller takes its object's time; an animation shifts and scales it by its own
		/// offset and factor, and a motion mixer hands it to its animations.
		/// </summary>
		private static void SetControllerTime(NativeObject controller, float time)
		{
			if(controller == null || controller.Deleted)
				return;

			if(controller.Kind == "Animation")
				time = (time + Value(controller, "TimeOffset", 0f)) * Value(controller, "TimeScaleFactor", 1f);

			controller.Bag["Time"] = time;

			if(controller.Kind == "MotionMixer")
				foreach(object item in Native.ListOf(controller, "Animation"))
					SetControllerTime(item as NativeObject, time);
		}

		// ------------------------------------------------------------------ bounds

		/// <summary>
		/// The bounds in the object's own space: the bounds set on it, else those of what it holds
		/// (the meshes of its geometries, or the objects of an aggregate in the aggregate's space).
		/// Empty when it holds nothing with a size.
		/// </summary>
		internal static AxisAlignedBox Bounds(NativeObject target)
		{
			object value;
			if(target.Bag.TryGetValue("Bounds", out value) && value is AxisAlignedBox)
				return (AxisAlignedBox)value;

			AxisAlignedBox result = AxisAlignedBox.Empty;

			foreach(object item in Native.ListOf(target, "Geometry"))
			{
				NativeObject geometry = item as NativeObject;
				if(geometry != null)
					foreach(object mesh in Native.ListOf(geometry, "Mesh"))
						if(mesh is NativeObject)
							foreach(object position in Native.ListOf((NativeObject)mesh, "Position"))
								if(position is Vector3)
									result.ExtendBy(new AxisAlignedBox((Vector3)position, (Vector3)position));
			}

			foreach(object item in Native.ListOf(target, "Object"))
			{
				NativeObject node = item as NativeObject;
				if(IsSpatial(node))
					result.ExtendBy(AxisAlignedBox.Transform(Bounds(node), InFrame(node, OwnerFrame)));
			}

			return result;
		}
	}
}
