// Stand-in for the native core library (core.dll): the Engine.Graphics functions of GeometricObject, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr GeometricObject_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_GeometricObject(HandleRef self) => Native.Delete(self);
		public static IntPtr new_GeometricObject__SWIG_0(string name) => Native.New("GeometricObject", "Name", name);
		public static IntPtr new_GeometricObject__SWIG_1() => Native.New("GeometricObject");
		public static IntPtr GeometricObject_CreateByConsolidation(string name, string geometryName, int accessMode, HandleRef aggregate) { return Native.Produce("GeometricObject", aggregate, "Name", name, "GeometryName", geometryName, "AccessMode", accessMode); }
		public static IntPtr GeometricObject_CreateGrid__SWIG_0(string name, int axis, float size, int nSteps, bool bothSides, ref global::Engine.Imaging.Color3 color) { return Native.Produce("GeometricObject", default(HandleRef), "Name", name, "Axis", axis, "Size", size, "NSteps", nSteps, "BothSides", bothSides, "Color", color); }
		public static IntPtr GeometricObject_CreateGrid__SWIG_1(string name, int axis, ref global::Engine.Math.Vector2 extents, int nStepsU, int nStepsV, bool bothSides, ref global::Engine.Imaging.Color3 color) { return Native.Produce("GeometricObject", default(HandleRef), "Name", name, "Axis", axis, "Extents", extents, "NStepsU", nStepsU, "NStepsV", nStepsV, "BothSides", bothSides, "Color", color); }
		public static IntPtr GeometricObject_CreateBox(string name, ref global::Engine.Math.Vector3 extents, ref global::Engine.Imaging.Color3 color) { return Native.Produce("GeometricObject", default(HandleRef), "Name", name, "Extents", extents, "Color", color); }
		public static IntPtr GeometricObject_CreateSphere__SWIG_0(string name, float radius, int subdivisionLevel, ref global::Engine.Imaging.Color3 color) { return Native.Produce("GeometricObject", default(HandleRef), "Name", name, "Radius", radius, "SubdivisionLevel", subdivisionLevel, "Color", color); }
		public static IntPtr GeometricObject_CreateSphere__SWIG_1(string name, float radius, int nSlices, int nStacks, ref global::Engine.Imaging.Color3 color) { return Native.Produce("GeometricObject", default(HandleRef), "Name", name, "Radius", radius, "NSlices", nSlices, "NStacks", nStacks, "Color", color); }
		public static IntPtr GeometricObject_CreateCylinder(string name, float radius, float height, int nSlices, int nStacks, ref global::Engine.Imaging.Color3 color) { return Native.Produce("GeometricObject", default(HandleRef), "Name", name, "Radius", radius, "Height", height, "NSlices", nSlices, "NStacks", nStacks, "Color", color); }
		public static IntPtr GeometricObject_CreateCapsule(string name, float radius, float height, int nSlices, int nHalfSphereStacks, int nCylinderStacks, ref global::Engine.Imaging.Color3 color) { return Native.Produce("GeometricObject", default(HandleRef), "Name", name, "Radius", radius, "Height", height, "NSlices", nSlices, "NHalfSphereStacks", nHalfSphereStacks, "NCylinderStacks", nCylinderStacks, "Color", color); }
		public static IntPtr GeometricObject_CreateCone(string name, float radius, float height, int nSlices, int nStacks, ref global::Engine.Imaging.Color3 color) { return Native.Produce("GeometricObject", default(HandleRef), "Name", name, "Radius", radius, "Height", height, "NSlices", nSlices, "NStacks", nStacks, "Color", color); }
		public static IntPtr GeometricObject_CreateTorus(string name, float innerRadius, float outerRadius, int nSides, int nRings, ref global::Engine.Imaging.Color3 color) { return Native.Produce("GeometricObject", default(HandleRef), "Name", name, "InnerRadius", innerRadius, "OuterRadius", outerRadius, "NSides", nSides, "NRings", nRings, "Color", color); }
		public static IntPtr GeometricObject_CreateTeapot(string name, float size, int nStepsU, int nStepsV, ref global::Engine.Imaging.Color3 color) { return Native.Produce("GeometricObject", default(HandleRef), "Name", name, "Size", size, "NStepsU", nStepsU, "NStepsV", nStepsV, "Color", color); }
		public static IntPtr GeometricObject_Clone(HandleRef self) => Native.Clone(self);
		public static int GeometricObject_GetMaterialCount(HandleRef self) => Native.Count(self, "Material");
		public static int GeometricObject_GetIndexOfMaterial(HandleRef self, HandleRef material) => Native.IndexOf(self, "Material", material);
		public static IntPtr GeometricObject_GetMaterial(HandleRef self, int index) => Native.Item(self, "Material", index);
		public static IntPtr GeometricObject_FindMaterial(HandleRef self, string name) => Native.FindItem(self, "Material", name);
		public static void GeometricObject_AddMaterial(HandleRef self, HandleRef material) => Native.Add(self, "Material", material, true);
		public static bool GeometricObject_RemoveMaterial(HandleRef self, HandleRef material) => Native.Remove(self, "Material", material, true);
		public static void GeometricObject_RemoveMaterialAt(HandleRef self, int index) => Native.RemoveAt(self, "Material", index);
		public static void GeometricObject_ClearMaterials(HandleRef self) => Native.Clear(self, "Material");
		public static int GeometricObject_GetGeometryCount(HandleRef self) => Native.Count(self, "Geometry");
		public static int GeometricObject_GetIndexOfGeometry(HandleRef self, HandleRef geometry) => Native.IndexOf(self, "Geometry", geometry);
		public static IntPtr GeometricObject_GetGeometry(HandleRef self, int index) => Native.Item(self, "Geometry", index);
		public static IntPtr GeometricObject_FindGeometry__SWIG_0(HandleRef self, string name) => Native.FindItem(self, "Geometry", name);
		public static IntPtr GeometricObject_FindGeometry__SWIG_1(HandleRef self, int type) { return Native.GetRef(self, "FindGeometry"); }
		public static void GeometricObject_AddGeometry(HandleRef self, HandleRef geometry) => Native.Add(self, "Geometry", geometry, true);
		public static bool GeometricObject_RemoveGeometry(HandleRef self, HandleRef geometry) => Native.Remove(self, "Geometry", geometry, true);
		public static void GeometricObject_RemoveGeometryAt(HandleRef self, int index) => Native.RemoveAt(self, "Geometry", index);
		public static void GeometricObject_ClearGeometries(HandleRef self) => Native.Clear(self, "Geometry");
		public static int GeometricObject_GetMaxVertexCount(HandleRef self) => Native.Count(self, "MaxVertex");
		public static int GeometricObject_GetMaxPrimitiveCount__SWIG_0(HandleRef self, int nVertices) => Native.Get(self, "MaxPrimitiveCount", default(int));
		public static int GeometricObject_GetMaxPrimitiveCount__SWIG_1(HandleRef self) => Native.Count(self, "MaxPrimitive");
		public static IntPtr GeometricObject_GetCurrentGeometry__SWIG_0(HandleRef self, int type, HandleRef projector, float distanceFactor) => Native.GetRef(self, "CurrentGeometry");
		public static IntPtr GeometricObject_GetCurrentGeometry__SWIG_1(HandleRef self, int type, HandleRef projector) => Native.GetRef(self, "CurrentGeometry");
		public static IntPtr GeometricObject_GetBaseGeometry(HandleRef self) => Native.GetRef(self, "BaseGeometry");
		public static bool GeometricObject_InternalHasVertexMotion(HandleRef self) => Native.Get(self, "VertexMotion", default(bool));
	}
}
