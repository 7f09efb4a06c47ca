// Stand-in for the native core library (core.dll): the Engine.Math functions of Polyhedron, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Math
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Polyhedron(HandleRef self) => Native.Delete(self);
		public static IntPtr new_Polyhedron() => Native.New("Polyhedron");
		public static IntPtr Polyhedron_FromAxisAlignedBox(ref global::Engine.Math.AxisAlignedBox box) { return Native.Produce("Polyhedron", default(HandleRef), "Box", box); }
		public static IntPtr Polyhedron_FromBox(ref global::Engine.Math.Box box) { return Native.Produce("Polyhedron", default(HandleRef), "Box", box); }
		public static IntPtr Polyhedron_FromFrustum(ref global::Engine.Math.Frustum frustum) { return Native.Produce("Polyhedron", default(HandleRef), "Frustum", frustum); }
		public static IntPtr Polyhedron_Clone(HandleRef self) => Native.Clone(self);
		public static bool Polyhedron_IsEmpty_(HandleRef self) => Native.Get(self, "Empty", default(bool));
		public static void Polyhedron_Clear(HandleRef self) => Native.ClearAll(self);
		public static void Polyhedron_Assign(HandleRef self, HandleRef polyhedron) { }
		public static void Polyhedron_Append(HandleRef self, HandleRef polyhedron) { }
		public static int Polyhedron_GetVertexCount(HandleRef self) => Native.Count(self, "Vertex");
		public static void Polyhedron_SetVertexCount(HandleRef self, int count) => Native.Resize(self, "Vertex", count);
		public static global::Engine.Math.Vector3 Polyhedron_GetVertex(HandleRef self, int index) => Native.ItemValue(self, "Vertex", index, default(global::Engine.Math.Vector3));
		public static void Polyhedron_SetVertex(HandleRef self, int index, ref global::Engine.Math.Vector3 arg2) => Native.SetItem(self, "Vertex", index, arg2);
		public static void Polyhedron_AddVertex(HandleRef self, ref global::Engine.Math.Vector3 arg1) => Native.AddValue(self, "Vertex", arg1);
		public static void Polyhedron_AddVertices(HandleRef self, IntPtr vertices, int nVertices) => Native.AddValues<global::Engine.Math.Vector3>(self, "Vertex", vertices, nVertices);
		public static void Polyhedron_InsertVertex(HandleRef self, int index, ref global::Engine.Math.Vector3 arg2) => Native.InsertValue(self, "Vertex", index, arg2);
		public static void Polyhedron_RemoveVertexAt(HandleRef self, int index) => Native.RemoveAt(self, "Vertex", index);
		public static void Polyhedron_ClearVertices(HandleRef self) => Native.Clear(self, "Vertex");
		public static int Polyhedron_GetIndexCount(HandleRef self) => Native.Count(self, "Index");
		public static void Polyhedron_SetIndexCount(HandleRef self, int count) => Native.Resize(self, "Index", count);
		public static int Polyhedron_GetIndex__SWIG_0(HandleRef self, int primitive, int vertex) => Native.Get(self, Native.Key("Index", primitive), default(int));
		public static int Polyhedron_GetIndex__SWIG_1(HandleRef self, int index) => Native.ItemValue(self, "Index", index, default(int));
		public static void Polyhedron_SetIndex(HandleRef self, int index, int arg2) => Native.SetItem(self, "Index", index, arg2);
		public static void Polyhedron_AddIndex(HandleRef self, int arg1) => Native.AddValue(self, "Index", arg1);
		public static void Polyhedron_AddIndices(HandleRef self, IntPtr indices, int nIndices) => Native.AddValues<int>(self, "Index", indices, nIndices);
		public static void Polyhedron_InsertIndex(HandleRef self, int index, int arg2) => Native.InsertValue(self, "Index", index, arg2);
		public static void Polyhedron_RemoveIndexAt(HandleRef self, int index) => Native.RemoveAt(self, "Index", index);
		public static bool Polyhedron_MakeIndices(HandleRef self) { return Native.Get(self, "MakeIndices", default(bool)); }
		public static void Polyhedron_ClearIndices(HandleRef self) => Native.Clear(self, "Index");
		public static int Polyhedron_GetPrimitiveCount(HandleRef self) => Native.Count(self, "Primitive");
		public static int Polyhedron_GetTriangleCount(HandleRef self) => Native.Count(self, "Triangle");
		public static global::Engine.Math.Triangle Polyhedron_GetTriangle(HandleRef self, int index) => Native.ItemValue(self, "Triangle", index, default(global::Engine.Math.Triangle));
		public static bool Polyhedron_IsConvex_(HandleRef self) => Native.Get(self, "Convex", default(bool));
		public static global::Engine.Math.Vector3 Polyhedron_ComputeCentroid(HandleRef self) { return Native.Get(self, "ComputeCentroid", default(global::Engine.Math.Vector3)); }
		public static float Polyhedron_ComputeArea(HandleRef self) { return Native.Get(self, "ComputeArea", default(float)); }
		public static float Polyhedron_ComputeVolume(HandleRef self) { return Native.Get(self, "ComputeVolume", default(float)); }
		public static global::Engine.Math.AxisAlignedBox Polyhedron_ComputeAxisAlignedBoundingBox(HandleRef self) { return Native.Get(self, "ComputeAxisAlignedBoundingBox", default(global::Engine.Math.AxisAlignedBox)); }
		public static global::Engine.Math.Sphere Polyhedron_ComputeBoundingSphere(HandleRef self) { return Native.Get(self, "ComputeBoundingSphere", default(global::Engine.Math.Sphere)); }
		public static global::Engine.Math.Plane Polyhedron_ComputeBestFitPlane(HandleRef self) { return Native.Get(self, "ComputeBestFitPlane", default(global::Engine.Math.Plane)); }
		public static void Polyhedron_Transform__SWIG_0(HandleRef self, ref global::Engine.Math.Matrix3 matrix) { }
		public static void Polyhedron_Transform__SWIG_1(HandleRef self, ref global::Engine.Math.AffineTransform transformation) { }
		public static bool Polyhedron_WeldVertices(HandleRef self) { return Native.Get(self, "WeldVertices", default(bool)); }
		public static bool Polyhedron_Contains(HandleRef self, ref global::Engine.Math.Vector3 point) { return Native.Get(self, "Contains", default(bool)); }
		public static bool Polyhedron_TestIntersection__SWIG_0(HandleRef self, ref global::Engine.Math.Line line) { return Native.Get(self, "TestIntersection", default(bool)); }
		public static bool Polyhedron_TestIntersection__SWIG_1(HandleRef self, ref global::Engine.Math.Ray ray) { return Native.Get(self, "TestIntersection", default(bool)); }
		public static bool Polyhedron_TestIntersection__SWIG_2(HandleRef self, ref global::Engine.Math.Segment segment) { return Native.Get(self, "TestIntersection", default(bool)); }
	}
}
