// Stand-in for the native core library (core.dll): the Engine.Physics functions of Ghost, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Physics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr Ghost_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_Ghost(HandleRef self) => Native.Delete(self);
		public static IntPtr new_Ghost(string name, HandleRef shape) => Native.New("Ghost", "Name", name, "Shape", Native.Own(shape));
		public static void Ghost_DispatchCollisions(HandleRef self, global::Engine.Physics.InternalCollisionDelegate callback) { }
	}
}
