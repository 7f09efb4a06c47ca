// Stand-in for the native core library (core.dll): the Engine.Graphics functions of RenderTargetMap, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr RenderTargetMap_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_RenderTargetMap(HandleRef self) => Native.Delete(self);
		public static IntPtr new_RenderTargetMap__SWIG_0() => Native.New("RenderTargetMap");
		public static IntPtr new_RenderTargetMap__SWIG_1(int width, int height, int format, int nMipLevels, bool autoMipmaps, bool cubemap) => Native.New("RenderTargetMap", "Width", width, "Height", height, "Format", format, "NMipLevels", nMipLevels, "AutoMipmaps", autoMipmaps, "Cubemap", cubemap);
		public static IntPtr new_RenderTargetMap__SWIG_2(int width, int height, int format, int nMipLevels, bool autoMipmaps) => Native.New("RenderTargetMap", "Width", width, "Height", height, "Format", format, "NMipLevels", nMipLevels, "AutoMipmaps", autoMipmaps);
		public static IntPtr new_RenderTargetMap__SWIG_3(int width, int height, int format, int nMipLevels) => Native.New("RenderTargetMap", "Width", width, "Height", height, "Format", format, "NMipLevels", nMipLevels);
		public static IntPtr new_RenderTargetMap__SWIG_4(int width, int height, int format) => Native.New("RenderTargetMap", "Width", width, "Height", height, "Format", format);
		public static IntPtr new_RenderTargetMap__SWIG_5(int width, int height, int format, int nMipLevels, bool autoMipmaps, bool cubemap) => Native.New("RenderTargetMap", "Width", width, "Height", height, "Format", format, "NMipLevels", nMipLevels, "AutoMipmaps", autoMipmaps, "Cubemap", cubemap);
		public static IntPtr new_RenderTargetMap__SWIG_6(int width, int height, int format, int nMipLevels, bool autoMipmaps) => Native.New("RenderTargetMap", "Width", width, "Height", height, "Format", format, "NMipLevels", nMipLevels, "AutoMipmaps", autoMipmaps);
		public static IntPtr new_RenderTargetMap__SWIG_7(int width, int height, int format, int nMipLevels) => Native.New("RenderTargetMap", "Width", width, "Height", height, "Format", format, "NMipLevels", nMipLevels);
		public static IntPtr new_RenderTargetMap__SWIG_8(int width, int height, int format) => Native.New("RenderTargetMap", "Width", width, "Height", height, "Format", format);
		public static IntPtr RenderTargetMap_Clone(HandleRef self) => Native.Clone(self);
		public static int RenderTargetMap_GetNumberOfMipmapLevels(HandleRef self) => Native.Get(self, "NumberOfMipmapLevels", default(int));
		public static int RenderTargetMap_GetActiveMipmapLevel(HandleRef self) => Native.Get(self, "ActiveMipmapLevel", default(int));
		public static void RenderTargetMap_SetActiveMipmapLevel(HandleRef self, int level) => Native.Set(self, "ActiveMipmapLevel", level);
		public static bool RenderTargetMap_IsCubemap_(HandleRef self) => Native.Get(self, "Cubemap", default(bool));
		public static int RenderTargetMap_GetActiveCubemapFace(HandleRef self) => Native.Get(self, "ActiveCubemapFace", default(int));
		public static void RenderTargetMap_SetActiveCubemapFace__SWIG_0(HandleRef self, int face) => Native.Set(self, "ActiveCubemapFace", face);
		public static void RenderTargetMap_SetActiveCubemapFace__SWIG_1(HandleRef self, int face) => Native.Set(self, "ActiveCubemapFace", face);
	}
}
