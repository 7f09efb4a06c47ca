using System;

namespace Engine.Imaging
{
	/// <summary>
	/// Specifies the effects a font is rendered with.
	/// </summary>
	[Flags]
	public enum FontEffects : int
	{
		/// <summary>Glyphs cast a shadow.</summary>
		Shadow = 0x1,

		/// <summary>Same as <see cref="Shadow"/>.</summary>
		Shadowed = Shadow,

		/// <summary>Same as <see cref="Shadow"/>.</summary>
		Shadows = Shadow
	}
}
