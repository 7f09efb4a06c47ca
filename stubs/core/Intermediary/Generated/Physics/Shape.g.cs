// Stand-in for the native core library (core.dll): the Engine.Physics functions of Shape, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Physics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Shape(HandleRef self) => Native.Delete(self);
		public static IntPtr new_Shape__SWIG_0() => Native.New("Shape");
		public static IntPtr new_Shape__SWIG_1(ref global::Engine.Math.Plane plane) => Native.New("Shape", "Plane", plane);
		public static IntPtr new_Shape__SWIG_2(ref global::Engine.Math.AxisAlignedBox box) => Native.New("Shape", "Box", box);
		public static IntPtr new_Shape__SWIG_3(ref global::Engine.Math.Box box) => Native.New("Shape", "Box", box);
		public static IntPtr new_Shape__SWIG_4(ref global::Engine.Math.Sphere sphere) => Native.New("Shape", "Sphere", sphere);
		public static IntPtr new_Shape__SWIG_5(ref global::Engine.Math.Cylinder cylinder) => Native.New("Shape", "Cylinder", cylinder);
		public static IntPtr new_Shape__SWIG_6(ref global::Engine.Math.Capsule capsule) => Native.New("Shape", "Capsule", capsule);
		public static IntPtr new_Shape__SWIG_7(ref global::Engine.Math.Cone cone) => Native.New("Shape", "Cone", cone);
		public static IntPtr new_Shape__SWIG_8(HandleRef polyhedron) => Native.New("Shape", "Polyhedron", polyhedron);
		public static IntPtr new_Shape__SWIG_9(HandleRef polyhedron, bool convex) => Native.New("Shape", "Polyhedron", polyhedron, "Convex", convex);
		public static IntPtr new_Shape__SWIG_10(HandleRef mesh) => Native.New("Shape", "Mesh", mesh);
		public static IntPtr new_Shape__SWIG_11(HandleRef heightfield) => Native.New("Shape", "Heightfield", heightfield);
		public static IntPtr Shape_FromPolyhedron__SWIG_0(HandleRef polyhedron) { return Native.Produce("Shape", polyhedron); }
		public static IntPtr Shape_FromPolyhedron__SWIG_1(HandleRef polyhedron, bool convex) { return Native.Produce("Shape", polyhedron, "Convex", convex); }
		public static IntPtr Shape_FromMesh__SWIG_0(HandleRef mesh) { return Native.Produce("Shape", mesh); }
		public static IntPtr Shape_FromMesh__SWIG_1(HandleRef mesh, bool weldVertices) { return Native.Produce("Shape", mesh, "WeldVertices", weldVertices); }
		public static IntPtr Shape_FromHeightfield__SWIG_0(HandleRef heightfield) { return Native.Produce("Shape", heightfield); }
		public static IntPtr Shape_FromHeightfield__SWIG_1(HandleRef heightfield, int reductionLevel) { return Native.Produce("Shape", heightfield, "ReductionLevel", reductionLevel); }
		public static IntPtr Shape_FromGeometryOf__SWIG_0(HandleRef arg0, int shapeType) { return Native.Produce("Shape", arg0, "ShapeType", shapeType); }
		public static IntPtr Shape_FromGeometryOf__SWIG_1(HandleRef arg0, int shapeType, float surfaceLayerDepth) { return Native.Produce("Shape", arg0, "ShapeType", shapeType, "SurfaceLayerDepth", surfaceLayerDepth); }
		public static IntPtr Shape_FromGeometryOf__SWIG_2(HandleRef arg0, int shapeType, float surfaceLayerDepth, ref global::Engine.Math.ConvexDecompositionOptions options) { return Native.Produce("Shape", arg0, "ShapeType", shapeType, "SurfaceLayerDepth", surfaceLayerDepth, "Options", options); }
		public static IntPtr Shape_FromGeometryOf__SWIG_3(HandleRef arg0, int flags, int renderMask, int shapeType) { return Native.Produce("Shape", arg0, "Flags", flags, "RenderMask", renderMask, "ShapeType", shapeType); }
		public static IntPtr Shape_FromGeometryOf__SWIG_4(HandleRef arg0, int flags, int renderMask, int shapeType, float surfaceLayerDepth) { return Native.Produce("Shape", arg0, "Flags", flags, "RenderMask", renderMask, "ShapeType", shapeType, "SurfaceLayerDepth", surfaceLayerDepth); }
		public static IntPtr Shape_FromGeometryOf__SWIG_5(HandleRef arg0, int flags, int renderMask, int shapeType, float surfaceLayerDepth, ref global::Engine.Math.ConvexDecompositionOptions options) { return Native.Produce("Shape", arg0, "Flags", flags, "RenderMask", renderMask, "ShapeType", shapeType, "SurfaceLayerDepth", surfaceLayerDepth, "Options", options); }
		public static IntPtr Shape_Clone(HandleRef self) => Native.Clone(self);
		public static int Shape_GetShapeType(HandleRef self) => Native.Get(self, "ShapeType", default(int));
		public static bool Shape_InternalIsConvex(HandleRef self) => Native.Get(self, "Convex", default(bool));
		public static global::Engine.Math.Plane Shape_InternalAsPlane(HandleRef self) { return Native.Get(self, "InternalAsPlane", default(global::Engine.Math.Plane)); }
		public static global::Engine.Math.AxisAlignedBox Shape_InternalAsAxisAlignedBox(HandleRef self) { return Native.Get(self, "InternalAsAxisAlignedBox", default(global::Engine.Math.AxisAlignedBox)); }
		public static global::Engine.Math.Box Shape_InternalAsBox(HandleRef self) { return Native.Get(self, "InternalAsBox", default(global::Engine.Math.Box)); }
		public static global::Engine.Math.Sphere Shape_InternalAsSphere(HandleRef self) { return Native.Get(self, "InternalAsSphere", default(global::Engine.Math.Sphere)); }
		public static global::Engine.Math.Cylinder Shape_InternalAsCylinder(HandleRef self) { return Native.Get(self, "InternalAsCylinder", default(global::Engine.Math.Cylinder)); }
		public static global::Engine.Math.Capsule Shape_InternalAsCapsule(HandleRef self) { return Native.Get(self, "InternalAsCapsule", default(global::Engine.Math.Capsule)); }
		public static global::Engine.Math.Cone Shape_InternalAsCone(HandleRef self) { return Native.Get(self, "InternalAsCone", default(global::Engine.Math.Cone)); }
		public static IntPtr Shape_InternalAsPolyhedron(HandleRef self) { return Native.GetRef(self, "InternalAsPolyhedron"); }
		public static IntPtr Shape_InternalAsMesh(HandleRef self) { return Native.GetRef(self, "InternalAsMesh"); }
		public static IntPtr Shape_InternalAsHeightfield(HandleRef self) { return Native.GetRef(self, "InternalAsHeightfield"); }
		public static global::Engine.Math.Vector3 Shape_GetCentroid(HandleRef self) => Native.Get(self, "Centroid", default(global::Engine.Math.Vector3));
		public static float Shape_GetVolume(HandleRef self) => Native.Get(self, "Volume", default(float));
	}
}
