// Stand-in for the native core library (core.dll): the Engine.Graphics functions of EmitterGroup, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_EmitterGroup(HandleRef self) => Native.Delete(self);
		public static IntPtr EmitterGroup_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static int EmitterGroup_GetEmitterCount(HandleRef self) => Native.Count(self, "Emitter");
		public static int EmitterGroup_GetIndexOfEmitter(HandleRef self, HandleRef emitter) => Native.IndexOf(self, "Emitter", emitter);
		public static IntPtr EmitterGroup_GetEmitter(HandleRef self, int index) => Native.Item(self, "Emitter", index);
		public static IntPtr EmitterGroup_FindEmitter(HandleRef self, string name) => Native.FindItem(self, "Emitter", name);
	}
}
