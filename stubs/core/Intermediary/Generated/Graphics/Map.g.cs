// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Map, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Map(HandleRef self) => Native.Delete(self);
		public static bool Map_InternalHasOwner(HandleRef self) => Native.HasOwner(self);
		public static IntPtr new_Map__SWIG_0(string name) => Native.New("Map", "Name", name);
		public static IntPtr new_Map__SWIG_1() => Native.New("Map");
		public static IntPtr new_Map__SWIG_2(string name, int accessMode) => Native.New("Map", "Name", name, "AccessMode", accessMode);
		public static IntPtr new_Map__SWIG_3(string name, int accessMode, HandleRef textureImage) => Native.New("Map", "Name", name, "AccessMode", accessMode, "TextureImage", Native.Own(textureImage));
		public static IntPtr new_Map__SWIG_4(string name, int accessMode, HandleRef textureImage, bool autoMipmaps) => Native.New("Map", "Name", name, "AccessMode", accessMode, "TextureImage", Native.Own(textureImage), "AutoMipmaps", autoMipmaps);
		public static IntPtr new_Map__SWIG_5(string name, int accessMode, int width, int height, int format) => Native.New("Map", "Name", name, "AccessMode", accessMode, "Width", width, "Height", height, "Format", format);
		public static IntPtr new_Map__SWIG_6(string name, int accessMode, int width, int height, int format, bool autoMipmaps) => Native.New("Map", "Name", name, "AccessMode", accessMode, "Width", width, "Height", height, "Format", format, "AutoMipmaps", autoMipmaps);
		public static IntPtr Map_FromTextureImage__SWIG_0(HandleRef textureImage, int accessMode) { return Native.Produce("Map", textureImage, "AccessMode", accessMode); }
		public static IntPtr Map_FromTextureImage__SWIG_1(HandleRef textureImage, int accessMode, bool autoMipmaps) { return Native.Produce("Map", textureImage, "AccessMode", accessMode, "AutoMipmaps", autoMipmaps); }
		public static IntPtr Map_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr Map_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static int Map_GetAccessMode(HandleRef self) => Native.Get(self, "AccessMode", default(int));
		public static bool Map_IsStatic_(HandleRef self) => Native.Get(self, "Static", default(bool));
		public static bool Map_IsDynamic_(HandleRef self) => !Native.Get(self, "Static", false);
		public static void Map_MakeStatic(HandleRef self) => Native.Set(self, "Static", true);
		public static void Map_MakeDynamic(HandleRef self) => Native.Set(self, "Static", false);
		public static bool Map_IsShared_(HandleRef self) => Native.Get(self, "Shared", default(bool));
		public static IntPtr Map_GetTextureImage(HandleRef self) => Native.GetRef(self, "TextureImage");
		public static IntPtr Map_GetMutableTextureImage(HandleRef self) => Native.GetRef(self, "MutableTextureImage");
		public static int Map_GetCoordSet(HandleRef self) => Native.Get(self, "CoordSet", default(int));
		public static void Map_SetCoordSet(HandleRef self, int set) => Native.Set(self, "CoordSet", set);
		public static global::Engine.Math.Matrix4 Map_GetTransformation(HandleRef self) => Native.Get(self, "Transformation", Defaults.Identity4);
		public static void Map_SetTransformation(HandleRef self, ref global::Engine.Math.Matrix4 transformation) => Native.Set(self, "Transformation", transformation);
		public static int Map_GetWrapU(HandleRef self) => Native.Get(self, "WrapU", default(int));
		public static int Map_GetWrapV(HandleRef self) => Native.Get(self, "WrapV", default(int));
		public static int Map_GetWrapW(HandleRef self) => Native.Get(self, "WrapW", default(int));
		public static void Map_SetWrapU(HandleRef self, int wrapMode) => Native.Set(self, "WrapU", wrapMode);
		public static void Map_SetWrapV(HandleRef self, int wrapMode) => Native.Set(self, "WrapV", wrapMode);
		public static void Map_SetWrapW(HandleRef self, int wrapMode) => Native.Set(self, "WrapW", wrapMode);
		public static void Map_SetWrapMode__SWIG_0(HandleRef self, int wrapMode) => Native.Set(self, "WrapMode", wrapMode);
		public static void Map_SetWrapMode__SWIG_1(HandleRef self, int wrapU, int wrapVW) => Native.SetMany(self, "WrapU", wrapU, "WrapMode.WrapVW", wrapVW);
		public static void Map_SetWrapMode__SWIG_2(HandleRef self, int wrapU, int wrapV, int wrapW) => Native.SetMany(self, "WrapU", wrapU, "WrapV", wrapV, "WrapW", wrapW);
		public static int Map_GetMinificationFilter(HandleRef self) => Native.Get(self, "MinificationFilter", default(int));
		public static int Map_GetMagnificationFilter(HandleRef self) => Native.Get(self, "MagnificationFilter", default(int));
		public static int Map_GetMipmapFilter(HandleRef self) => Native.Get(self, "MipmapFilter", default(int));
		public static void Map_SetMinificationFilter(HandleRef self, int filter) => Native.Set(self, "MinificationFilter", filter);
		public static void Map_SetMagnificationFilter(HandleRef self, int filter) => Native.Set(self, "MagnificationFilter", filter);
		public static void Map_SetMipmapFilter(HandleRef self, int filter) => Native.Set(self, "MipmapFilter", filter);
		public static void Map_SetFilter(HandleRef self, int filter) => Native.Set(self, "Filter", filter);
		public static float Map_GetMaxAnisotropy(HandleRef self) => Native.Get(self, "MaxAnisotropy", 1f);
		public static void Map_SetMaxAnisotropy(HandleRef self, float maxAnisotropy) => Native.Set(self, "MaxAnisotropy", maxAnisotropy);
		public static bool Map_GetPercentageCloserFiltering(HandleRef self) => Native.Get(self, "PercentageCloserFiltering", default(bool));
		public static void Map_SetPercentageCloserFiltering(HandleRef self, bool percentageCloserFiltering) => Native.Set(self, "PercentageCloserFiltering", percentageCloserFiltering);
		public static float Map_GetMinMipmapLod(HandleRef self) => Native.Get(self, "MinMipmapLod", default(float));
		public static void Map_SetMinMipmapLod(HandleRef self, float minMipLod) => Native.Set(self, "MinMipmapLod", minMipLod);
		public static float Map_GetMaxMipmapLod(HandleRef self) => Native.Get(self, "MaxMipmapLod", default(float));
		public static void Map_SetMaxMipmapLod(HandleRef self, float maxMipLod) => Native.Set(self, "MaxMipmapLod", maxMipLod);
		public static float Map_GetMipmapLodBias(HandleRef self) => Native.Get(self, "MipmapLodBias", default(float));
		public static void Map_SetMipmapLodBias(HandleRef self, float mipLodBias) => Native.Set(self, "MipmapLodBias", mipLodBias);
		public static bool Map_GetAutoMipmaps(HandleRef self) => Native.Get(self, "AutoMipmaps", default(bool));
		public static int Map_GetBlendMode(HandleRef self) => Native.Get(self, "BlendMode", default(int));
		public static void Map_SetBlendMode(HandleRef self, int blendMode) => Native.Set(self, "BlendMode", blendMode);
	}
}
