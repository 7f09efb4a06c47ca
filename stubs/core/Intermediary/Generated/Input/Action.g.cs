// Stand-in for the native core library (core.dll): the Engine.Input functions of Action, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Input
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Action(HandleRef self) => Native.Delete(self);
		public static int Action_GetInputType(HandleRef self) => Native.Get(self, "InputType", default(int));
		public static int Action_GetInputIndex(HandleRef self) => Native.Get(self, "InputIndex", default(int));
		public static int Action_GetComponentType(HandleRef self) => Native.Get(self, "ComponentType", default(int));
		public static int Action_GetKeyCode(HandleRef self) => Native.Get(self, "KeyCode", default(int));
		public static int Action_GetMouseButton(HandleRef self) => Native.Get(self, "MouseButton", default(int));
		public static int Action_GetMouseAxis(HandleRef self) => Native.Get(self, "MouseAxis", default(int));
		public static int Action_GetButton(HandleRef self) => Native.Get(self, "Button", default(int));
		public static int Action_GetAxis(HandleRef self) => Native.Get(self, "Axis", default(int));
		public static int Action_GetDPadIndex(HandleRef self) => Native.Get(self, "DPadIndex", default(int));
		public static int Action_GetDPadDirection(HandleRef self) => Native.Get(self, "DPadDirection", default(int));
		public static int Action_GetBindingCount(HandleRef self) => Native.Count(self, "Binding");
		public static string Action_GetBinding(HandleRef self, int index) => Native.ItemValue(self, "Binding", index, default(string));
	}
}
