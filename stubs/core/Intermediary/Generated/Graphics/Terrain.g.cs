// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Terrain, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr Terrain_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_Terrain(HandleRef self) => Native.Delete(self);
		public static IntPtr new_Terrain__SWIG_0(string name) => Native.New("Terrain", "Name", name);
		public static IntPtr new_Terrain__SWIG_1() => Native.New("Terrain");
		public static IntPtr new_Terrain__SWIG_2(string name, HandleRef heightfield) => Native.New("Terrain", "Name", name, "Heightfield", Native.Own(heightfield));
		public static IntPtr Terrain_CreateFrom(HandleRef image, ref global::Engine.Math.AxisAlignedBox bounds) { return Native.Produce("Terrain", image, "Bounds", bounds); }
		public static IntPtr Terrain_CreateRandom__SWIG_0(string name, ref global::Engine.Math.AxisAlignedBox bounds, int size, float minHillRadius, float maxHillRadius, int nHills, int flattening, bool island, int randomSeed) { return Native.Produce("Terrain", default(HandleRef), "Name", name, "Bounds", bounds, "Size", size, "MinHillRadius", minHillRadius, "MaxHillRadius", maxHillRadius, "NHills", nHills, "Flattening", flattening, "Island", island, "RandomSeed", randomSeed); }
		public static IntPtr Terrain_CreateRandom__SWIG_1(string name, ref global::Engine.Math.AxisAlignedBox bounds, int size, float minHillRadius, float maxHillRadius, int nHills, int flattening, bool island) { return Native.Produce("Terrain", default(HandleRef), "Name", name, "Bounds", bounds, "Size", size, "MinHillRadius", minHillRadius, "MaxHillRadius", maxHillRadius, "NHills", nHills, "Flattening", flattening, "Island", island); }
		public static IntPtr Terrain_CreateRandom__SWIG_2(string name, ref global::Engine.Math.AxisAlignedBox bounds, int size, float minHillRadius, float maxHillRadius, int nHills, int flattening) { return Native.Produce("Terrain", default(HandleRef), "Name", name, "Bounds", bounds, "Size", size, "MinHillRadius", minHillRadius, "MaxHillRadius", maxHillRadius, "NHills", nHills, "Flattening", flattening); }
		public static IntPtr Terrain_CreateRandom__SWIG_3(string name, ref global::Engine.Math.AxisAlignedBox bounds, int size, float minHillRadius, float maxHillRadius, int nHills) { return Native.Produce("Terrain", default(HandleRef), "Name", name, "Bounds", bounds, "Size", size, "MinHillRadius", minHillRadius, "MaxHillRadius", maxHillRadius, "NHills", nHills); }
		public static IntPtr Terrain_Import__SWIG_0(string path) { return Native.Load("Terrain", path); }
		public static IntPtr Terrain_Import__SWIG_1(string path, ref global::Engine.Math.AxisAlignedBox bounds) { return Native.Load("Terrain", path); }
		public static IntPtr Terrain_GetHeightfield(HandleRef self) => Native.GetRef(self, "Heightfield");
		public static float Terrain_GetAccuracy(HandleRef self) => Native.Get(self, "Accuracy", default(float));
		public static void Terrain_SetAccuracy(HandleRef self, float accuracy) => Native.Set(self, "Accuracy", accuracy);
		public static int Terrain_GetRenderCategory(HandleRef self) => Native.Get(self, "RenderCategory", default(int));
		public static void Terrain_SetRenderCategory(HandleRef self, int bits) => Native.Set(self, "RenderCategory", bits);
		public static int Terrain_GetLayerMask(HandleRef self) => Native.Get(self, "LayerMask", 0xFFFF);
		public static void Terrain_SetLayerMask(HandleRef self, int mask) => Native.Set(self, "LayerMask", mask);
		public static IntPtr Terrain_GetMaterial(HandleRef self) => Native.GetRef(self, "Material");
		public static IntPtr Terrain_GetMutableMaterial(HandleRef self) => Native.GetRef(self, "MutableMaterial");
		public static int Terrain_GetObjectCount(HandleRef self) => Native.Count(self, "Object");
		public static bool Terrain_CastRay__SWIG_0(HandleRef self, ref global::Engine.Math.Ray ray, out global::Engine.Graphics.Intersection intersection) { intersection = default; return Native.Get(self, "CastRay", default(bool)); }
		public static bool Terrain_CastRay__SWIG_1(HandleRef self, ref global::Engine.Math.Segment segment, out global::Engine.Graphics.Intersection intersection) { intersection = default; return Native.Get(self, "CastRay", default(bool)); }
	}
}
