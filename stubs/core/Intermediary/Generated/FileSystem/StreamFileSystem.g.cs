// Stand-in for the native core library (core.dll): the Engine.FileSystem functions of StreamFileSystem, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.FileSystem
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr StreamFileSystem_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_StreamFileSystem(HandleRef self) => Native.Delete(self);
	}
}
