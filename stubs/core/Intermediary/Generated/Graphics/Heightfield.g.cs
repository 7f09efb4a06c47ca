// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Heightfield, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Heightfield(HandleRef self) => Native.Delete(self);
		public static IntPtr new_Heightfield__SWIG_0() => Native.New("Heightfield");
		public static IntPtr new_Heightfield__SWIG_1(ref global::Engine.Math.AxisAlignedBox bounds, int size) => Native.New("Heightfield", "Bounds", bounds, "Size", size);
		public static IntPtr Heightfield_FromImage(HandleRef image, ref global::Engine.Math.AxisAlignedBox bounds) { return Native.Produce("Heightfield", image, "Bounds", bounds); }
		public static IntPtr Heightfield_CreateRandom__SWIG_0(ref global::Engine.Math.AxisAlignedBox bounds, int size, float minHillRadius, float maxHillRadius, int nHills, int flattening, bool island, int randomSeed) { return Native.Produce("Heightfield", default(HandleRef), "Bounds", bounds, "Size", size, "MinHillRadius", minHillRadius, "MaxHillRadius", maxHillRadius, "NHills", nHills, "Flattening", flattening, "Island", island, "RandomSeed", randomSeed); }
		public static IntPtr Heightfield_CreateRandom__SWIG_1(ref global::Engine.Math.AxisAlignedBox bounds, int size, float minHillRadius, float maxHillRadius, int nHills, int flattening, bool island) { return Native.Produce("Heightfield", default(HandleRef), "Bounds", bounds, "Size", size, "MinHillRadius", minHillRadius, "MaxHillRadius", maxHillRadius, "NHills", nHills, "Flattening", flattening, "Island", island); }
		public static IntPtr Heightfield_CreateRandom__SWIG_2(ref global::Engine.Math.AxisAlignedBox bounds, int size, float minHillRadius, float maxHillRadius, int nHills, int flattening) { return Native.Produce("Heightfield", default(HandleRef), "Bounds", bounds, "Size", size, "MinHillRadius", minHillRadius, "MaxHillRadius", maxHillRadius, "NHills", nHills, "Flattening", flattening); }
		public static IntPtr Heightfield_CreateRandom__SWIG_3(ref global::Engine.Math.AxisAlignedBox bounds, int size, float minHillRadius, float maxHillRadius, int nHills) { return Native.Produce("Heightfield", default(HandleRef), "Bounds", bounds, "Size", size, "MinHillRadius", minHillRadius, "MaxHillRadius", maxHillRadius, "NHills", nHills); }
		public static IntPtr Heightfield_Import__SWIG_0(string path) { return Native.Load("Heightfield", path); }
		public static IntPtr Heightfield_Import__SWIG_1(string path, ref global::Engine.Math.AxisAlignedBox bounds) { return Native.Load("Heightfield", path); }
		public static IntPtr Heightfield_Clone(HandleRef self) => Native.Clone(self);
		public static bool Heightfield_InternalIsEmpty(HandleRef self) => Native.Get(self, "Empty", default(bool));
		public static void Heightfield_Clear(HandleRef self) => Native.ClearAll(self);
		public static bool Heightfield_InternalIsSquare(HandleRef self) => Native.Get(self, "Square", default(bool));
		public static void Heightfield_Squarize(HandleRef self) { }
		public static global::Engine.Math.AxisAlignedBox Heightfield_GetBounds(HandleRef self) => Native.Get(self, "Bounds", Defaults.HeightfieldBounds);
		public static void Heightfield_SetBounds(HandleRef self, ref global::Engine.Math.AxisAlignedBox bounds) => Native.Set(self, "Bounds", bounds);
		public static int Heightfield_GetSize(HandleRef self) => Native.Get(self, "Size", 128);
		public static void Heightfield_SetSize(HandleRef self, int size) => Native.Set(self, "Size", size);
		public static bool Heightfield_ScaleDown(HandleRef self) { return Native.Get(self, "ScaleDown", default(bool)); }
		public static bool Heightfield_Subdivide(HandleRef self, HandleRef frontLeft, HandleRef frontRight, HandleRef backLeft, HandleRef backRight) { return Native.Get(self, "Subdivide", default(bool)); }
		public static IntPtr Heightfield_GenerateHeightTextureImage(HandleRef self) { return Native.Produce("TextureImage", default(HandleRef)); }
		public static IntPtr Heightfield_GenerateNormalTextureImage(HandleRef self) { return Native.Produce("TextureImage", default(HandleRef)); }
		public static IntPtr Heightfield_GenerateShadowTextureImage__SWIG_0(HandleRef self, ref global::Engine.Math.Vector3 lightDir, float ambientIntensity, float bluriness) { return Native.Produce("TextureImage", default(HandleRef), "LightDir", lightDir, "AmbientIntensity", ambientIntensity, "Bluriness", bluriness); }
		public static IntPtr Heightfield_GenerateShadowTextureImage__SWIG_1(HandleRef self, ref global::Engine.Math.Vector3 lightDir, float ambientIntensity) { return Native.Produce("TextureImage", default(HandleRef), "LightDir", lightDir, "AmbientIntensity", ambientIntensity); }
		public static IntPtr Heightfield_GenerateShadowTextureImage__SWIG_2(HandleRef self, ref global::Engine.Math.Vector3 lightDir) { return Native.Produce("TextureImage", default(HandleRef), "LightDir", lightDir); }
		public static IntPtr Heightfield_GenerateHeightMap__SWIG_0(HandleRef self, string name, int accessMode, int pixelFormat) { return Native.Produce("Map", default(HandleRef), "Name", name, "AccessMode", accessMode, "PixelFormat", pixelFormat); }
		public static IntPtr Heightfield_GenerateHeightMap__SWIG_1(HandleRef self, string name, int accessMode) { return Native.Produce("Map", default(HandleRef), "Name", name, "AccessMode", accessMode); }
		public static IntPtr Heightfield_GenerateNormalMap__SWIG_0(HandleRef self, string name, int accessMode, int pixelFormat) { return Native.Produce("Map", default(HandleRef), "Name", name, "AccessMode", accessMode, "PixelFormat", pixelFormat); }
		public static IntPtr Heightfield_GenerateNormalMap__SWIG_1(HandleRef self, string name, int accessMode) { return Native.Produce("Map", default(HandleRef), "Name", name, "AccessMode", accessMode); }
		public static IntPtr Heightfield_GenerateShadowMap__SWIG_0(HandleRef self, string name, int accessMode, int pixelFormat, ref global::Engine.Math.Vector3 lightDir, float ambientIntensity, float bluriness) { return Native.Produce("Map", default(HandleRef), "Name", name, "AccessMode", accessMode, "PixelFormat", pixelFormat, "LightDir", lightDir, "AmbientIntensity", ambientIntensity, "Bluriness", bluriness); }
		public static IntPtr Heightfield_GenerateShadowMap__SWIG_1(HandleRef self, string name, int accessMode, int pixelFormat, ref global::Engine.Math.Vector3 lightDir, float ambientIntensity) { return Native.Produce("Map", default(HandleRef), "Name", name, "AccessMode", accessMode, "PixelFormat", pixelFormat, "LightDir", lightDir, "AmbientIntensity", ambientIntensity); }
		public static IntPtr Heightfield_GenerateShadowMap__SWIG_2(HandleRef self, string name, int accessMode, int pixelFormat, ref global::Engine.Math.Vector3 lightDir) { return Native.Produce("Map", default(HandleRef), "Name", name, "AccessMode", accessMode, "PixelFormat", pixelFormat, "LightDir", lightDir); }
		public static global::Engine.Math.AxisAlignedBox Heightfield_ComputeAxisAlignedBoundingBox(HandleRef self) { return Native.Get(self, "ComputeAxisAlignedBoundingBox", default(global::Engine.Math.AxisAlignedBox)); }
		public static global::Engine.Math.Triangle Heightfield_GetTriangleAt(HandleRef self, float x, float z) => Native.Get(self, "TriangleAt", default(global::Engine.Math.Triangle));
		public static global::Engine.Math.Vector3 Heightfield_GetNormalAt(HandleRef self, float x, float z) => Native.Get(self, "NormalAt", default(global::Engine.Math.Vector3));
		public static float Heightfield_GetHeightAt(HandleRef self, float x, float z) => Native.Get(self, Native.Key("HeightAt", x, z), default(float));
		public static void Heightfield_SetHeightAt(HandleRef self, float x, float z, float height) => Native.Set(self, Native.Key("HeightAt", x, z), height);
		public static global::Engine.Math.Vector3 Heightfield_GetPointAt(HandleRef self, float x, float z) => Native.Get(self, "PointAt", default(global::Engine.Math.Vector3));
		public static float Heightfield_FindIntersection__SWIG_0(HandleRef self, ref global::Engine.Math.Ray ray) { return Native.Get(self, "FindIntersection", default(float)); }
		public static float Heightfield_FindIntersection__SWIG_1(HandleRef self, ref global::Engine.Math.Segment segment) { return Native.Get(self, "FindIntersection", default(float)); }
	}
}
