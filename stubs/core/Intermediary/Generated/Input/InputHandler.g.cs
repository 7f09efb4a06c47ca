// Stand-in for the native core library (core.dll): the Engine.Input functions of InputHandler, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Input
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_InputHandler(HandleRef self) => Native.Delete(self);
		public static IntPtr new_InputHandler__SWIG_0(IntPtr appWindowHandle, IntPtr windowHandle, bool exclusive, bool foreground, bool noWinKey) => Native.New("InputHandler", "AppWindowHandle", appWindowHandle, "WindowHandle", windowHandle, "Exclusive", exclusive, "Foreground", foreground, "NoWinKey", noWinKey);
		public static IntPtr new_InputHandler__SWIG_1(IntPtr appWindowHandle, IntPtr windowHandle, bool exclusive, bool foreground) => Native.New("InputHandler", "AppWindowHandle", appWindowHandle, "WindowHandle", windowHandle, "Exclusive", exclusive, "Foreground", foreground);
		public static IntPtr new_InputHandler__SWIG_2(IntPtr appWindowHandle, IntPtr windowHandle, bool exclusive) => Native.New("InputHandler", "AppWindowHandle", appWindowHandle, "WindowHandle", windowHandle, "Exclusive", exclusive);
		public static IntPtr new_InputHandler__SWIG_3(IntPtr appWindowHandle, IntPtr windowHandle) => Native.New("InputHandler", "AppWindowHandle", appWindowHandle, "WindowHandle", windowHandle);
		public static IntPtr InputHandler_GetCurrent() => Native.Current("InputHandler", "InputHandler");
		public static void InputHandler_MakeCurrent(HandleRef self) => Native.Set(Native.Static("InputHandler"), "Current", Native.Ref(self));
		public static void InputHandler_SetMouseArea(HandleRef self, int x, int y, int width, int height) => Native.SetMany(self, "MouseArea.X", x, "MouseArea.Y", y, "MouseArea.Width", width, "MouseArea.Height", height);
		public static void InputHandler_SetMousePosition(HandleRef self, int x, int y) => Native.SetMany(self, "MousePosition.X", x, "MousePosition.Y", y);
		public static void InputHandler_Capture(HandleRef self) { }
		public static bool InputHandler_HasKeyboard_(HandleRef self) => Native.Get(self, "Keyboard", default(bool));
		public static bool InputHandler_HasMouse_(HandleRef self) => Native.Get(self, "Mouse", default(bool));
		public static int InputHandler_GetNumberOfControllers(HandleRef self) => Native.Get(self, "NumberOfControllers", default(int));
		public static int InputHandler_GetNumberOfControllerComponents(HandleRef self, int controller, int type) => Native.Get(self, "NumberOfControllerComponents", default(int));
		public static int InputHandler_GetNumberOfControllerButtons(HandleRef self, int controller) => Native.Get(self, "NumberOfControllerButtons", default(int));
		public static int InputHandler_GetNumberOfControllerAxes(HandleRef self, int controller) => Native.Get(self, "NumberOfControllerAxes", default(int));
		public static int InputHandler_GetNumberOfControllerDPads(HandleRef self, int controller) => Native.Get(self, "NumberOfControllerDPads", default(int));
		public static int InputHandler_GetLastInputType(HandleRef self) => Native.Get(self, "LastInputType", default(int));
		public static int InputHandler_GetLastInputIndex(HandleRef self) => Native.Get(self, "LastInputIndex", default(int));
		public static string InputHandler_GetKeyName(HandleRef self, int key) => Native.Get(self, "KeyName", default(string));
		public static bool InputHandler_IsKeyDown(int key) => Native.Get(Native.Static("InputHandler"), "KeyDown", default(bool));
		public static int InputHandler_GetModifierKeys() => Native.Get(Native.Static("InputHandler"), "ModifierKeys", default(int));
		public static bool InputHandler_IsModifierKeyDown(int modifier) => Native.Get(Native.Static("InputHandler"), "ModifierKeyDown", default(bool));
		public static bool InputHandler_IsMouseButtonDown(int button) => Native.Get(Native.Static("InputHandler"), "MouseButtonDown", default(bool));
		public static int InputHandler_GetMouseAxisAbsolute(int axis) => Native.Get(Native.Static("InputHandler"), Native.Key("MouseAxisAbsolute", axis), default(int));
		public static float InputHandler_GetMouseAxisAbsoluteNormalized(int axis) => Native.Get(Native.Static("InputHandler"), Native.Key("MouseAxisAbsoluteNormalized", axis), default(float));
		public static int InputHandler_GetMouseAxisRelative(int axis) => Native.Get(Native.Static("InputHandler"), "MouseAxisRelative", default(int));
		public static float InputHandler_GetMouseAxisRelativeNormalized(int axis) => Native.Get(Native.Static("InputHandler"), "MouseAxisRelativeNormalized", default(float));
		public static void InputHandler_SetMouseAxisAbsolute(int axis, int arg1) => Native.Set(Native.Static("InputHandler"), Native.Key("MouseAxisAbsolute", axis), arg1);
		public static void InputHandler_SetMouseAxisAbsoluteNormalized(int axis, float arg1) => Native.Set(Native.Static("InputHandler"), Native.Key("MouseAxisAbsoluteNormalized", axis), arg1);
		public static bool InputHandler_IsControllerButtonDown__SWIG_0(int controller, int button) => Native.Get(Native.Static("InputHandler"), "ControllerButtonDown", default(bool));
		public static bool InputHandler_IsControllerButtonDown__SWIG_1(int controller, int dPad, int trigger) => Native.Get(Native.Static("InputHandler"), "ControllerButtonDown", default(bool));
		public static int InputHandler_GetControllerAxisAbsolute(int controller, int axis) => Native.Get(Native.Static("InputHandler"), "ControllerAxisAbsolute", default(int));
		public static float InputHandler_GetControllerAxisAbsoluteNormalized(int controller, int axis) => Native.Get(Native.Static("InputHandler"), "ControllerAxisAbsoluteNormalized", default(float));
		public static int InputHandler_GetControllerAxisRelative(int controller, int axis) => Native.Get(Native.Static("InputHandler"), "ControllerAxisRelative", default(int));
		public static float InputHandler_GetControllerAxisRelativeNormalized(int controller, int axis) => Native.Get(Native.Static("InputHandler"), "ControllerAxisRelativeNormalized", default(float));
		public static int InputHandler_GetControllerDPadDirection(int controller, int dPad) => Native.Get(Native.Static("InputHandler"), "ControllerDPadDirection", default(int));
		public static bool InputHandler_IsButtonDown(string id) => Native.Get(Native.Static("InputHandler"), "ButtonDown", default(bool));
		public static int InputHandler_GetAxisAbsolute(string id) => Native.Get(Native.Static("InputHandler"), "AxisAbsolute", default(int));
		public static float InputHandler_GetAxisAbsoluteNormalized(string id) => Native.Get(Native.Static("InputHandler"), "AxisAbsoluteNormalized", default(float));
		public static int InputHandler_GetAxisRelative(string id) => Native.Get(Native.Static("InputHandler"), "AxisRelative", default(int));
		public static float InputHandler_GetAxisRelativeNormalized(string id) => Native.Get(Native.Static("InputHandler"), "AxisRelativeNormalized", default(float));
		public static void InputHandler_AddKeyboardBinding(HandleRef self, string id, int trigger) => Native.AddValue(self, "KeyboardBinding", Native.Tuple(id, trigger));
		public static void InputHandler_AddMouseButtonBinding(HandleRef self, string id, int trigger) => Native.AddValue(self, "MouseButtonBinding", Native.Tuple(id, trigger));
		public static void InputHandler_AddMouseAxisBinding(HandleRef self, string id, int trigger) => Native.AddValue(self, "MouseAxisBinding", Native.Tuple(id, trigger));
		public static void InputHandler_AddControllerButtonBinding__SWIG_0(HandleRef self, string id, int controller, int trigger) => Native.AddValue(self, "ControllerButtonBinding", Native.Tuple(id, controller, trigger));
		public static void InputHandler_AddControllerButtonBinding__SWIG_1(HandleRef self, string id, int controller, int dPad, int trigger) => Native.AddValue(self, "ControllerButtonBinding", Native.Tuple(id, controller, dPad, trigger));
		public static void InputHandler_AddControllerAxisBinding(HandleRef self, string id, int controller, int trigger) => Native.AddValue(self, "ControllerAxisBinding", Native.Tuple(id, controller, trigger));
		public static void InputHandler_ClearBindings(HandleRef self) => Native.Clear(self, "Binding");
	}
}
