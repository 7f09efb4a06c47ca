// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Geometry, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Geometry(HandleRef self) => Native.Delete(self);
		public static IntPtr Geometry_GetOwner(HandleRef self) => Native.Owner(self);
		public static IntPtr new_Geometry__SWIG_5(string name, int geometryType, int accessMode, IntPtr[] cMeshes, int arg4) => Native.New("Geometry", "Name", name, "GeometryType", geometryType, "AccessMode", accessMode, Native.List("Mesh", cMeshes, arg4));
		public static IntPtr new_Geometry__SWIG_0(string name) => Native.New("Geometry", "Name", name);
		public static IntPtr new_Geometry__SWIG_1() => Native.New("Geometry");
		public static IntPtr new_Geometry__SWIG_2(string name, int type) => Native.New("Geometry", "Name", name, "Type", type);
		public static IntPtr new_Geometry__SWIG_3(string name, int type, int accessMode) => Native.New("Geometry", "Name", name, "Type", type, "AccessMode", accessMode);
		public static IntPtr new_Geometry__SWIG_4(string name, int type, int accessMode, HandleRef mesh) => Native.New("Geometry", "Name", name, "Type", type, "AccessMode", accessMode, Native.List("Mesh", mesh));
		public static IntPtr Geometry_CreateGrid__SWIG_0(int axis, float size, int nSteps, bool bothSides) { return Native.Produce("Geometry", default(HandleRef), "Axis", axis, "Size", size, "NSteps", nSteps, "BothSides", bothSides); }
		public static IntPtr Geometry_CreateGrid__SWIG_1(int axis, ref global::Engine.Math.Vector2 extents, int nStepsU, int nStepsV, bool bothSides) { return Native.Produce("Geometry", default(HandleRef), "Axis", axis, "Extents", extents, "NStepsU", nStepsU, "NStepsV", nStepsV, "BothSides", bothSides); }
		public static IntPtr Geometry_CreateBox(ref global::Engine.Math.Vector3 extents) { return Native.Produce("Geometry", default(HandleRef), "Extents", extents); }
		public static IntPtr Geometry_CreateSphere__SWIG_0(float radius, int subdivisionLevel) { return Native.Produce("Geometry", default(HandleRef), "Radius", radius, "SubdivisionLevel", subdivisionLevel); }
		public static IntPtr Geometry_CreateSphere__SWIG_1(float radius, int nSlices, int nStacks) { return Native.Produce("Geometry", default(HandleRef), "Radius", radius, "NSlices", nSlices, "NStacks", nStacks); }
		public static IntPtr Geometry_CreateCylinder(float radius, float height, int nSlices, int nStacks) { return Native.Produce("Geometry", default(HandleRef), "Radius", radius, "Height", height, "NSlices", nSlices, "NStacks", nStacks); }
		public static IntPtr Geometry_CreateCapsule(float radius, float height, int nSlices, int nHalfSphereStacks, int nCylinderStacks) { return Native.Produce("Geometry", default(HandleRef), "Radius", radius, "Height", height, "NSlices", nSlices, "NHalfSphereStacks", nHalfSphereStacks, "NCylinderStacks", nCylinderStacks); }
		public static IntPtr Geometry_CreateCone(float radius, float height, int nSlices, int nStacks) { return Native.Produce("Geometry", default(HandleRef), "Radius", radius, "Height", height, "NSlices", nSlices, "NStacks", nStacks); }
		public static IntPtr Geometry_CreateTorus(float innerRadius, float outerRadius, int nSides, int nRings) { return Native.Produce("Geometry", default(HandleRef), "InnerRadius", innerRadius, "OuterRadius", outerRadius, "NSides", nSides, "NRings", nRings); }
		public static IntPtr Geometry_CreateTeapot(float size, int nStepsU, int nStepsV) { return Native.Produce("Geometry", default(HandleRef), "Size", size, "NStepsU", nStepsU, "NStepsV", nStepsV); }
		public static IntPtr Geometry_CreateShadowVolume(HandleRef geometry) { return Native.Produce("Geometry", geometry); }
		public static IntPtr Geometry_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr Geometry_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static int Geometry_GetAccessMode(HandleRef self) => Native.Get(self, "AccessMode", default(int));
		public static bool Geometry_InternalIsStatic(HandleRef self) => Native.Get(self, "Static", default(bool));
		public static bool Geometry_InternalIsDynamic(HandleRef self) => !Native.Get(self, "Static", false);
		public static void Geometry_MakeStatic(HandleRef self) => Native.Set(self, "Static", true);
		public static void Geometry_MakeDynamic(HandleRef self) => Native.Set(self, "Static", false);
		public static bool Geometry_InternalIsShared(HandleRef self) => Native.Get(self, "Shared", default(bool));
		public static int Geometry_GetMeshCount(HandleRef self) => Native.Count(self, "Mesh");
		public static int Geometry_GetIndexOfMesh(HandleRef self, HandleRef mesh) => Native.IndexOf(self, "Mesh", mesh);
		public static IntPtr Geometry_GetMesh__SWIG_0(HandleRef self) => Native.GetRef(self, "Mesh");
		public static IntPtr Geometry_GetMesh__SWIG_1(HandleRef self, int index) => Native.Item(self, "Mesh", index);
		public static IntPtr Geometry_InternalGetMutableMesh__SWIG_0(HandleRef self) => Native.GetRef(self, "MutableMesh");
		public static IntPtr Geometry_InternalGetMutableMesh__SWIG_1(HandleRef self, int index, bool invalidateBoundingBox) => Native.GetRef(self, "MutableMesh");
		public static IntPtr Geometry_InternalGetMutableMesh__SWIG_2(HandleRef self, int index) => Native.GetRef(self, "MutableMesh");
		public static global::Engine.Math.AxisAlignedBox Geometry_ComputeAxisAlignedBoundingBox(HandleRef self) { return Native.Get(self, "ComputeAxisAlignedBoundingBox", default(global::Engine.Math.AxisAlignedBox)); }
		public static int Geometry_GetVertexAttributes(HandleRef self) => Native.Get(self, "VertexAttributes", default(int));
		public static int Geometry_GetVertexCount(HandleRef self) => Native.Count(self, "Vertex");
		public static int Geometry_GetPrimitiveCount__SWIG_0(HandleRef self, int nVertices) => Native.Get(self, "PrimitiveCount", default(int));
		public static int Geometry_GetPrimitiveCount__SWIG_1(HandleRef self) => Native.Count(self, "Primitive");
		public static bool Geometry_InternalHasOwner(HandleRef self) => Native.HasOwner(self);
		public static int Geometry_GetGeometryType(HandleRef self) => Native.Get(self, "GeometryType", default(int));
		public static void Geometry_SetGeometryType(HandleRef self, int type) => Native.Set(self, "GeometryType", type);
		public static float Geometry_GetMinLodDistance(HandleRef self) => Native.Get(self, "MinLodDistance", default(float));
		public static void Geometry_SetMinLodDistance(HandleRef self, float distance) => Native.Set(self, "MinLodDistance", distance);
		public static float Geometry_GetMaxLodDistance(HandleRef self) => Native.Get(self, "MaxLodDistance", default(float));
		public static void Geometry_SetMaxLodDistance(HandleRef self, float distance) => Native.Set(self, "MaxLodDistance", distance);
		public static void Geometry_SetLodDistance(HandleRef self, float distanceMin, float distanceMax) => Native.SetMany(self, "LodDistance.DistanceMin", distanceMin, "LodDistance.DistanceMax", distanceMax);
		public static int Geometry_GetInstanceCount(HandleRef self) => Native.Count(self, "Instance");
		public static void Geometry_SetInstanceCount(HandleRef self, int count) => Native.Resize(self, "Instance", count);
		public static int Geometry_GetIndexOffset(HandleRef self, int index) => Native.Get(self, Native.Key("IndexOffset", index), default(int));
		public static void Geometry_SetIndexOffset(HandleRef self, int index, int offset) => Native.Set(self, Native.Key("IndexOffset", index), offset);
		public static int Geometry_GetIndexLimit(HandleRef self, int index) => Native.Get(self, Native.Key("IndexLimit", index), default(int));
		public static void Geometry_SetIndexLimit(HandleRef self, int index, int limit) => Native.Set(self, Native.Key("IndexLimit", index), limit);
		public static int Geometry_GetMaterialIndex(HandleRef self, int index) => Native.Get(self, Native.Key("MaterialIndex", index), default(int));
		public static void Geometry_SetMaterialIndex(HandleRef self, int index, int arg2) => Native.Set(self, Native.Key("MaterialIndex", index), arg2);
		public static int Geometry_GetJointIndexCount(HandleRef self) => Native.Count(self, "JointIndex");
		public static void Geometry_SetJointIndexCount(HandleRef self, int count) => Native.Resize(self, "JointIndex", count);
		public static int Geometry_GetJointIndex(HandleRef self, int index) => Native.ItemValue(self, "JointIndex", index, default(int));
		public static void Geometry_SetJointIndex(HandleRef self, int index, int arg2) => Native.SetItem(self, "JointIndex", index, arg2);
		public static void Geometry_AddJointIndex(HandleRef self, int arg1) => Native.AddValue(self, "JointIndex", arg1);
		public static void Geometry_AddJointIndices(HandleRef self, IntPtr indices, int nIndices) => Native.AddValues<int>(self, "JointIndex", indices, nIndices);
		public static void Geometry_InsertJointIndex(HandleRef self, int index, int arg2) => Native.InsertValue(self, "JointIndex", index, arg2);
		public static void Geometry_RemoveJointIndexAt(HandleRef self, int index) => Native.RemoveAt(self, "JointIndex", index);
		public static void Geometry_Render__SWIG_0(HandleRef self) { }
		public static void Geometry_Render__SWIG_1(HandleRef self, ref global::Engine.Math.AffineTransform transform, HandleRef projector, HandleRef material) { }
		public static void Geometry_Render__SWIG_2(HandleRef self, ref global::Engine.Math.AffineTransform transform, HandleRef projector) { }
		public static void Geometry_Render__SWIG_3(HandleRef self, ref global::Engine.Math.AffineTransform transform) { }
		public static void Geometry_Render__SWIG_4(HandleRef self, ref global::Engine.Math.AffineTransform transform, HandleRef projector, HandleRef material, bool depthTest) { }
		public static void Geometry_Render__SWIG_5(HandleRef self, ref global::Engine.Math.AffineTransform transform, HandleRef projector, HandleRef material, bool depthTest, int depthMask) { }
		public static void Geometry_Render__SWIG_6(HandleRef self, HandleRef renderer) { }
		public static void Geometry_Render__SWIG_7(HandleRef self, HandleRef renderer, ref global::Engine.Math.AffineTransform transform, HandleRef projector, HandleRef material) { }
		public static void Geometry_Render__SWIG_8(HandleRef self, HandleRef renderer, ref global::Engine.Math.AffineTransform transform, HandleRef projector) { }
		public static void Geometry_Render__SWIG_9(HandleRef self, HandleRef renderer, ref global::Engine.Math.AffineTransform transform) { }
		public static void Geometry_Render__SWIG_10(HandleRef self, HandleRef renderer, ref global::Engine.Math.AffineTransform transform, HandleRef projector, HandleRef material, bool depthTest) { }
		public static void Geometry_Render__SWIG_11(HandleRef self, HandleRef renderer, ref global::Engine.Math.AffineTransform transform, HandleRef projector, HandleRef material, bool depthTest, int depthMask) { }
		public static void Geometry_Render__SWIG_12(HandleRef self, ref global::Engine.Math.AffineTransform transform, HandleRef projector, HandleRef shader) { }
		public static void Geometry_Render__SWIG_13(HandleRef self, ref global::Engine.Math.AffineTransform transform, HandleRef projector, HandleRef shader, bool depthTest) { }
		public static void Geometry_Render__SWIG_14(HandleRef self, ref global::Engine.Math.AffineTransform transform, HandleRef projector, HandleRef shader, bool depthTest, int depthMask) { }
		public static void Geometry_Render__SWIG_15(HandleRef self, HandleRef renderer, ref global::Engine.Math.AffineTransform transform, HandleRef projector, HandleRef shader) { }
		public static void Geometry_Render__SWIG_16(HandleRef self, HandleRef renderer, ref global::Engine.Math.AffineTransform transform, HandleRef projector, HandleRef shader, bool depthTest) { }
		public static void Geometry_Render__SWIG_17(HandleRef self, HandleRef renderer, ref global::Engine.Math.AffineTransform transform, HandleRef projector, HandleRef shader, bool depthTest, int depthMask) { }
	}
}
