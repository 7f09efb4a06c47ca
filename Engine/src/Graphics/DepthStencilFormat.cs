namespace Engine.Graphics
{
	/// <summary>
	/// Specifies the format of a depth and stencil buffer.
	/// </summary>
	public enum DepthStencilFormat : int
	{
		/// <summary>No depth buffer.</summary>
		None = 0,

		/// <summary>16-bit depth.</summary>
		Depth16 = 1,

		/// <summary>24-bit depth and 8-bit stencil.</summary>
		Depth24Stencil8 = 2,

		/// <summary>Same as <see cref="Depth24Stencil8"/>.</summary>
		D24_UNorm_S8_UInt = Depth24Stencil8,

		/// <summary>Depth in the device's default precision.</summary>
		Depth = 3,

		/// <summary>32-bit floating point depth.</summary>
		Float1 = 4
	}
}
