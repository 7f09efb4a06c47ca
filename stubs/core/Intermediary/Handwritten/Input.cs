// Stand-in for the native core library (core.dll): the Engine.Input functions written by hand, the
// input handler over the keyboard and mouse of its WinForms window (see Runtime/InputDevice.cs),
// its bindings and the polling of the current handler's state.
namespace Engine.Input
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		/// <summary>
		/// A new handler listens to the control of the window handle. The first handler made
		/// becomes the current one.
		/// </summary>
		public static IntPtr new_InputHandler__SWIG_0(IntPtr appWindowHandle, IntPtr windowHandle, bool exclusive, bool foreground, bool noWinKey)
		{
			IntPtr result = Native.New("InputHandler", "AppWindowHandle", appWindowHandle, "WindowHandle", windowHandle, "Exclusive", exclusive, "Foreground", foreground, "NoWinKey", noWinKey);
			NativeObject handler = Native.Find(result);
			handler.Payload = new InputDevice(handler, windowHandle != IntPtr.Zero ? windowHandle : appWindowHandle);

			if(InputHandler_GetCurrent() == IntPtr.Zero)
				InputHandler_MakeCurrent(new HandleRef(null, result));

			return result;
		}

		public static IntPtr new_InputHandler__SWIG_1(IntPtr appWindowHandle, IntPtr windowHandle, bool exclusive, bool foreground)
		{
			return new_InputHandler__SWIG_0(appWindowHandle, windowHandle, exclusive, foreground, false);
		}

		public static IntPtr new_InputHandler__SWIG_2(IntPtr appWindowHandle, IntPtr windowHandle, bool exclusive)
		{
			return new_InputHandler__SWIG_0(appWindowHandle, windowHandle, exclusive, true, false);
		}

		public static IntPtr new_InputHandler__SWIG_3(IntPtr appWindowHandle, IntPtr windowHandle)
		{
			return new_InputHandler__SWIG_0(appWindowHandle, windowHandle, false, true, false);
		}

		private static InputDevice DeviceOf(HandleRef self)
		{
			NativeObject handler = Native.Find(self);
			return handler == null ? null : handler.Payload as InputDevice;
		}

		/// <summary>
		/// The current handler's input, which the static functions answer from.
		/// </summary>
		private static InputDevice Current
		{
			get { return DeviceOf(new HandleRef(null, InputHandler_GetCurrent())); }
		}

		public static void InputHandler_SetMouseArea(HandleRef self, int x, int y, int width, int height)
		{
			InputDevice device = DeviceOf(self);
			if(device != null)
				device.SetMouseArea(x, y, width, height);
		}

		public static void InputHandler_SetMousePosition(HandleRef self, int x, int y)
		{
			InputDevice device = DeviceOf(self);
			if(device != null)
				device.SetPosition(x, y);
		}

		/// <summary>
		/// Delivers the input that came since the last capture.
		/// </summary>
		public static void InputHandler_Capture(HandleRef self)
		{
			InputDevice device = DeviceOf(self);
			if(device != null)
				device.Capture();
		}

		public static bool InputHandler_HasKeyboard_(HandleRef self)
		{
			InputDevice device = DeviceOf(self);
			return device != null && device.HasWindow;
		}

		public static bool InputHandler_HasMouse_(HandleRef self)
		{
			return InputHandler_HasKeyboard_(self);
		}

		public static int InputHandler_GetLastInputType(HandleRef self)
		{
			InputDevice device = DeviceOf(self);
			return device == null ? InputDevice.KeyboardInput : device.LastInputType;
		}

		/// <summary>
		/// The name of a key: its name among the WinForms keys, or its number.
		/// </summary>
		public static string InputHandler_GetKeyName(HandleRef self, int key)
		{
			return Enum.GetName(typeof(System.Windows.Forms.Keys), key) ?? key.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		public static bool InputHandler_IsKeyDown(int key)
		{
			InputDevice device = Current;
			return device != null && device.IsKeyDown(key);
		}

		public static int InputHandler_GetModifierKeys()
		{
			InputDevice device = Current;
			return device == null ? 0 : device.Modifiers;
		}

		public static bool InputHandler_IsModifierKeyDown(int modifier)
		{
			return modifier != 0 && (InputHandler_GetModifierKeys() & modifier) == modifier;
		}

		public static bool InputHandler_IsMouseButtonDown(int button)
		{
			InputDevice device = Current;
			return device != null && device.IsMouseButtonDown(button);
		}

		public static int InputHandler_GetMouseAxisAbsolute(int axis)
		{
			InputDevice device = Current;
			return device == null ? 0 : device.Absolute(axis);
		}

		public static float InputHandler_GetMouseAxisAbsoluteNormalized(int axis)
		{
			InputDevice device = Current;
			return device == null ? 0f : device.AbsoluteNormalized(axis);
		}

		public static int InputHandler_GetMouseAxisRelative(int axis)
		{
			InputDevice device = Current;
			return device == null ? 0 : device.Relative(axis);
		}

		public static float InputHandler_GetMouseAxisRelativeNormalized(int axis)
		{
			InputDevice device = Current;
			return device == null ? 0f : device.RelativeNormalized(axis);
		}

		public static void InputHandler_SetMouseAxisAbsolute(int axis, int arg1)
		{
			InputDevice device = Current;
			if(device != null)
				device.SetAbsolute(axis, arg1);
		}

		public static void InputHandler_SetMouseAxisAbsoluteNormalized(int axis, float arg1)
		{
			InputDevice device = Current;
			if(device != null)
				device.SetAbsoluteNormalized(axis, arg1);
		}

		/// <summary>
		/// True when a key or mouse button bound to the id is held down.
		/// </summary>
		public static bool InputHandler_IsButtonDown(string id)
		{
			InputDevice device = Current;
			return device != null && device.IsButtonDown(id);
		}

		/// <summary>
		/// The mouse axis bound to the id, read as <see cref="InputHandler_GetMouseAxisAbsolute"/>;
		/// zero when no axis is bound to it.
		/// </summary>
		public static int InputHandler_GetAxisAbsolute(string id)
		{
			InputDevice device = Current;
			int axis = device == null ? -1 : device.AxisOf(id);
			return axis < 0 ? 0 : device.Absolute(axis);
		}

		public static float InputHandler_GetAxisAbsoluteNormalized(string id)
		{
			InputDevice device = Current;
			int axis = device == null ? -1 : device.AxisOf(id);
			return axis < 0 ? 0f : device.AbsoluteNormalized(axis);
		}

		public static int InputHandler_GetAxisRelative(string id)
		{
			InputDevice device = Current;
			int axis = device == null ? -1 : device.AxisOf(id);
			return axis < 0 ? 0 : device.Relative(axis);
		}

		public static float InputHandler_GetAxisRelativeNormalized(string id)
		{
			InputDevice device = Current;
			int axis = device == null ? -1 : device.AxisOf(id);
			return axis < 0 ? 0f : device.RelativeNormalized(axis);
		}

		public static void InputHandler_AddKeyboardBinding(HandleRef self, string id, int trigger)
		{
			InputDevice device = DeviceOf(self);
			if(device != null)
				device.Bind(id, InputDevice.KeyboardInput, InputDevice.ButtonComponent, trigger, "KeyCode");
		}

		public static void InputHandler_AddMouseButtonBinding(HandleRef self, string id, int trigger)
		{
			InputDevice device = DeviceOf(self);
			if(device != null)
				device.Bind(id, InputDevice.MouseInput, InputDevice.ButtonComponent, trigger, "MouseButton");
		}

		public static void InputHandler_AddMouseAxisBinding(HandleRef self, string id, int trigger)
		{
			InputDevice device = DeviceOf(self);
			if(device != null)
				device.Bind(id, InputDevice.MouseInput, InputDevice.AxisComponent, trigger, "MouseAxis");
		}

		/// <summary>
		/// Drops the keyboard, mouse and controller bindings.
		/// </summary>
		public static void InputHandler_ClearBindings(HandleRef self)
		{
			InputDevice device = DeviceOf(self);
			if(device != null)
				device.ClearBindings();

			Native.Clear(self, "ControllerButtonBinding");
			Native.Clear(self, "ControllerAxisBinding");
		}
	}
}
