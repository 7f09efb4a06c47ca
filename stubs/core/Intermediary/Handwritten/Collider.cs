// Stand-in for the native core library (core.dll): the Engine.Physics collider functions written by
// hand: the collider's world transformation, the spatial object linked to it, and its bounds from
// its shapes. Collision detection is not rebuilt, so nothing here finds a contact.
namespace Engine.Physics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;
	using Engine.Math;

	internal static partial class Intermediary
	{
		private static T OnCollider<T>(HandleRef self, Func<NativeObject, T> compute, T defaultValue)
		{
			lock(Native.Sync)
			{
				NativeObject target = Native.Find(self);
				return target == null ? defaultValue : compute(target);
			}
		}

		/// <summary>
		/// Changes a collider's world transformation; the spatial object linked to it follows.
		/// </summary>
		private static void MoveCollider(HandleRef self, Func<AffineTransform, AffineTransform> change)
		{
			lock(Native.Sync)
			{
				NativeObject target = Native.Find(self);
				if(target == null)
					return;

				SceneGraph.SetLocal(target, change(SceneGraph.Local(target)));
				FollowCollider(target);
			}
		}

		/// <summary>
		/// Puts the spatial object linked to a collider at the collider's world transformation.
		/// </summary>
		internal static void FollowCollider(NativeObject collider)
		{
			NativeObject linked = SceneGraph.Value<NativeObject>(collider, "Link", null);
			if(SceneGraph.IsSpatial(linked))
				SceneGraph.SetWorld(linked, SceneGraph.Local(collider));
		}

		public static AffineTransform Collider_GetTransformation(HandleRef self)
		{
			return OnCollider(self, SceneGraph.Local, AffineTransform.Identity);
		}

		public static Matrix3 Collider_GetOrientation(HandleRef self)
		{
			return Collider_GetTransformation(self).Basis;
		}

		public static Vector3 Collider_GetPosition(HandleRef self)
		{
			return Collider_GetTransformation(self).Origin;
		}

		public static void Collider_SetTransformation__SWIG_0(HandleRef self, ref AffineTransform matrix)
		{
			AffineTransform value = matrix;
			MoveCollider(self, t => value);
		}

		public static void Collider_SetTransformation__SWIG_1(HandleRef self, ref AffineTransform matrix, bool orthogonalMatrix)
		{
			Collider_SetTransformation__SWIG_0(self, ref matrix);
		}

		public static void Collider_SetOrientation__SWIG_0(HandleRef self, ref Matrix3 matrix)
		{
			Matrix3 value = matrix;
			MoveCollider(self, t => new AffineTransform(value, t.Origin));
		}

		public static void Collider_SetOrientation__SWIG_1(HandleRef self, ref Matrix3 matrix, bool orthogonalMatrix)
		{
			Collider_SetOrientation__SWIG_0(self, ref matrix);
		}

		public static void Collider_SetPosition(HandleRef self, ref Vector3 vector)
		{
			Vector3 value = vector;
			MoveCollider(self, t => new AffineTransform(t.Basis, value));
		}

		/// <summary>
		/// Links a spatial object to the collider, or unlinks it for a null object. With
		/// obtainTransformation the collider moves to the object's world transformation; without,
		/// the object moves to the collider's. From then on the object follows the collider.
		/// </summary>
		public static void Collider_Link__SWIG_0(HandleRef self, HandleRef spatialObject, bool obtainTransformation)
		{
			lock(Native.Sync)
			{
				NativeObject target = Native.Find(self);
				NativeObject linked = Native.Find(spatialObject);
				if(target == null)
					return;

				if(linked == null)
				{
					target.Bag.Remove("Link");
					return;
				}

				target.Bag["Link"] = linked;
				if(obtainTransformation)
					SceneGraph.SetLocal(target, SceneGraph.World(linked));
				else
					FollowCollider(target);
			}
		}

		public static void Collider_Link__SWIG_1(HandleRef self, HandleRef spatialObject)
		{
			Collider_Link__SWIG_0(self, spatialObject, true);
		}

		public static void Collider_Unlink(HandleRef self)
		{
			Native.Unset(self, "Link");
		}

		/// <summary>
		/// The bounds of the collider's shapes in its own space; empty for shapes without a finite
		/// size (planes) and for those the stand-in keeps no geometry of (meshes, polyhedra).
		/// </summary>
		public static AxisAlignedBox Collider_GetBounds(HandleRef self)
		{
			return OnCollider(self, o =>
			{
				AxisAlignedBox result = AxisAlignedBox.Empty;
				foreach(object item in Native.ListOf(o, "Shape"))
				{
					NativeObject shape = item as NativeObject;
					if(shape != null)
						result.ExtendBy(ShapeBounds(shape));
				}

				return result;
			}, AxisAlignedBox.Empty);
		}

		private static AxisAlignedBox ShapeBounds(NativeObject shape)
		{
			object value;
			if(shape.Bag.TryGetValue("Box", out value))
			{
				if(value is AxisAlignedBox)
					return (AxisAlignedBox)value;

				if(value is Box)
					return AxisAlignedBox.FromBox((Box)value);
			}

			if(shape.Bag.TryGetValue("Sphere", out value) && value is Sphere)
			{
				Sphere sphere = (Sphere)value;
				return Around(sphere.center_, sphere.center_, sphere.radius_);
			}

			if(shape.Bag.TryGetValue("Cylinder", out value) && value is Cylinder)
			{
				Cylinder cylinder = (Cylinder)value;
				Vector3 half = cylinder.axis_ * (cylinder.height_ * 0.5f);
				return Around(cylinder.center_ - half, cylinder.center_ + half, cylinder.radius_);
			}

			if(shape.Bag.TryGetValue("Capsule", out value) && value is Capsule)
			{
				Capsule capsule = (Capsule)value;
				Vector3 half = capsule.axis_ * (capsule.height_ * 0.5f);
				return Around(capsule.center_ - half, capsule.center_ + half, capsule.radius_);
			}

			if(shape.Bag.TryGetValue("Cone", out value) && value is Cone)
			{
				Cone cone = (Cone)value;
				return Around(cone.vertex_, cone.vertex_ + cone.axis_ * cone.height_, cone.baseRadius_);
			}

			NativeObject heightfield = SceneGraph.Value<NativeObject>(shape, "Heightfield", null);
			if(heightfield != null)
				return SceneGraph.Value(heightfield, "Bounds", Defaults.HeightfieldBounds);

			return SceneGraph.Value(shape, "Bounds", AxisAlignedBox.Empty);
		}

		/// <summary>
		/// The box around two points grown by a radius in every direction.
		/// </summary>
		private static AxisAlignedBox Around(Vector3 a, Vector3 b, float radius)
		{
			Vector3 r = new Vector3(radius, radius, radius);
			return new AxisAlignedBox(Vector3.Min(a, b) - r, Vector3.Max(a, b) + r);
		}
	}
}
