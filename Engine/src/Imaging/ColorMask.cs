using System;

namespace Engine.Imaging
{
	/// <summary>
	/// Specifies which colour channels are written.
	/// </summary>
	[Flags]
	public enum ColorMask : int
	{
		/// <summary>No channel.</summary>
		None = 0,

		/// <summary>Same as <see cref="None"/>.</summary>
		Zero = None,

		/// <summary>Same as <see cref="None"/>.</summary>
		FalseFalseFalseFalse = None,

		/// <summary>Red, green, blue and alpha.</summary>
		All = 0xF,

		/// <summary>Same as <see cref="All"/>.</summary>
		RGBA = All,

		/// <summary>Same as <see cref="All"/>.</summary>
		TrueTrueTrueTrue = All
	}
}
