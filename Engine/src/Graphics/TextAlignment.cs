using System;

namespace Engine.Graphics
{
	/// <summary>
	/// Specifies where text is placed in its rectangle. Without a horizontal bit the text is centred horizontally, without a vertical bit vertically.
	/// </summary>
	[Flags]
	public enum TextAlignment : int
	{
		/// <summary>Centred in both directions.</summary>
		Center = 0,

		/// <summary>Same as <see cref="Center"/>.</summary>
		CenterCenter = Center,

		/// <summary>Same as <see cref="Center"/>.</summary>
		MiddleCenter = Center,

		/// <summary>Same as <see cref="Center"/>.</summary>
		Default = Center,

		/// <summary>At the left edge.</summary>
		Left = 0x1,

		/// <summary>At the right edge.</summary>
		Right = 0x2,

		/// <summary>At the top edge.</summary>
		Top = 0x4,

		/// <summary>At the bottom edge.</summary>
		Bottom = 0x8,

		/// <summary>At the top left corner.</summary>
		TopLeft = Top | Left,

		/// <summary>At the top edge, centred horizontally.</summary>
		TopCenter = Top,

		/// <summary>At the left edge, centred vertically.</summary>
		MiddleLeft = Left,

		/// <summary>At the bottom right corner.</summary>
		BottomRight = Bottom | Right,

		/// <summary>Same as <see cref="BottomRight"/>.</summary>
		RightBottom = BottomRight
	}
}
