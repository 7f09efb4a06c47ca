// Stand-in for the native core library (core.dll): the type ids the Engine.Graphics wrappers ask for
// to build the wrapper of an object's real class.
namespace Engine.Graphics
{
	using System;
	using Engine.CoreStandIn;

	/// <summary>
	/// Type ids of the Engine.Graphics classes, by family, in every style the wrappers name them.
	/// </summary>
	internal static class TypeId
	{
		private static readonly TypeIds spatialObjects_ = new TypeIds(1, "SpatialObject", "Projector", "Camera", "Light", "Joint", "NullObject", "Aggregate", "Scene", "GeometricObject", "RiggedObject");
		private static readonly TypeIds nullObjects_ = new TypeIds(1, "NullObject", "Aggregate", "Scene", "GeometricObject", "RiggedObject");
		private static readonly TypeIds aggregates_ = new TypeIds(1, "Aggregate", "Scene");
		private static readonly TypeIds geometricObjects_ = new TypeIds(1, "GeometricObject", "RiggedObject");
		private static readonly TypeIds geometries_ = new TypeIds(1, "Geometry", "LayeredGeometry");
		private static readonly TypeIds maps_ = new TypeIds(1, "Map", "RenderBuffer", "RenderTargetMap");
		private static readonly TypeIds renderBuffers_ = new TypeIds(1, "RenderBuffer", "RenderTargetMap");
		private static readonly TypeIds renderers_ = new TypeIds(1, "Renderer", "GLRenderer");
		private static readonly TypeIds controllers_ = new TypeIds(1, "Controller", "TrsTransform", "MotionPath", "Animation", "MotionMixer");
		private static readonly TypeIds trsTransforms_ = new TypeIds(2, "TrsTransform", "MotionPath");
		private static readonly TypeIds modifiers_ = new TypeIds(1, "Modifier", "LensFlare", "Trail", "ParticleSystem", "Terrain");

		// Spatial objects (GetSpatialObjectTypeId).
		internal const int SpatialObject = 1, Projector = 2, Camera = 3, Light = 4, Joint = 5, NullObject = 6, Aggregate = 7, Scene = 8, GeometricObject = 9, RiggedObject = 10;
		internal const int OfSpatialObject = 1, OfProjector = 2, OfCamera = 3, OfLight = 4, OfJoint = 5, OfNullObject = 6, OfAggregate = 7, OfScene = 8, OfGeometricObject = 9, OfRiggedObject = 10;
		internal const int ScenegraphAggregate = 7, Object = 9;

		// Controllers (GetControllerTypeId, GetTrsTransformTypeId).
		internal const int Controller = 1, TrsTransform = 2, MotionPath = 3, AnimationController = 4, MotionMixer = 5;
		internal const int OfController = 1, OfTrsTransform = 2, OfMotionPath = 3, OfAnimation = 4, OfMotionMixer = 5;

		// Maps (GetMapTypeId).
		internal const int Map = 1, RenderBuffer = 2, RenderTargetMap = 3;
		internal const int TeMap = 1, TeRenderBuffer = 2, TeRenderTargetMap = 3;

		internal enum MapType
		{
			Map = 1,
			RenderBuffer = 2,
			RenderTargetMap = 3,
		}

		internal static class MapTypeId
		{
			internal const int Map = 1, RenderBuffer = 2, RenderTargetMap = 3;
		}

		/// <summary>
		/// Render buffers (GetRenderBufferTypeId) and renderers (GetRendererTypeId).
		/// </summary>
		internal enum Types
		{
			RenderBuffer = 1,
			RenderTargetMap = 2,
			Renderer = 1,
			GLRenderer = 2,
		}

		internal static class GeometryTypeId
		{
			internal const int TypeId_Geometry = 1, TypeId_LayeredGeometry = 2;
		}

		internal static class GeometricObjectTypeId
		{
			internal const int TypeId_GeometricObject = 1, TypeId_RiggedObject = 2;
		}

		internal static int GetSpatialObjectTypeId(IntPtr handle)
		{
			return spatialObjects_.Of(handle);
		}

		internal static int GetNullObjectTypeId(IntPtr handle)
		{
			return nullObjects_.Of(handle);
		}

		internal static int GetAggregateTypeId(IntPtr handle)
		{
			return aggregates_.Of(handle);
		}

		internal static int GetGeometricObjectTypeId(IntPtr handle)
		{
			return geometricObjects_.Of(handle);
		}

		internal static int GetGeometryTypeId(IntPtr handle)
		{
			return geometries_.Of(handle);
		}

		internal static int GetMapTypeId(IntPtr handle)
		{
			return maps_.Of(handle);
		}

		internal static int GetRenderBufferTypeId(IntPtr handle)
		{
			return renderBuffers_.Of(handle);
		}

		/// <summary>
		/// Unsigned: VideoPlayer keeps the answer in a uint.
		/// </summary>
		internal static uint GetRendererTypeId(IntPtr handle)
		{
			return (uint)renderers_.Of(handle);
		}

		internal static int GetControllerTypeId(IntPtr handle)
		{
			return controllers_.Of(handle);
		}

		internal static int GetTrsTransformTypeId(IntPtr handle)
		{
			return trsTransforms_.Of(handle);
		}

		internal static int GetModifierTypeId(IntPtr handle)
		{
			return modifiers_.Of(handle);
		}
	}
}
