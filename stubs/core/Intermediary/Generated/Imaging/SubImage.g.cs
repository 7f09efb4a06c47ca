// Stand-in for the native core library (core.dll): the Engine.Imaging functions of SubImage, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Imaging
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr SubImage_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_SubImage(HandleRef self) => Native.Delete(self);
		public static IntPtr SubImage_GetOwner(HandleRef self) => Native.Owner(self);
		public static IntPtr SubImage_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static void SubImage_SetName(HandleRef self, string arg1) => Native.Set(self, "Name", arg1);
		public static bool SubImage_InternalHasOwner(HandleRef self) => Native.HasOwner(self);
		public static int SubImage_GetX(HandleRef self) => Native.Get(self, "X", default(int));
		public static int SubImage_GetY(HandleRef self) => Native.Get(self, "Y", default(int));
		public static bool SubImage_IsRotated(HandleRef self) => Native.Get(self, "Rotated", default(bool));
	}
}
