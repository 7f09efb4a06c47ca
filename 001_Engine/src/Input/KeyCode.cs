namespace Engine.Input
{
	/// <summary>
	/// Identifies a key. The values are the Windows virtual-key codes, equal to those of System.Windows.Forms.Keys; several members name the same key.
	/// </summary>
	public enum KeyCode : int
	{
		/// <summary>Backspace.</summary>
		Back = 8,

		/// <summary>Enter.</summary>
		Return = 13,

		/// <summary>Same as <see cref="Return"/>.</summary>
		Enter = Return,

		/// <summary>Caps Lock.</summary>
		Capital = 20,

		/// <summary>Escape.</summary>
		Escape = 27,

		/// <summary>Space bar.</summary>
		Space = 32,

		/// <summary>Page Up.</summary>
		Prior = 33,

		/// <summary>Page Down.</summary>
		Next = 34,

		/// <summary>Left arrow.</summary>
		Left = 37,

		/// <summary>Up arrow.</summary>
		Up = 38,

		/// <summary>Right arrow.</summary>
		Right = 39,

		/// <summary>Down arrow.</summary>
		Down = 40,

		/// <summary>Left Windows key.</summary>
		LWin = 91,

		/// <summary>Right Windows key.</summary>
		RWin = 92,

		/// <summary>Numeric keypad *.</summary>
		Multiply = 106,

		/// <summary>Numeric keypad +.</summary>
		Add = 107,

		/// <summary>Numeric keypad -.</summary>
		Subtract = 109,

		/// <summary>Numeric keypad decimal point.</summary>
		Decimal = 110,

		/// <summary>Numeric keypad /.</summary>
		Divide = 111,

		/// <summary>F5.</summary>
		F5 = 116,

		/// <summary>F8.</summary>
		F8 = 119,

		/// <summary>Scroll Lock.</summary>
		Scroll = 145,

		/// <summary>Left Shift.</summary>
		LShift = 160,

		/// <summary>Same as <see cref="LShift"/>.</summary>
		LeftShift = LShift,

		/// <summary>Right Shift.</summary>
		RShift = 161,

		/// <summary>Left Ctrl.</summary>
		LControl = 162,

		/// <summary>Same as <see cref="LControl"/>.</summary>
		LeftControl = LControl,

		/// <summary>Right Ctrl.</summary>
		RControl = 163,

		/// <summary>Left Alt.</summary>
		LMenu = 164,

		/// <summary>Right Alt.</summary>
		RMenu = 165,

		/// <summary>Previous track.</summary>
		PrevTrack = 177,

		/// <summary>Left bracket (OEM 4).</summary>
		LBracket = 219,

		/// <summary>Right bracket (OEM 6).</summary>
		RBracket = 221
	}
}
