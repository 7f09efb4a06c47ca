namespace Engine.Graphics
{
	/// <summary>
	/// Specifies how the data of a graphics resource is accessed.
	/// </summary>
	public enum AccessMode : int
	{
		/// <summary>The data is only read.</summary>
		ReadOnly = 0x1,

		/// <summary>The data is only written.</summary>
		WriteOnly = 0x2,

		/// <summary>The data is read and written.</summary>
		ReadWrite = ReadOnly | WriteOnly,

		/// <summary>The data is set once.</summary>
		Static = 0x4,

		/// <summary>The resource is shared.</summary>
		Shared = 0x8,

		/// <summary>The data is set once and the resource is shared.</summary>
		StaticShared = Static | Shared
	}
}
