namespace Engine.Graphics
{
	/// <summary>
	/// Specifies what is written to the depth buffer; the values lie in bits 0x3000 of <see cref="RasterizerFlags"/>.
	/// </summary>
	public enum DepthMask : int
	{
		/// <summary>Nothing is written.</summary>
		None = 0x0000,

		/// <summary>Same as <see cref="None"/>: the depth buffer is left as it is.</summary>
		NoChange = None,

		/// <summary>Regular depth is written.</summary>
		RegularChannel = 0x1000,

		/// <summary>Linear depth is written.</summary>
		LinearChannel = 0x2000,

		/// <summary>Chosen from the material.</summary>
		Auto = 0x3000,

		/// <summary>Same as <see cref="Auto"/>.</summary>
		Default = Auto
	}
}
