namespace Engine.Input
{
	/// <summary>
	/// Identifies a key. The values are the Windows virtual-key codes, equal to those of System.Windows.Forms.Keys; several members name the same key.
	/// </summary>
	public enum KeyCode : int
	{
		/// <summary>Backspace.</summary>
		Back = 8,

		/// <summary>Tab.</summary>
		Tab = 9,

		/// <summary>The 0 key of the main keyboard.</summary>
		D0 = 48,

		/// <summary>The 1 key of the main keyboard.</summary>
		D1 = 49,

		/// <summary>The 2 key of the main keyboard.</summary>
		D2 = 50,

		/// <summary>The 3 key of the main keyboard.</summary>
		D3 = 51,

		/// <summary>The 4 key of the main keyboard.</summary>
		D4 = 52,

		/// <summary>The 5 key of the main keyboard.</summary>
		D5 = 53,

		/// <summary>The 6 key of the main keyboard.</summary>
		D6 = 54,

		/// <summary>The 7 key of the main keyboard.</summary>
		D7 = 55,

		/// <summary>The 8 key of the main keyboard.</summary>
		D8 = 56,

		/// <summary>The 9 key of the main keyboard.</summary>
		D9 = 57,

		/// <summary>The A key.</summary>
		A = 65,

		/// <summary>The B key.</summary>
		B = 66,

		/// <summary>The C key.</summary>
		C = 67,

		/// <summary>The D key.</summary>
		D = 68,

		/// <summary>The E key.</summary>
		E = 69,

		/// <summary>The F key.</summary>
		F = 70,

		/// <summary>The G key.</summary>
		G = 71,

		/// <summary>The H key.</summary>
		H = 72,

		/// <summary>The I key.</summary>
		I = 73,

		/// <summary>The J key.</summary>
		J = 74,

		/// <summary>The K key.</summary>
		K = 75,

		/// <summary>The L key.</summary>
		L = 76,

		/// <summary>The M key.</summary>
		M = 77,

		/// <summary>The N key.</summary>
		N = 78,

		/// <summary>The O key.</summary>
		O = 79,

		/// <summary>The P key.</summary>
		P = 80,

		/// <summary>The Q key.</summary>
		Q = 81,

		/// <summary>The R key.</summary>
		R = 82,

		/// <summary>The S key.</summary>
		S = 83,

		/// <summary>The T key.</summary>
		T = 84,

		/// <summary>The U key.</summary>
		U = 85,

		/// <summary>The V key.</summary>
		V = 86,

		/// <summary>The W key.</summary>
		W = 87,

		/// <summary>The X key.</summary>
		X = 88,

		/// <summary>The Y key.</summary>
		Y = 89,

		/// <summary>The Z key.</summary>
		Z = 90,

		/// <summary>F1.</summary>
		F1 = 112,

		/// <summary>F2.</summary>
		F2 = 113,

		/// <summary>F3.</summary>
		F3 = 114,

		/// <summary>F4.</summary>
		F4 = 115,

		/// <summary>F6.</summary>
		F6 = 117,

		/// <summary>F7.</summary>
		F7 = 118,

		/// <summary>F9.</summary>
		F9 = 120,

		/// <summary>F10.</summary>
		F10 = 121,

		/// <summary>F11.</summary>
		F11 = 122,

		/// <summary>F12.</summary>
		F12 = 123,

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
