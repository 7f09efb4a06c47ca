// Stand-in for the native core library (core.dll): the Engine.FileSystem functions of VirtualFileSystem, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.FileSystem
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_VirtualFileSystem(HandleRef self) => Native.Delete(self);
		public static IntPtr VirtualFileSystem_GetName(HandleRef self) => Native.GetString(self, "Name");
	}
}
