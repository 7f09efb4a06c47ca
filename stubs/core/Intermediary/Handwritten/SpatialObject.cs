// Stand-in for the native core library (core.dll): the Engine.Graphics scene-graph functions written
// by hand: transformations in each reference frame, world and inverse transformations, time, joint
// vertex transformations and bounds.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;
	using Engine.Math;

	internal static partial class Intermediary
	{
		/// <summary>
		/// Runs a computation on the live object of a handle under the stand-in's lock; a zero or
		/// deleted handle gives the default.
		/// </summary>
		private static T OnNode<T>(HandleRef self, Func<NativeObject, T> compute, T defaultValue)
		{
			lock(Native.Sync)
			{
				NativeObject target = Native.Find(self);
				return target == null ? defaultValue : compute(target);
			}
		}

		private static void OnNode(HandleRef self, Action<NativeObject> change)
		{
			lock(Native.Sync)
			{
				NativeObject target = Native.Find(self);
				if(target != null)
					change(target);
			}
		}

		// ------------------------------------------------------------------ transformations

		public static AffineTransform SpatialObject_GetTransformation__SWIG_0(HandleRef self, int frame)
		{
			return OnNode(self, o => SceneGraph.InFrame(o, frame), AffineTransform.Identity);
		}

		public static Matrix3 SpatialObject_GetOrientation__SWIG_0(HandleRef self, int frame)
		{
			return SpatialObject_GetTransformation__SWIG_0(self, frame).Basis;
		}

		public static Vector3 SpatialObject_GetPosition__SWIG_0(HandleRef self, int frame)
		{
			return SpatialObject_GetTransformation__SWIG_0(self, frame).Origin;
		}

		public static AffineTransform SpatialObject_InternalGetInverseTransformation(HandleRef self, int frame)
		{
			return AffineTransform.Inverse(SpatialObject_GetTransformation__SWIG_0(self, frame));
		}

		public static Matrix3 SpatialObject_InternalGetInverseOrientation(HandleRef self, int frame)
		{
			return Matrix3.Inverse(SpatialObject_GetOrientation__SWIG_0(self, frame));
		}

		/// <summary>
		/// The local transformation, relative to the frame the object's ReferenceFrame names.
		/// </summary>
		public static AffineTransform SpatialObject_GetTransformation__SWIG_1(HandleRef self)
		{
			return OnNode(self, SceneGraph.Local, AffineTransform.Identity);
		}

		public static Matrix3 SpatialObject_GetOrientation__SWIG_1(HandleRef self)
		{
			return SpatialObject_GetTransformation__SWIG_1(self).Basis;
		}

		public static Vector3 SpatialObject_GetPosition__SWIG_1(HandleRef self)
		{
			return SpatialObject_GetTransformation__SWIG_1(self).Origin;
		}

		public static AffineTransform SpatialObject_GetWorldTransformation(HandleRef self)
		{
			return OnNode(self, SceneGraph.World, AffineTransform.Identity);
		}

		public static Matrix3 SpatialObject_GetWorldOrientation(HandleRef self)
		{
			return SpatialObject_GetWorldTransformation(self).Basis;
		}

		public static Vector3 SpatialObject_GetWorldPosition(HandleRef self)
		{
			return SpatialObject_GetWorldTransformation(self).Origin;
		}

		public static AffineTransform SpatialObject_GetInverseWorldTransformation(HandleRef self)
		{
			return AffineTransform.Inverse(SpatialObject_GetWorldTransformation(self));
		}

		public static Matrix3 SpatialObject_GetInverseWorldOrientation(HandleRef self)
		{
			return Matrix3.Inverse(SpatialObject_GetWorldOrientation(self));
		}

		/// <summary>
		/// Sets the local transformation. The orthogonal flag only tells that the basis has no
		/// shear; it changes nothing here.
		/// </summary>
		public static void SpatialObject_SetTransformation__SWIG_0(HandleRef self, ref AffineTransform transformation)
		{
			AffineTransform value = transformation;
			OnNode(self, o => SceneGraph.SetLocal(o, value));
		}

		public static void SpatialObject_SetTransformation__SWIG_1(HandleRef self, ref AffineTransform transformation, bool orthogonal)
		{
			SpatialObject_SetTransformation__SWIG_0(self, ref transformation);
		}

		/// <summary>
		/// Sets the basis of the local transformation and keeps its origin.
		/// </summary>
		public static void SpatialObject_SetOrientation__SWIG_0(HandleRef self, ref Matrix3 orientation)
		{
			Matrix3 value = orientation;
			OnNode(self, o => SceneGraph.SetLocal(o, new AffineTransform(value, SceneGraph.Local(o).Origin)));
		}

		public static void SpatialObject_SetOrientation__SWIG_1(HandleRef self, ref Matrix3 orientation, bool orthogonal)
		{
			SpatialObject_SetOrientation__SWIG_0(self, ref orientation);
		}

		/// <summary>
		/// Sets the origin of the local transformation and keeps its basis.
		/// </summary>
		public static void SpatialObject_SetPosition(HandleRef self, ref Vector3 position)
		{
			Vector3 value = position;
			OnNode(self, o => SceneGraph.SetLocal(o, new AffineTransform(SceneGraph.Local(o).Basis, value)));
		}

		// ------------------------------------------------------------------ time

		/// <summary>
		/// Sets the object's time and passes it to its controllers and animated objects below it.
		/// </summary>
		public static void SpatialObject_SetTime(HandleRef self, float time)
		{
			OnNode(self, o => SceneGraph.SetTime(o, time));
		}

		// ------------------------------------------------------------------ joints

		/// <summary>
		/// The transformation of the vertices bound to the joint: the inverse bind transformation,
		/// then the joint's transformation in the frame.
		/// </summary>
		public static AffineTransform Joint_InternalGetVertexTransformation(HandleRef self, int frame)
		{
			return OnNode(self, o => AffineTransform.Concat(SceneGraph.Value(o, "InverseBindTransformation", AffineTransform.Identity), SceneGraph.InFrame(o, frame)), AffineTransform.Identity);
		}

		public static AffineTransform Joint_GetVertexWorldTransformation(HandleRef self)
		{
			return Joint_InternalGetVertexTransformation(self, SceneGraph.WorldFrame);
		}

		// ------------------------------------------------------------------ bounds

		public static AxisAlignedBox NullObject_GetBounds(HandleRef self)
		{
			return OnNode(self, SceneGraph.Bounds, AxisAlignedBox.Empty);
		}

		/// <summary>
		/// The bounds placed by the world transformation; an all-zero box when there are none.
		/// </summary>
		public static Box NullObject_GetWorldBoundingBox(HandleRef self)
		{
			return OnNode(self, WorldBoundingBox, default(Box));
		}

		public static AxisAlignedBox NullObject_GetWorldAxisAlignedBoundingBox(HandleRef self)
		{
			return OnNode(self, o => AxisAlignedBox.Transform(SceneGraph.Bounds(o), SceneGraph.World(o)), AxisAlignedBox.Empty);
		}

		public static Box RiggedObject_GetBoundingBox(HandleRef self)
		{
			return OnNode(self, WorldBoundingBox, default(Box));
		}

		private static Box WorldBoundingBox(NativeObject target)
		{
			AxisAlignedBox bounds = SceneGraph.Bounds(target);
			return bounds.IsEmpty ? default(Box) : Box.FromAxisAlignedBox(bounds, SceneGraph.World(target));
		}
	}
}
