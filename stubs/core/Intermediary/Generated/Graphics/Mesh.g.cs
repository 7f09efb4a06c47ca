// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Mesh, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr Mesh_FromAxisAlignedBox(ref global::Engine.Math.AxisAlignedBox box) { return Native.Produce("Mesh", default(HandleRef), "Box", box); }
		public static IntPtr Mesh_FromBox(ref global::Engine.Math.Box box) { return Native.Produce("Mesh", default(HandleRef), "Box", box); }
		public static IntPtr Mesh_FromSphere__SWIG_0(ref global::Engine.Math.Sphere sphere, int subdivisionLevel) { return Native.Produce("Mesh", default(HandleRef), "Sphere", sphere, "SubdivisionLevel", subdivisionLevel); }
		public static IntPtr Mesh_FromSphere__SWIG_1(ref global::Engine.Math.Sphere sphere, int nSlices, int nStacks) { return Native.Produce("Mesh", default(HandleRef), "Sphere", sphere, "NSlices", nSlices, "NStacks", nStacks); }
		public static IntPtr Mesh_FromCylinder(ref global::Engine.Math.Cylinder cylinder, int nSlices, int nStacks) { return Native.Produce("Mesh", default(HandleRef), "Cylinder", cylinder, "NSlices", nSlices, "NStacks", nStacks); }
		public static IntPtr Mesh_FromCapsule(ref global::Engine.Math.Capsule capsule, int nSlices, int nHalfSphereStacks, int nCylinderStacks) { return Native.Produce("Mesh", default(HandleRef), "Capsule", capsule, "NSlices", nSlices, "NHalfSphereStacks", nHalfSphereStacks, "NCylinderStacks", nCylinderStacks); }
		public static IntPtr Mesh_FromCone(ref global::Engine.Math.Cone cone, int nSlices, int nStacks) { return Native.Produce("Mesh", default(HandleRef), "Cone", cone, "NSlices", nSlices, "NStacks", nStacks); }
		public static IntPtr Mesh_FromPolyhedron(HandleRef polyhedron) { return Native.Produce("Mesh", polyhedron); }
		public static IntPtr Mesh_FromHeightfield(HandleRef heightfield) { return Native.Produce("Mesh", heightfield); }
		public static IntPtr Mesh_CreateGrid__SWIG_0(int axis, float size, int nSteps, bool bothSides) { return Native.Produce("Mesh", default(HandleRef), "Axis", axis, "Size", size, "NSteps", nSteps, "BothSides", bothSides); }
		public static IntPtr Mesh_CreateGrid__SWIG_1(int axis, ref global::Engine.Math.Vector2 extents, int nStepsU, int nStepsV, bool bothSides) { return Native.Produce("Mesh", default(HandleRef), "Axis", axis, "Extents", extents, "NStepsU", nStepsU, "NStepsV", nStepsV, "BothSides", bothSides); }
		public static IntPtr Mesh_CreateBox(ref global::Engine.Math.Vector3 extents) { return Native.Produce("Mesh", default(HandleRef), "Extents", extents); }
		public static IntPtr Mesh_CreateSphere__SWIG_0(float radius, int subdivisionLevel) { return Native.Produce("Mesh", default(HandleRef), "Radius", radius, "SubdivisionLevel", subdivisionLevel); }
		public static IntPtr Mesh_CreateSphere__SWIG_1(float radius, int nSlices, int nStacks) { return Native.Produce("Mesh", default(HandleRef), "Radius", radius, "NSlices", nSlices, "NStacks", nStacks); }
		public static IntPtr Mesh_CreateCylinder(float radius, float height, int nSlices, int nStacks) { return Native.Produce("Mesh", default(HandleRef), "Radius", radius, "Height", height, "NSlices", nSlices, "NStacks", nStacks); }
		public static IntPtr Mesh_CreateCapsule(float radius, float height, int nSlices, int nHalfSphereStacks, int nCylinderStacks) { return Native.Produce("Mesh", default(HandleRef), "Radius", radius, "Height", height, "NSlices", nSlices, "NHalfSphereStacks", nHalfSphereStacks, "NCylinderStacks", nCylinderStacks); }
		public static IntPtr Mesh_CreateCone(float radius, float height, int nSlices, int nStacks) { return Native.Produce("Mesh", default(HandleRef), "Radius", radius, "Height", height, "NSlices", nSlices, "NStacks", nStacks); }
		public static IntPtr Mesh_CreateTorus(float innerRadius, float outerRadius, int nSides, int nRings) { return Native.Produce("Mesh", default(HandleRef), "InnerRadius", innerRadius, "OuterRadius", outerRadius, "NSides", nSides, "NRings", nRings); }
		public static IntPtr Mesh_CreateTeapot(float size, int nStepsU, int nStepsV) { return Native.Produce("Mesh", default(HandleRef), "Size", size, "NStepsU", nStepsU, "NStepsV", nStepsV); }
		public static IntPtr Mesh_ToPolyhedron(HandleRef self) { return Native.Produce("Polyhedron", default(HandleRef)); }
		public static IntPtr Mesh_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr new_Mesh__SWIG_0() => Native.New("Mesh");
		public static IntPtr new_Mesh__SWIG_1(int type) => Native.New("Mesh", "Type", type);
		public static bool Mesh_IsEmpty_(HandleRef self) => Native.Get(self, "Empty", default(bool));
		public static void Mesh_Clear__SWIG_0(HandleRef self) => Native.ClearAll(self);
		public static void Mesh_Clear__SWIG_1(HandleRef self, int type) { }
		public static void Mesh_Assign(HandleRef self, HandleRef mesh) { }
		public static void Mesh_Append(HandleRef self, HandleRef mesh) { }
		public static int Mesh_GetMeshType(HandleRef self) => Native.Get(self, "MeshType", default(int));
		public static void Mesh_SetMeshType(HandleRef self, int type) => Native.Set(self, "MeshType", type);
		public static bool Mesh_IsStrip_(HandleRef self) => Native.Get(self, "Strip", default(bool));
		public static bool Mesh_IsList_(HandleRef self) => Native.Get(self, "List", default(bool));
		public static bool Mesh_IsTriangleMesh_(HandleRef self) => Native.Get(self, "TriangleMesh", default(bool));
		public static bool Mesh_InternalIsHomogeneous(HandleRef self) => Native.Get(self, "Homogeneous", default(bool));
		public static int Mesh_GetVertexAttributes(HandleRef self) => Native.Get(self, "VertexAttributes", default(int));
		public static int Mesh_GetPositionCount(HandleRef self) => Native.Count(self, "Position");
		public static void Mesh_SetPositionCount(HandleRef self, int count) => Native.Resize(self, "Position", count);
		public static global::Engine.Math.Vector3 Mesh_GetPosition(HandleRef self, int index) => Native.ItemValue(self, "Position", index, default(global::Engine.Math.Vector3));
		public static void Mesh_SetPosition(HandleRef self, int index, ref global::Engine.Math.Vector3 valueCopy) => Native.SetItem(self, "Position", index, valueCopy);
		public static void Mesh_AddPosition(HandleRef self, ref global::Engine.Math.Vector3 valueCopy) => Native.AddValue(self, "Position", valueCopy);
		public static void Mesh_AddPositions(HandleRef self, IntPtr positions, int nPositions) => Native.AddValues<global::Engine.Math.Vector3>(self, "Position", positions, nPositions);
		public static void Mesh_InsertPosition(HandleRef self, int index, ref global::Engine.Math.Vector3 valueCopy) => Native.InsertValue(self, "Position", index, valueCopy);
		public static void Mesh_RemovePositionAt(HandleRef self, int index) => Native.RemoveAt(self, "Position", index);
		public static void Mesh_ClearPositions(HandleRef self) => Native.Clear(self, "Position");
		public static int Mesh_GetTangentCount(HandleRef self) => Native.Count(self, "Tangent");
		public static void Mesh_SetTangentCount(HandleRef self, int count) => Native.Resize(self, "Tangent", count);
		public static global::Engine.Math.Vector3 Mesh_GetTangent(HandleRef self, int index) => Native.ItemValue(self, "Tangent", index, default(global::Engine.Math.Vector3));
		public static void Mesh_SetTangent(HandleRef self, int index, ref global::Engine.Math.Vector3 valueCopy) => Native.SetItem(self, "Tangent", index, valueCopy);
		public static void Mesh_AddTangent(HandleRef self, ref global::Engine.Math.Vector3 valueCopy) => Native.AddValue(self, "Tangent", valueCopy);
		public static void Mesh_AddTangents(HandleRef self, IntPtr tangents, int nTangents) => Native.AddValues<global::Engine.Math.Vector3>(self, "Tangent", tangents, nTangents);
		public static void Mesh_InsertTangent(HandleRef self, int index, ref global::Engine.Math.Vector3 valueCopy) => Native.InsertValue(self, "Tangent", index, valueCopy);
		public static void Mesh_RemoveTangentAt(HandleRef self, int index) => Native.RemoveAt(self, "Tangent", index);
		public static void Mesh_ClearTangents(HandleRef self) => Native.Clear(self, "Tangent");
		public static int Mesh_GetBinormalCount(HandleRef self) => Native.Count(self, "Binormal");
		public static void Mesh_SetBinormalCount(HandleRef self, int count) => Native.Resize(self, "Binormal", count);
		public static global::Engine.Math.Vector3 Mesh_GetBinormal(HandleRef self, int index) => Native.ItemValue(self, "Binormal", index, default(global::Engine.Math.Vector3));
		public static void Mesh_SetBinormal(HandleRef self, int index, ref global::Engine.Math.Vector3 valueCopy) => Native.SetItem(self, "Binormal", index, valueCopy);
		public static void Mesh_AddBinormal(HandleRef self, ref global::Engine.Math.Vector3 valueCopy) => Native.AddValue(self, "Binormal", valueCopy);
		public static void Mesh_AddBinormals(HandleRef self, IntPtr binormals, int nBinormals) => Native.AddValues<global::Engine.Math.Vector3>(self, "Binormal", binormals, nBinormals);
		public static void Mesh_InsertBinormal(HandleRef self, int index, ref global::Engine.Math.Vector3 valueCopy) => Native.InsertValue(self, "Binormal", index, valueCopy);
		public static void Mesh_RemoveBinormalAt(HandleRef self, int index) => Native.RemoveAt(self, "Binormal", index);
		public static void Mesh_ClearBinormals(HandleRef self) => Native.Clear(self, "Binormal");
		public static int Mesh_GetNormalCount(HandleRef self) => Native.Count(self, "Normal");
		public static void Mesh_SetNormalCount(HandleRef self, int count) => Native.Resize(self, "Normal", count);
		public static global::Engine.Math.Vector3 Mesh_GetNormal(HandleRef self, int index) => Native.ItemValue(self, "Normal", index, default(global::Engine.Math.Vector3));
		public static void Mesh_SetNormal(HandleRef self, int index, ref global::Engine.Math.Vector3 valueCopy) => Native.SetItem(self, "Normal", index, valueCopy);
		public static void Mesh_AddNormal(HandleRef self, ref global::Engine.Math.Vector3 valueCopy) => Native.AddValue(self, "Normal", valueCopy);
		public static void Mesh_AddNormals(HandleRef self, IntPtr normals, int nNormals) => Native.AddValues<global::Engine.Math.Vector3>(self, "Normal", normals, nNormals);
		public static void Mesh_InsertNormal(HandleRef self, int index, ref global::Engine.Math.Vector3 valueCopy) => Native.InsertValue(self, "Normal", index, valueCopy);
		public static void Mesh_RemoveNormalAt(HandleRef self, int index) => Native.RemoveAt(self, "Normal", index);
		public static void Mesh_ClearNormals(HandleRef self) => Native.Clear(self, "Normal");
		public static int Mesh_GetWeightCount(HandleRef self) => Native.Count(self, "Weight");
		public static void Mesh_SetWeightCount(HandleRef self, int count) => Native.Resize(self, "Weight", count);
		public static int Mesh_GetNumberOfWeightsPerVertex(HandleRef self) => Native.Get(self, "NumberOfWeightsPerVertex", default(int));
		public static float Mesh_GetWeight(HandleRef self, int index) => Native.ItemValue(self, "Weight", index, default(float));
		public static void Mesh_SetWeight(HandleRef self, int index, float arg2) => Native.SetItem(self, "Weight", index, arg2);
		public static void Mesh_AddWeight(HandleRef self, float arg1) => Native.AddValue(self, "Weight", arg1);
		public static void Mesh_AddWeights(HandleRef self, IntPtr weights, int nWeights) => Native.AddValues<float>(self, "Weight", weights, nWeights);
		public static void Mesh_InsertWeight(HandleRef self, int index, float arg2) => Native.InsertValue(self, "Weight", index, arg2);
		public static void Mesh_RemoveWeightAt(HandleRef self, int index) => Native.RemoveAt(self, "Weight", index);
		public static void Mesh_ClearWeights(HandleRef self) => Native.Clear(self, "Weight");
		public static int Mesh_GetMatrixIndexCount(HandleRef self) => Native.Count(self, "MatrixIndex");
		public static void Mesh_SetMatrixIndexCount(HandleRef self, int count) => Native.Resize(self, "MatrixIndex", count);
		public static int Mesh_GetMatrixIndex(HandleRef self, int index) => Native.ItemValue(self, "MatrixIndex", index, default(int));
		public static void Mesh_SetMatrixIndex(HandleRef self, int index, int arg2) => Native.SetItem(self, "MatrixIndex", index, arg2);
		public static void Mesh_AddMatrixIndex(HandleRef self, int arg1) => Native.AddValue(self, "MatrixIndex", arg1);
		public static void Mesh_AddMatrixIndices(HandleRef self, IntPtr matrixIndices, int nMatrixIndices) => Native.AddValues<int>(self, "MatrixIndex", matrixIndices, nMatrixIndices);
		public static void Mesh_InsertMatrixIndex(HandleRef self, int index, int arg2) => Native.InsertValue(self, "MatrixIndex", index, arg2);
		public static void Mesh_RemoveMatrixIndexAt(HandleRef self, int index) => Native.RemoveAt(self, "MatrixIndex", index);
		public static void Mesh_ClearMatrixIndices(HandleRef self) => Native.Clear(self, "MatrixIndex");
		public static int Mesh_GetColorCount(HandleRef self) => Native.Count(self, "Color");
		public static void Mesh_SetColorCount(HandleRef self, int count) => Native.Resize(self, "Color", count);
		public static int Mesh_GetColor(HandleRef self, int index) => Native.ItemValue(self, "Color", index, default(int));
		public static void Mesh_SetColor(HandleRef self, int index, int arg2) => Native.SetItem(self, "Color", index, arg2);
		public static void Mesh_AddColor(HandleRef self, int arg1) => Native.AddValue(self, "Color", arg1);
		public static void Mesh_AddColors(HandleRef self, IntPtr colors, int nColors) => Native.AddValues<int>(self, "Color", colors, nColors);
		public static void Mesh_InsertColor(HandleRef self, int index, int arg2) => Native.InsertValue(self, "Color", index, arg2);
		public static void Mesh_RemoveColorAt(HandleRef self, int index) => Native.RemoveAt(self, "Color", index);
		public static void Mesh_ClearColors(HandleRef self) => Native.Clear(self, "Color");
		public static int Mesh_GetMapCoordCount(HandleRef self, int set) => Native.Get(self, Native.Key("MapCoordCount", set), default(int));
		public static void Mesh_SetMapCoordCount(HandleRef self, int set, int count) => Native.Set(self, Native.Key("MapCoordCount", set), count);
		public static int Mesh_GetNumberOfMapCoordDimensions(HandleRef self, int set) => Native.Get(self, "NumberOfMapCoordDimensions", default(int));
		public static float Mesh_GetMapCoord(HandleRef self, int set, int index) => Native.Get(self, Native.Key("MapCoord", set, index), default(float));
		public static void Mesh_SetMapCoord(HandleRef self, int set, int index, float arg3) => Native.Set(self, Native.Key("MapCoord", set, index), arg3);
		public static void Mesh_AddMapCoord(HandleRef self, int set, float arg2) => Native.AddValue(self, "MapCoord", Native.Tuple(set, arg2));
		public static void Mesh_AddMapCoords(HandleRef self, int set, IntPtr mapCoords, int nMapCoords) => Native.AddValue(self, "MapCoord", Native.Tuple(set, mapCoords, nMapCoords));
		public static void Mesh_InsertMapCoord(HandleRef self, int set, int index, float arg3) { }
		public static void Mesh_RemoveMapCoordAt(HandleRef self, int set, int index) { }
		public static void Mesh_ClearMapCoords__SWIG_0(HandleRef self) => Native.Clear(self, "MapCoord");
		public static void Mesh_ClearMapCoords__SWIG_1(HandleRef self, int set) { }
		public static int Mesh_GetNumberOfVerticesPerPrimitive(HandleRef self) => Native.Get(self, "NumberOfVerticesPerPrimitive", default(int));
		public static int Mesh_GetVertexCount(HandleRef self) => Native.Count(self, "Vertex");
		public static void Mesh_ClearVertices(HandleRef self) => Native.Clear(self, "Vertex");
		public static int Mesh_GetIndexCount(HandleRef self) => Native.Count(self, "Index");
		public static void Mesh_SetIndexCount(HandleRef self, int count) => Native.Resize(self, "Index", count);
		public static int Mesh_GetIndex__SWIG_0(HandleRef self, int primitive, int vertex) => Native.Get(self, Native.Key("Index", primitive), default(int));
		public static int Mesh_GetIndex__SWIG_1(HandleRef self, int index) => Native.ItemValue(self, "Index", index, default(int));
		public static void Mesh_SetIndex(HandleRef self, int index, int arg2) => Native.SetItem(self, "Index", index, arg2);
		public static void Mesh_AddIndex(HandleRef self, int arg1) => Native.AddValue(self, "Index", arg1);
		public static void Mesh_AddIndices(HandleRef self, IntPtr indices, int nIndices) => Native.AddValues<int>(self, "Index", indices, nIndices);
		public static void Mesh_InsertIndex(HandleRef self, int index, int arg2) => Native.InsertValue(self, "Index", index, arg2);
		public static void Mesh_RemoveIndexAt(HandleRef self, int index) => Native.RemoveAt(self, "Index", index);
		public static bool Mesh_MakeIndices(HandleRef self) { return Native.Get(self, "MakeIndices", default(bool)); }
		public static void Mesh_ClearIndices(HandleRef self) => Native.Clear(self, "Index");
		public static int Mesh_GetPrimitiveCount__SWIG_0(HandleRef self) => Native.Count(self, "Primitive");
		public static int Mesh_GetPrimitiveCount__SWIG_1(HandleRef self, int nVertices) => Native.Get(self, "PrimitiveCount", default(int));
		public static int Mesh_GetTriangleCount(HandleRef self) => Native.Count(self, "Triangle");
		public static global::Engine.Math.Triangle Mesh_GetTriangle(HandleRef self, int index) => Native.ItemValue(self, "Triangle", index, default(global::Engine.Math.Triangle));
		public static global::Engine.Math.Vector3 Mesh_ComputeCentroid(HandleRef self) { return Native.Get(self, "ComputeCentroid", default(global::Engine.Math.Vector3)); }
		public static global::Engine.Math.AxisAlignedBox Mesh_ComputeAxisAlignedBoundingBox(HandleRef self) { return Native.Get(self, "ComputeAxisAlignedBoundingBox", default(global::Engine.Math.AxisAlignedBox)); }
		public static global::Engine.Math.Sphere Mesh_ComputeBoundingSphere(HandleRef self) { return Native.Get(self, "ComputeBoundingSphere", default(global::Engine.Math.Sphere)); }
		public static global::Engine.Math.Plane Mesh_ComputeBestFitPlane(HandleRef self) { return Native.Get(self, "ComputeBestFitPlane", default(global::Engine.Math.Plane)); }
		public static void Mesh_Transform__SWIG_0(HandleRef self, ref global::Engine.Math.Matrix3 matrix) { }
		public static void Mesh_Transform__SWIG_1(HandleRef self, ref global::Engine.Math.AffineTransform matrix) { }
		public static bool Mesh_WeldVertices__SWIG_0(HandleRef self) { return Native.Get(self, "WeldVertices", default(bool)); }
		public static bool Mesh_WeldVertices__SWIG_1(HandleRef self, float tolerance) { return Native.Get(self, "WeldVertices", default(bool)); }
		public static bool Mesh_Stripify__SWIG_0(HandleRef self, bool force) { return Native.Get(self, "Stripify", default(bool)); }
		public static bool Mesh_Stripify__SWIG_1(HandleRef self) { return Native.Get(self, "Stripify", default(bool)); }
		public static void Mesh_Unstripify(HandleRef self) { }
		public static void Mesh_Optimize(HandleRef self) { }
		public static void Mesh_CalculateNormals__SWIG_0(HandleRef self) { }
		public static void Mesh_CalculateNormals__SWIG_1(HandleRef self, float creaseAngle) { }
		public static void Mesh_CalculateTangentSpace__SWIG_0(HandleRef self, int coordSet) { }
		public static void Mesh_CalculateTangentSpace__SWIG_1(HandleRef self, int coordSet, bool calculateTangents, bool calculateBinormals) { }
		public static void Mesh_CalculateTangentSpace__SWIG_2(HandleRef self, int coordSet, bool calculateTangents, bool calculateBinormals, bool calculateNormals) { }
		public static void Mesh_CalculateTangentSpace__SWIG_3(HandleRef self, int coordSet, bool calculateTangents, bool calculateBinormals, bool calculateNormals, float creaseAngle) { }
		public static void Mesh_NormalizeWeights(HandleRef self) { }
		public static float Mesh_FindIntersection__SWIG_0(HandleRef self, ref global::Engine.Math.Ray ray, bool closestHit) { return Native.Get(self, "FindIntersection", default(float)); }
		public static float Mesh_FindIntersection__SWIG_1(HandleRef self, ref global::Engine.Math.Ray ray, bool closestHit, out global::Engine.Math.Vector3 normal) { normal = default; return Native.Get(self, "FindIntersection", default(float)); }
		public static float Mesh_FindIntersection__SWIG_2(HandleRef self, ref global::Engine.Math.Ray ray, bool closestHit, out int index0, out int index1, out int index2) { index0 = default; index1 = default; index2 = default; return Native.Get(self, "FindIntersection", default(float)); }
		public static float Mesh_FindIntersection__SWIG_3(HandleRef self, ref global::Engine.Math.Ray ray, bool closestHit, out global::Engine.Math.Vector3 normal, out int index0, out int index1, out int index2) { normal = default; index0 = default; index1 = default; index2 = default; return Native.Get(self, "FindIntersection", default(float)); }
		public static float Mesh_FindIntersection__SWIG_4(HandleRef self, ref global::Engine.Math.Segment segment, bool closestHit) { return Native.Get(self, "FindIntersection", default(float)); }
		public static float Mesh_FindIntersection__SWIG_5(HandleRef self, ref global::Engine.Math.Segment segment, bool closestHit, out global::Engine.Math.Vector3 normal) { normal = default; return Native.Get(self, "FindIntersection", default(float)); }
		public static float Mesh_FindIntersection__SWIG_6(HandleRef self, ref global::Engine.Math.Segment segment, bool closestHit, out int index0, out int index1, out int index2) { index0 = default; index1 = default; index2 = default; return Native.Get(self, "FindIntersection", default(float)); }
		public static float Mesh_FindIntersection__SWIG_7(HandleRef self, ref global::Engine.Math.Segment segment, bool closestHit, out global::Engine.Math.Vector3 normal, out int index0, out int index1, out int index2) { normal = default; index0 = default; index1 = default; index2 = default; return Native.Get(self, "FindIntersection", default(float)); }
		public static void delete_Mesh(HandleRef self) => Native.Delete(self);
	}
}
