// Stand-in for the native core library (core.dll): the keyboard and mouse of an input handler. The
// window handle given to the handler is a WinForms control; its key and mouse events are queued and
// delivered, as the engine's key codes and callbacks, when the game calls Capture. The relative mouse
// axes are the pointer's own motion: near the window's edge the system pointer is moved back to the
// centre, and it is hidden over the window, as the game draws its own cursor at the handler's position.
namespace Engine.CoreStandIn
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// The input state of one input handler, kept as its payload. Events of the window are queued
	/// as they come; <see cref="Capture"/> applies them to the state in order and calls the
	/// handler's callbacks, so input reaches the game synchronously, once per frame. The absolute
	/// mouse position is the handler's own: it starts at the control's centre, each motion moves it
	/// and it stays inside the mouse area.
	/// </summary>
	/// <remarks>
	/// Key codes are the values of System.Windows.Forms.Keys. The generic Shift, Ctrl and Alt keys
	/// WinForms reports become the left ones (160, 162, 164), since its key events do not tell left
	/// from right. Mouse buttons: left 0, right 1, middle 2. The engine's InputType, ComponentType
	/// and ModifierKeys enums name no values, so the stand-in numbers them: keyboard 0, mouse 1,
	/// controller 2; button 0, axis 1, d-pad 2; Shift 1, Ctrl 2, Alt 4. No controller exists.
	/// </remarks>
	internal sealed class InputDevice : IDisposable
	{
		internal const int KeyboardInput = 0, MouseInput = 1, ControllerInput = 2;
		internal const int ButtonComponent = 0, AxisComponent = 1;
		internal const int ShiftModifier = 1, ControlModifier = 2, AltModifier = 4;

		/// <summary>
		/// Wheel motion of one notch, as WinForms reports it.
		/// </summary>
		private const int WheelNotch = 120;

		private enum EventKind
		{
			KeyDown,
			KeyUp,
			ButtonDown,
			ButtonUp,
			Move,
			Wheel
		}

		private sealed class InputEvent
		{
			internal EventKind Kind;
			internal int Code;
			internal int X;
			internal int Y;
			internal char Char;
		}

		private readonly NativeObject handler_;
		private readonly Control control_;
		private readonly object sync_ = new object();
		private readonly Queue<InputEvent> queue_ = new Queue<InputEvent>();
		private readonly HashSet<int> held_ = new HashSet<int>();
		private readonly bool[] keys_ = new bool[256];
		private readonly bool[] buttons_ = new bool[3];
		private readonly Dictionary<string, NativeObject> actions_ = new Dictionary<string, NativeObject>(StringComparer.Ordinal);
		private InputEvent lastKeyDown_;
		private Rectangle area_;
		private int mouseX_;
		private int mouseY_;
		private bool pointerKnown_;
		private int pointerX_;
		private int pointerY_;
		private Cursor cursor_;
		private int wheel_;
		private int relativeX_;
		private int relativeY_;
		private int relativeZ_;
		private int lastInputType_;

		/// <summary>
		/// Listens to the control of a window handle; without one (a handle that is no WinForms
		/// control) the handler has no keyboard or mouse and reports nothing.
		/// </summary>
		internal InputDevice(NativeObject handler, IntPtr windowHandle)
		{
			handler_ = handler;
			control_ = windowHandle == IntPtr.Zero ? null : Control.FromHandle(windowHandle);
			if(control_ == null)
				return;

			mouseX_ = control_.ClientSize.Width / 2;
			mouseY_ = control_.ClientSize.Height / 2;
			cursor_ = control_.Cursor;
			control_.Cursor = BlankCursor();
			control_.KeyDown += HandleKeyDown;
			control_.KeyUp += HandleKeyUp;
			control_.KeyPress += HandleKeyPress;
			control_.MouseDown += HandleMouseDown;
			control_.MouseUp += HandleMouseUp;
			control_.MouseMove += HandleMouseMove;
			control_.MouseLeave += HandleMouseLeave;
			control_.MouseWheel += HandleMouseWheel;
		}

		/// <summary>
		/// A cursor that shows nothing: a 32x32 cursor file with a transparent mask.
		/// </summary>
		private static Cursor BlankCursor()
		{
			using(System.IO.MemoryStream file = new System.IO.MemoryStream())
			using(System.IO.BinaryWriter writer = new System.IO.BinaryWriter(file))
			{
				// File header (a cursor, one image) and the image's entry: 32x32, hotspot 0,0.
				writer.Write((short)0);
				writer.Write((short)2);
				writer.Write((short)1);
				writer.Write(32 | 32 << 8);
				writer.Write(0);
				writer.Write(40 + 8 + 128 + 128);
				writer.Write(22);
				// Bitmap header (twice the height: colour bits, then mask bits), 1 bit a pixel.
				writer.Write(40);
				writer.Write(32);
				writer.Write(64);
				writer.Write((short)1);
				writer.Write((short)1);
				writer.Write(new byte[24]);
				// Palette black and white, colour bits 0, mask bits 1 (transparent).
				writer.Write(0);
				writer.Write(0xFFFFFF);
				writer.Write(new byte[128]);
				for(int i = 0; i < 128; ++i)
					writer.Write((byte)0xFF);

				file.Position = 0;
				return new Cursor(file);
			}
		}

		/// <summary>
		/// Stops listening to the window.
		/// </summary>
		public void Dispose()
		{
			if(control_ == null)
				return;

			control_.KeyDown -= HandleKeyDown;
			control_.KeyUp -= HandleKeyUp;
			control_.KeyPress -= HandleKeyPress;
			control_.MouseDown -= HandleMouseDown;
			control_.MouseUp -= HandleMouseUp;
			control_.MouseMove -= HandleMouseMove;
			control_.MouseLeave -= HandleMouseLeave;
			control_.MouseWheel -= HandleMouseWheel;
			if(!control_.IsDisposed)
				control_.Cursor = cursor_;
		}

		/// <summary>
		/// True when the handler listens to a window's keyboard and mouse.
		/// </summary>
		internal bool HasWindow
		{
			get { return control_ != null; }
		}

		/// <summary>
		/// The kind of device of the input delivered last.
		/// </summary>
		internal int LastInputType
		{
			get { return lastInputType_; }
		}

		// ------------------------------------------------------------------ window events

		private void Enqueue(EventKind kind, int code, int x, int y)
		{
			lock(sync_)
			{
				InputEvent item = new InputEvent { Kind = kind, Code = code, X = x, Y = y };
				queue_.Enqueue(item);
				lastKeyDown_ = kind == EventKind.KeyDown ? item : kind == EventKind.KeyUp ? null : lastKeyDown_;
			}
		}

		/// <summary>
		/// The engine's key code of a WinForms key: the same value, the left key for a generic
		/// modifier key.
		/// </summary>
		internal static int KeyCodeOf(Keys key)
		{
			switch(key & Keys.KeyCode)
			{
				case Keys.ShiftKey:
					return (int)Keys.LShiftKey;

				case Keys.ControlKey:
					return (int)Keys.LControlKey;

				case Keys.Menu:
					return (int)Keys.LMenu;

				default:
					return (int)(key & Keys.KeyCode);
			}
		}

		private void HandleKeyDown(object sender, KeyEventArgs e)
		{
			int code = KeyCodeOf(e.KeyCode);
			lock(sync_)
			{
				// A held key repeats its KeyDown; the engine reports one press.
				if(code < keys_.Length && held_.Add(code))
					Enqueue(EventKind.KeyDown, code, 0, 0);
			}
		}

		private void HandleKeyUp(object sender, KeyEventArgs e)
		{
			int code = KeyCodeOf(e.KeyCode);
			lock(sync_)
			{
				if(held_.Remove(code))
					Enqueue(EventKind.KeyUp, code, 0, 0);
			}
		}

		/// <summary>
		/// The character a key press types goes with the press it follows.
		/// </summary>
		private void HandleKeyPress(object sender, KeyPressEventArgs e)
		{
			lock(sync_)
			{
				if(lastKeyDown_ != null && lastKeyDown_.Char == '\0')
					lastKeyDown_.Char = e.KeyChar;
			}
		}

		private static int ButtonOf(MouseButtons button)
		{
			switch(button)
			{
				case MouseButtons.Left:
					return 0;

				case MouseButtons.Right:
					return 1;

				case MouseButtons.Middle:
					return 2;

				default:
					return -1;
			}
		}

		private void HandleMouseDown(object sender, MouseEventArgs e)
		{
			int button = ButtonOf(e.Button);
			if(button >= 0)
				Enqueue(EventKind.ButtonDown, button, e.X, e.Y);
		}

		private void HandleMouseUp(object sender, MouseEventArgs e)
		{
			int button = ButtonOf(e.Button);
			if(button >= 0)
				Enqueue(EventKind.ButtonUp, button, e.X, e.Y);
		}

		/// <summary>
		/// Queues the pointer's motion since its last position (X and Y of the event hold the
		/// motion); a pointer that just came over the control has moved nothing yet. Near the
		/// control's edge, in its outer tenth, the pointer is moved back to the centre, so the
		/// motion goes on.
		/// </summary>
		private void HandleMouseMove(object sender, MouseEventArgs e)
		{
			int motionX, motionY;
			lock(sync_)
			{
				motionX = pointerKnown_ ? e.X - pointerX_ : 0;
				motionY = pointerKnown_ ? e.Y - pointerY_ : 0;
				pointerKnown_ = true;
				pointerX_ = e.X;
				pointerY_ = e.Y;
			}

			if(motionX != 0 || motionY != 0)
				Enqueue(EventKind.Move, 0, motionX, motionY);

			Size size = control_.ClientSize;
			if(e.X < size.Width / 10 || e.X >= size.Width - size.Width / 10 || e.Y < size.Height / 10 || e.Y >= size.Height - size.Height / 10)
				MovePointer(size.Width / 2, size.Height / 2);
		}

		/// <summary>
		/// The pointer left the control: its next position over it is no motion.
		/// </summary>
		private void HandleMouseLeave(object sender, EventArgs e)
		{
			lock(sync_)
				pointerKnown_ = false;
		}

		/// <summary>
		/// Moves the system pointer to a point of the control. The move is no motion.
		/// </summary>
		private void MovePointer(int x, int y)
		{
			lock(sync_)
			{
				pointerKnown_ = true;
				pointerX_ = x;
				pointerY_ = y;
			}

			if(control_.IsHandleCreated && control_.Visible)
				Cursor.Position = control_.PointToScreen(new Point(x, y));
		}

		private void HandleMouseWheel(object sender, MouseEventArgs e)
		{
			Enqueue(EventKind.Wheel, e.Delta, e.X, e.Y);
		}

		// ------------------------------------------------------------------ bindings

		private static string ActionKey(int inputType, int component, int code)
		{
			return inputType + ":" + component + ":" + code;
		}

		/// <summary>
		/// Binds an id to an input: the input's action, made on first use and owned by the
		/// handler, lists the id among its bindings.
		/// </summary>
		internal void Bind(string id, int inputType, int component, int code, string codeKey)
		{
			lock(Native.Sync)
			{
				string key = ActionKey(inputType, component, code);
				NativeObject action;
				if(!actions_.TryGetValue(key, out action) || action.Deleted)
				{
					action = Native.Create("Action");
					action.Bag["InputType"] = inputType;
					action.Bag["InputIndex"] = 0;
					action.Bag["ComponentType"] = component;
					action.Bag[codeKey] = code;
					Native.Adopt(handler_, action);
					Native.ListOf(handler_, "Action").Add(action);
					actions_[key] = action;
				}

				List<object> bindings = Native.ListOf(action, "Binding");
				if(!bindings.Contains(id))
					bindings.Add(id);
			}
		}

		/// <summary>
		/// Drops every binding and the actions that carried them.
		/// </summary>
		internal void ClearBindings()
		{
			lock(Native.Sync)
			{
				foreach(NativeObject action in actions_.Values)
					Native.Free(action);

				actions_.Clear();
				Native.ListOf(handler_, "Action").Clear();
			}
		}

		private NativeObject ActionOf(int inputType, int component, int code)
		{
			lock(Native.Sync)
			{
				NativeObject action;
				return actions_.TryGetValue(ActionKey(inputType, component, code), out action) && !action.Deleted && Native.ListOf(action, "Binding").Count > 0 ? action : null;
			}
		}

		/// <summary>
		/// The actions with a binding id, in the order they were made.
		/// </summary>
		private List<NativeObject> ActionsOf(string id)
		{
			List<NativeObject> result = new List<NativeObject>();
			lock(Native.Sync)
			{
				foreach(NativeObject action in actions_.Values)
					if(!action.Deleted && Native.ListOf(action, "Binding").Contains(id))
						result.Add(action);
			}

			return result;
		}

		/// <summary>
		/// True when an input bound to the id is held down.
		/// </summary>
		internal bool IsButtonDown(string id)
		{
			foreach(NativeObject action in ActionsOf(id))
			{
				int code = Native.Convert(action.Bag.TryGetValue("KeyCode", out object key) ? key : action.Bag.TryGetValue("MouseButton", out object button) ? button : null, -1);
				int inputType = Native.Convert(action.Bag["InputType"], -1);
				if(Native.Convert(action.Bag["ComponentType"], -1) == ButtonComponent && (inputType == KeyboardInput ? IsKeyDown(code) : inputType == MouseInput && IsMouseButtonDown(code)))
					return true;
			}

			return false;
		}

		/// <summary>
		/// The mouse axis bound to the id, or -1 when no axis is bound to it.
		/// </summary>
		internal int AxisOf(string id)
		{
			foreach(NativeObject action in ActionsOf(id))
				if(Native.Convert(action.Bag["ComponentType"], -1) == AxisComponent)
					return Native.Convert(action.Bag["MouseAxis"], -1);

			return -1;
		}

		// ------------------------------------------------------------------ state

		/// <summary>
		/// The mouse area: the rectangle of the control the absolute axes are measured in. An
		/// empty area set by the game means the whole control.
		/// </summary>
		internal void SetMouseArea(int x, int y, int width, int height)
		{
			lock(sync_)
			{
				area_ = new Rectangle(x, y, width, height);
				ClampPosition();
			}
		}

		/// <summary>
		/// Keeps the mouse position inside the mouse area.
		/// </summary>
		private void ClampPosition()
		{
			Rectangle area = Area;
			mouseX_ = System.Math.Max(area.Left, System.Math.Min(area.Right - 1, mouseX_));
			mouseY_ = System.Math.Max(area.Top, System.Math.Min(area.Bottom - 1, mouseY_));
		}

		private Rectangle Area
		{
			get
			{
				if(area_.Width > 0 && area_.Height > 0)
					return area_;

				Size size = control_ != null ? control_.ClientSize : Size.Empty;
				return new Rectangle(0, 0, System.Math.Max(1, size.Width), System.Math.Max(1, size.Height));
			}
		}

		internal bool IsKeyDown(int key)
		{
			lock(sync_)
			{
				switch((Keys)key)
				{
					case Keys.ShiftKey:
						return keys_[(int)Keys.LShiftKey] || keys_[(int)Keys.RShiftKey];

					case Keys.ControlKey:
						return keys_[(int)Keys.LControlKey] || keys_[(int)Keys.RControlKey];

					case Keys.Menu:
						return keys_[(int)Keys.LMenu] || keys_[(int)Keys.RMenu];

					default:
						return key >= 0 && key < keys_.Length && keys_[key];
				}
			}
		}

		internal int Modifiers
		{
			get
			{
				return (IsKeyDown((int)Keys.ShiftKey) ? ShiftModifier : 0) |
					(IsKeyDown((int)Keys.ControlKey) ? ControlModifier : 0) |
					(IsKeyDown((int)Keys.Menu) ? AltModifier : 0);
			}
		}

		internal bool IsMouseButtonDown(int button)
		{
			lock(sync_)
				return button >= 0 && button < buttons_.Length && buttons_[button];
		}

		/// <summary>
		/// The mouse position in pixels from the mouse area's top left corner; the wheel position
		/// for Z.
		/// </summary>
		internal int Absolute(int axis)
		{
			lock(sync_)
				return axis == 0 ? mouseX_ - Area.X : axis == 1 ? mouseY_ - Area.Y : wheel_;
		}

		/// <summary>
		/// The mouse position over the mouse area from -1 to 1, y growing upwards; 0 for Z.
		/// </summary>
		internal float AbsoluteNormalized(int axis)
		{
			lock(sync_)
			{
				Rectangle area = Area;
				return axis == 0 ? (mouseX_ - area.X) * 2f / area.Width - 1f : axis == 1 ? 1f - (mouseY_ - area.Y) * 2f / area.Height : 0f;
			}
		}

		/// <summary>
		/// The motion of the last capture, in pixels (wheel units for Z).
		/// </summary>
		internal int Relative(int axis)
		{
			lock(sync_)
				return axis == 0 ? relativeX_ : axis == 1 ? relativeY_ : relativeZ_;
		}

		internal float RelativeNormalized(int axis)
		{
			lock(sync_)
				return NormalizeMotion(axis, Relative(axis));
		}

		/// <summary>
		/// Motion over half the area's size, as the absolute range spans 2 (y growing upwards);
		/// wheel motion in notches.
		/// </summary>
		private float NormalizeMotion(int axis, int motion)
		{
			Rectangle area = Area;
			return axis == 0 ? motion * 2f / area.Width : axis == 1 ? -motion * 2f / area.Height : motion / (float)WheelNotch;
		}

		/// <summary>
		/// Moves the mouse to a position in the mouse area (and the system pointer with it). The
		/// move is no motion: the relative axes do not change.
		/// </summary>
		internal void SetPosition(int x, int y)
		{
			Point point;
			lock(sync_)
			{
				Rectangle area = Area;
				mouseX_ = area.X + x;
				mouseY_ = area.Y + y;
				ClampPosition();
				point = new Point(mouseX_, mouseY_);
			}

			if(control_ != null)
				MovePointer(point.X, point.Y);
		}

		internal void SetAbsolute(int axis, int value)
		{
			if(axis == 0)
				SetPosition(value, Absolute(1));
			else if(axis == 1)
				SetPosition(Absolute(0), value);
			else
				lock(sync_)
					wheel_ = value;
		}

		internal void SetAbsoluteNormalized(int axis, float value)
		{
			Rectangle area;
			lock(sync_)
				area = Area;

			if(axis == 0)
				SetAbsolute(0, (int)System.Math.Round((value + 1f) * 0.5f * area.Width));
			else if(axis == 1)
				SetAbsolute(1, (int)System.Math.Round((1f - value) * 0.5f * area.Height));
		}

		// ------------------------------------------------------------------ delivery

		private T Callback<T>(string name) where T : class
		{
			return Native.Get<T>(new System.Runtime.InteropServices.HandleRef(null, handler_.Handle), name, null);
		}

		/// <summary>
		/// Delivers the queued events: each changes the state, then the handler's callbacks for it
		/// are called (the raw event, then the bound action's). The relative axes hold the motion
		/// of this capture.
		/// </summary>
		internal void Capture()
		{
			List<InputEvent> events;
			lock(sync_)
			{
				events = new List<InputEvent>(queue_);
				queue_.Clear();
				lastKeyDown_ = null;
				relativeX_ = relativeY_ = relativeZ_ = 0;
			}

			foreach(InputEvent item in events)
			{
				if(handler_.Deleted)
					return;

				switch(item.Kind)
				{
					case EventKind.KeyDown:
					case EventKind.KeyUp:
						DeliverKey(item);
						break;

					case EventKind.ButtonDown:
					case EventKind.ButtonUp:
						DeliverButton(item);
						break;

					default:
						DeliverMotion(item);
						break;
				}
			}
		}

		private void DeliverKey(InputEvent item)
		{
			bool pressed = item.Kind == EventKind.KeyDown;
			lock(sync_)
			{
				keys_[item.Code] = pressed;
				lastInputType_ = KeyboardInput;
			}

			Engine.Input.InputHandler.InternalKeyDelegate callback = Callback<Engine.Input.InputHandler.InternalKeyDelegate>(pressed ? "KeyPressedCallback" : "KeyReleasedCallback");
			if(callback != null)
				callback(item.Code, (short)item.Char, Modifiers);

			DeliverAction(ActionOf(KeyboardInput, ButtonComponent, item.Code), pressed);
		}

		private void DeliverButton(InputEvent item)
		{
			bool pressed = item.Kind == EventKind.ButtonDown;
			lock(sync_)
			{
				buttons_[item.Code] = pressed;
				lastInputType_ = MouseInput;
			}

			Engine.Input.InputHandler.InternalMouseButtonDelegate callback = Callback<Engine.Input.InputHandler.InternalMouseButtonDelegate>(pressed ? "MouseButtonPressedCallback" : "MouseButtonReleasedCallback");
			if(callback != null)
				callback(item.Code);

			DeliverAction(ActionOf(MouseInput, ButtonComponent, item.Code), pressed);
		}

		private void DeliverAction(NativeObject action, bool pressed)
		{
			if(action == null)
				return;

			Engine.Input.InputHandler.InternalButtonDelegate callback = Callback<Engine.Input.InputHandler.InternalButtonDelegate>(pressed ? "ButtonPressedCallback" : "ButtonReleasedCallback");
			if(callback != null)
				callback(action.Handle);
		}

		private void DeliverMotion(InputEvent item)
		{
			int[] motion = new int[3];
			int[] absolute = new int[3];
			float[] normalized = new float[3];
			lock(sync_)
			{
				if(item.Kind == EventKind.Wheel)
				{
					motion[2] = item.Code;
					wheel_ += item.Code;
				}
				else
				{
					motion[0] = item.X;
					motion[1] = item.Y;
					mouseX_ += item.X;
					mouseY_ += item.Y;
					ClampPosition();
				}

				relativeX_ += motion[0];
				relativeY_ += motion[1];
				relativeZ_ += motion[2];
				lastInputType_ = MouseInput;

				for(int axis = 0; axis < 3; ++axis)
				{
					absolute[axis] = Absolute(axis);
					normalized[axis] = AbsoluteNormalized(axis);
				}
			}

			if(motion[0] == 0 && motion[1] == 0 && motion[2] == 0)
				return;

			Engine.Input.InputHandler.InternalMouseAxisDelegate callback = Callback<Engine.Input.InputHandler.InternalMouseAxisDelegate>("MouseAxisChangedCallback");
			if(callback != null)
				callback(absolute[0], absolute[1], motion[0], motion[1], motion[2], normalized[0], normalized[1], NormalizeMotion(0, motion[0]), NormalizeMotion(1, motion[1]), NormalizeMotion(2, motion[2]));

			Engine.Input.InputHandler.InternalAxisDelegate axisCallback = Callback<Engine.Input.InputHandler.InternalAxisDelegate>("AxisChangedCallback");
			for(int axis = 0; axis < 3; ++axis)
			{
				NativeObject action = motion[axis] == 0 ? null : ActionOf(MouseInput, AxisComponent, axis);
				if(action != null && axisCallback != null)
					axisCallback(action.Handle, absolute[axis], motion[axis], normalized[axis], NormalizeMotion(axis, motion[axis]));
			}
		}
	}
}
