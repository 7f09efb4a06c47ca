// Stand-in for the native core library (core.dll): the Engine.Imaging functions of TextureImage, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Imaging
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_TextureImage(HandleRef self) => Native.Delete(self);
		public static IntPtr TextureImage_Clone(HandleRef self) => Native.Clone(self);
	}
}
