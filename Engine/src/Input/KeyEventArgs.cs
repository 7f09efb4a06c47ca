using System;

namespace Engine.Input
{
	/// <summary>
	/// Carries one key press or release; handlers set Handled so later handlers can skip the
	/// event.
	/// </summary>
	public sealed class KeyEventArgs : EventArgs
	{
		private KeyCode keyCode_;
		private char keyChar_;
		private ModifierKeys modifiers_;
		private bool handled_;

		public KeyEventArgs( KeyCode keyCode, char keyChar, ModifierKeys modifiers )
		{
			this.keyCode_ = keyCode;
			this.keyChar_ = keyChar;
			this.modifiers_ = modifiers;
		}

		public KeyCode KeyCode
		{
			get { return keyCode_; }
		}

		/// <summary>
		/// The character the key produces, as reported by the input handler.
		/// </summary>
		public char KeyChar
		{
			get { return keyChar_; }
		}

		public ModifierKeys Modifiers
		{
			get { return modifiers_; }
		}

		public bool Handled
		{
			get { return handled_; }
			set { handled_ = value; }
		}
	}
}
