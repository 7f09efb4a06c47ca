// Stand-in for the native core library (core.dll): the Engine.Physics functions of Collider, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Physics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Collider(HandleRef self) => Native.Delete(self);
		public static IntPtr Collider_GetOwner(HandleRef self) => Native.Owner(self);
		public static IntPtr new_Collider__SWIG_3(string name, IntPtr[] arg1, int arg2) => Native.New("Collider", "Name", name, Native.List("Shape", arg1, arg2));
		public static IntPtr new_Collider__SWIG_0(string name) => Native.New("Collider", "Name", name);
		public static IntPtr new_Collider__SWIG_1() => Native.New("Collider");
		public static IntPtr new_Collider__SWIG_2(string name, HandleRef shape) => Native.New("Collider", "Name", name, Native.List("Shape", shape));
		public static IntPtr Collider_ToGeometry__SWIG_0(HandleRef self, string name, int geometryType, int accessMode) { return Native.Produce("Geometry", default(HandleRef), "Name", name, "GeometryType", geometryType, "AccessMode", accessMode); }
		public static IntPtr Collider_ToGeometry__SWIG_1(HandleRef self, string name, int geometryType) { return Native.Produce("Geometry", default(HandleRef), "Name", name, "GeometryType", geometryType); }
		public static IntPtr Collider_ToGeometry__SWIG_2(HandleRef self, string name) { return Native.Produce("Geometry", default(HandleRef), "Name", name); }
		public static IntPtr Collider_ToGeometry__SWIG_3(HandleRef self) { return Native.Produce("Geometry", default(HandleRef)); }
		public static IntPtr Collider_ToGeometricObject(HandleRef self, ref global::Engine.Imaging.Color3 color) { return Native.Produce("GeometricObject", default(HandleRef), "Color", color); }
		public static IntPtr Collider_FromGeometryOf__SWIG_0(HandleRef arg0, int shapeType) { return Native.Produce("Collider", arg0, "ShapeType", shapeType); }
		public static IntPtr Collider_FromGeometryOf__SWIG_1(HandleRef arg0, int shapeType, float surfaceLayerDepth) { return Native.Produce("Collider", arg0, "ShapeType", shapeType, "SurfaceLayerDepth", surfaceLayerDepth); }
		public static IntPtr Collider_FromGeometryOf__SWIG_2(HandleRef arg0, int shapeType, float surfaceLayerDepth, ref global::Engine.Math.ConvexDecompositionOptions options) { return Native.Produce("Collider", arg0, "ShapeType", shapeType, "SurfaceLayerDepth", surfaceLayerDepth, "Options", options); }
		public static IntPtr Collider_FromGeometryOf__SWIG_3(HandleRef arg0, int flags, int renderMask, int shapeType) { return Native.Produce("Collider", arg0, "Flags", flags, "RenderMask", renderMask, "ShapeType", shapeType); }
		public static IntPtr Collider_FromGeometryOf__SWIG_4(HandleRef arg0, int flags, int renderMask, int shapeType, float surfaceLayerDepth) { return Native.Produce("Collider", arg0, "Flags", flags, "RenderMask", renderMask, "ShapeType", shapeType, "SurfaceLayerDepth", surfaceLayerDepth); }
		public static IntPtr Collider_FromGeometryOf__SWIG_5(HandleRef arg0, int flags, int renderMask, int shapeType, float surfaceLayerDepth, ref global::Engine.Math.ConvexDecompositionOptions options) { return Native.Produce("Collider", arg0, "Flags", flags, "RenderMask", renderMask, "ShapeType", shapeType, "SurfaceLayerDepth", surfaceLayerDepth, "Options", options); }
		public static IntPtr Collider_CreateBox(string name, ref global::Engine.Math.Vector3 extents) { return Native.Produce("Collider", default(HandleRef), "Name", name, "Extents", extents); }
		public static IntPtr Collider_CreateSphere(string name, float radius) { return Native.Produce("Collider", default(HandleRef), "Name", name, "Radius", radius); }
		public static IntPtr Collider_CreateCylinder(string name, float radius, float height) { return Native.Produce("Collider", default(HandleRef), "Name", name, "Radius", radius, "Height", height); }
		public static IntPtr Collider_CreateCapsule(string name, float radius, float height) { return Native.Produce("Collider", default(HandleRef), "Name", name, "Radius", radius, "Height", height); }
		public static IntPtr Collider_CreateCone(string name, float radius, float height) { return Native.Produce("Collider", default(HandleRef), "Name", name, "Radius", radius, "Height", height); }
		public static IntPtr Collider_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr Collider_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static void Collider_SetName(HandleRef self, string name) => Native.Set(self, "Name", name);
		public static bool Collider_InternalHasOwner(HandleRef self) => Native.HasOwner(self);
		public static int Collider_GetShapeCount(HandleRef self) => Native.Count(self, "Shape");
		public static int Collider_GetIndexOfShape(HandleRef self, HandleRef shape) => Native.IndexOf(self, "Shape", shape);
		public static IntPtr Collider_GetShape__SWIG_0(HandleRef self) => Native.GetRef(self, "Shape");
		public static IntPtr Collider_GetShape__SWIG_1(HandleRef self, int index) => Native.Item(self, "Shape", index);
		public static global::Engine.Math.Vector3 Collider_GetCenterOfMass(HandleRef self) => Native.Get(self, "CenterOfMass", default(global::Engine.Math.Vector3));
		public static bool Collider_GetCollisionDetection(HandleRef self) => Native.Get(self, "CollisionDetection", default(bool));
		public static void Collider_SetCollisionDetection(HandleRef self, bool collisionDetection) => Native.Set(self, "CollisionDetection", collisionDetection);
		public static int Collider_GetCollisionCategory(HandleRef self) => Native.Get(self, "CollisionCategory", default(int));
		public static void Collider_SetCollisionCategory(HandleRef self, int categoryBits) => Native.Set(self, "CollisionCategory", categoryBits);
		public static int Collider_GetCollisionMask(HandleRef self) => Native.Get(self, "CollisionMask", default(int));
		public static void Collider_SetCollisionMask(HandleRef self, int collisionMask) => Native.Set(self, "CollisionMask", collisionMask);
		public static bool Collider_GetCollisionResponse(HandleRef self) => Native.Get(self, "CollisionResponse", default(bool));
		public static void Collider_SetCollisionResponse(HandleRef self, bool collisionResponse) => Native.Set(self, "CollisionResponse", collisionResponse);
		public static float Collider_GetFrictionCoefficient(HandleRef self) => Native.Get(self, "FrictionCoefficient", default(float));
		public static void Collider_SetFrictionCoefficient(HandleRef self, float friction) => Native.Set(self, "FrictionCoefficient", friction);
		public static float Collider_GetRestitutionCoefficient(HandleRef self) => Native.Get(self, "RestitutionCoefficient", default(float));
		public static void Collider_SetRestitutionCoefficient(HandleRef self, float restitution) => Native.Set(self, "RestitutionCoefficient", restitution);
		public static IntPtr Collider_GetLink(HandleRef self) => Native.GetRef(self, "Link");
		public static bool Collider_CastRay(HandleRef self, ref global::Engine.Math.Segment segment, int mode, out global::Engine.Physics.ContactPoint contactPoint) { contactPoint = default; return Native.Get(self, "CastRay", default(bool)); }
	}
}
