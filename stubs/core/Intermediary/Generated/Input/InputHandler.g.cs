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
		public static IntPtr InputHandler_GetCurrent() => Native.Current("InputHandler", "InputHandler");
		public static void InputHandler_MakeCurrent(HandleRef self) => Native.Set(Native.Static("InputHandler"), "Current", Native.Ref(self));
		public static int InputHandler_GetNumberOfControllers(HandleRef self) => Native.Get(self, "NumberOfControllers", default(int));
		public static int InputHandler_GetNumberOfControllerComponents(HandleRef self, int controller, int type) => Native.Get(self, "NumberOfControllerComponents", default(int));
		public static int InputHandler_GetNumberOfControllerButtons(HandleRef self, int controller) => Native.Get(self, "NumberOfControllerButtons", default(int));
		public static int InputHandler_GetNumberOfControllerAxes(HandleRef self, int controller) => Native.Get(self, "NumberOfControllerAxes", default(int));
		public static int InputHandler_GetNumberOfControllerDPads(HandleRef self, int controller) => Native.Get(self, "NumberOfControllerDPads", default(int));
		public static int InputHandler_GetLastInputIndex(HandleRef self) => Native.Get(self, "LastInputIndex", default(int));
		public static bool InputHandler_IsControllerButtonDown__SWIG_0(int controller, int button) => Native.Get(Native.Static("InputHandler"), "ControllerButtonDown", default(bool));
		public static bool InputHandler_IsControllerButtonDown__SWIG_1(int controller, int dPad, int trigger) => Native.Get(Native.Static("InputHandler"), "ControllerButtonDown", default(bool));
		public static int InputHandler_GetControllerAxisAbsolute(int controller, int axis) => Native.Get(Native.Static("InputHandler"), "ControllerAxisAbsolute", default(int));
		public static float InputHandler_GetControllerAxisAbsoluteNormalized(int controller, int axis) => Native.Get(Native.Static("InputHandler"), "ControllerAxisAbsoluteNormalized", default(float));
		public static int InputHandler_GetControllerAxisRelative(int controller, int axis) => Native.Get(Native.Static("InputHandler"), "ControllerAxisRelative", default(int));
		public static float InputHandler_GetControllerAxisRelativeNormalized(int controller, int axis) => Native.Get(Native.Static("InputHandler"), "ControllerAxisRelativeNormalized", default(float));
		public static int InputHandler_GetControllerDPadDirection(int controller, int dPad) => Native.Get(Native.Static("InputHandler"), "ControllerDPadDirection", default(int));
		public static void InputHandler_AddControllerButtonBinding__SWIG_0(HandleRef self, string id, int controller, int trigger) => Native.AddValue(self, "ControllerButtonBinding", Native.Tuple(id, controller, trigger));
		public static void InputHandler_AddControllerButtonBinding__SWIG_1(HandleRef self, string id, int controller, int dPad, int trigger) => Native.AddValue(self, "ControllerButtonBinding", Native.Tuple(id, controller, dPad, trigger));
		public static void InputHandler_AddControllerAxisBinding(HandleRef self, string id, int controller, int trigger) => Native.AddValue(self, "ControllerAxisBinding", Native.Tuple(id, controller, trigger));
		public static global::Engine.Input.InputHandler.InternalKeyDelegate InputHandler_GetKeyPressedCallback(HandleRef self) => Native.Get(self, "KeyPressedCallback", default(global::Engine.Input.InputHandler.InternalKeyDelegate));
		public static void InputHandler_SetKeyPressedCallback(HandleRef self, global::Engine.Input.InputHandler.InternalKeyDelegate keyPressedCallback) => Native.Set(self, "KeyPressedCallback", keyPressedCallback);
		public static global::Engine.Input.InputHandler.InternalKeyDelegate InputHandler_GetKeyReleasedCallback(HandleRef self) => Native.Get(self, "KeyReleasedCallback", default(global::Engine.Input.InputHandler.InternalKeyDelegate));
		public static void InputHandler_SetKeyReleasedCallback(HandleRef self, global::Engine.Input.InputHandler.InternalKeyDelegate keyReleasedCallback) => Native.Set(self, "KeyReleasedCallback", keyReleasedCallback);
		public static global::Engine.Input.InputHandler.InternalMouseButtonDelegate InputHandler_GetMouseButtonPressedCallback(HandleRef self) => Native.Get(self, "MouseButtonPressedCallback", default(global::Engine.Input.InputHandler.InternalMouseButtonDelegate));
		public static void InputHandler_SetMouseButtonPressedCallback(HandleRef self, global::Engine.Input.InputHandler.InternalMouseButtonDelegate mouseButtonPressedCallback) => Native.Set(self, "MouseButtonPressedCallback", mouseButtonPressedCallback);
		public static global::Engine.Input.InputHandler.InternalMouseButtonDelegate InputHandler_GetMouseButtonReleasedCallback(HandleRef self) => Native.Get(self, "MouseButtonReleasedCallback", default(global::Engine.Input.InputHandler.InternalMouseButtonDelegate));
		public static void InputHandler_SetMouseButtonReleasedCallback(HandleRef self, global::Engine.Input.InputHandler.InternalMouseButtonDelegate mouseButtonReleasedCallback) => Native.Set(self, "MouseButtonReleasedCallback", mouseButtonReleasedCallback);
		public static global::Engine.Input.InputHandler.InternalMouseAxisDelegate InputHandler_GetMouseAxisChangedCallback(HandleRef self) => Native.Get(self, "MouseAxisChangedCallback", default(global::Engine.Input.InputHandler.InternalMouseAxisDelegate));
		public static void InputHandler_SetMouseAxisChangedCallback(HandleRef self, global::Engine.Input.InputHandler.InternalMouseAxisDelegate mouseAxisChangedCallback) => Native.Set(self, "MouseAxisChangedCallback", mouseAxisChangedCallback);
		public static global::Engine.Input.InputHandler.InternalControllerButtonDelegate InputHandler_GetControllerButtonPressedCallback(HandleRef self) => Native.Get(self, "ControllerButtonPressedCallback", default(global::Engine.Input.InputHandler.InternalControllerButtonDelegate));
		public static void InputHandler_SetControllerButtonPressedCallback(HandleRef self, global::Engine.Input.InputHandler.InternalControllerButtonDelegate controllerButtonPressedCallback) => Native.Set(self, "ControllerButtonPressedCallback", controllerButtonPressedCallback);
		public static global::Engine.Input.InputHandler.InternalControllerButtonDelegate InputHandler_GetControllerButtonReleasedCallback(HandleRef self) => Native.Get(self, "ControllerButtonReleasedCallback", default(global::Engine.Input.InputHandler.InternalControllerButtonDelegate));
		public static void InputHandler_SetControllerButtonReleasedCallback(HandleRef self, global::Engine.Input.InputHandler.InternalControllerButtonDelegate controllerButtonReleasedCallback) => Native.Set(self, "ControllerButtonReleasedCallback", controllerButtonReleasedCallback);
		public static global::Engine.Input.InputHandler.InternalControllerAxisDelegate InputHandler_GetControllerAxisChangedCallback(HandleRef self) => Native.Get(self, "ControllerAxisChangedCallback", default(global::Engine.Input.InputHandler.InternalControllerAxisDelegate));
		public static void InputHandler_SetControllerAxisChangedCallback(HandleRef self, global::Engine.Input.InputHandler.InternalControllerAxisDelegate controllerAxisChangedCallback) => Native.Set(self, "ControllerAxisChangedCallback", controllerAxisChangedCallback);
		public static global::Engine.Input.InputHandler.InternalControllerDPadDelegate InputHandler_GetControllerDPadChangedCallback(HandleRef self) => Native.Get(self, "ControllerDPadChangedCallback", default(global::Engine.Input.InputHandler.InternalControllerDPadDelegate));
		public static void InputHandler_SetControllerDPadChangedCallback(HandleRef self, global::Engine.Input.InputHandler.InternalControllerDPadDelegate controllerDPadChangedCallback) => Native.Set(self, "ControllerDPadChangedCallback", controllerDPadChangedCallback);
		public static global::Engine.Input.InputHandler.InternalButtonDelegate InputHandler_GetButtonPressedCallback(HandleRef self) => Native.Get(self, "ButtonPressedCallback", default(global::Engine.Input.InputHandler.InternalButtonDelegate));
		public static void InputHandler_SetButtonPressedCallback(HandleRef self, global::Engine.Input.InputHandler.InternalButtonDelegate buttonPressedCallback) => Native.Set(self, "ButtonPressedCallback", buttonPressedCallback);
		public static global::Engine.Input.InputHandler.InternalButtonDelegate InputHandler_GetButtonReleasedCallback(HandleRef self) => Native.Get(self, "ButtonReleasedCallback", default(global::Engine.Input.InputHandler.InternalButtonDelegate));
		public static void InputHandler_SetButtonReleasedCallback(HandleRef self, global::Engine.Input.InputHandler.InternalButtonDelegate buttonReleasedCallback) => Native.Set(self, "ButtonReleasedCallback", buttonReleasedCallback);
		public static global::Engine.Input.InputHandler.InternalAxisDelegate InputHandler_GetAxisChangedCallback(HandleRef self) => Native.Get(self, "AxisChangedCallback", default(global::Engine.Input.InputHandler.InternalAxisDelegate));
		public static void InputHandler_SetAxisChangedCallback(HandleRef self, global::Engine.Input.InputHandler.InternalAxisDelegate axisChangedCallback) => Native.Set(self, "AxisChangedCallback", axisChangedCallback);
	}
}
