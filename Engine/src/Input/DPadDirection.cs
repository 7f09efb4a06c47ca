namespace Engine.Input
{
	/// <summary>
	/// Enumerates controller DPad event directions.
	/// </summary>
	public enum DPadDirection : int
	{
		/// <summary>
		/// Means that there is no far than center position of a DPad. Not a direction actually.
		/// </summary>
		Center      = 0x000000,

		/// <summary>
		/// North position of a DPad.
		/// </summary>
		North       = 0x000100,

		/// <summary>
		/// South position of a DPad.
		/// </summary>
		South       = 0x001000,

		/// <summary>
		/// East position of a DPad.
		/// </summary>
		East        = 0x010000,

		/// <summary>
		/// West position of a DPad.
		/// </summary>
		West        = 0x100000,

		/// <summary>
		/// North-East position of a DPad.
		/// </summary>
		NorthEast   = 0x010100,

		/// <summary>
		/// South-East position of a DPad. .
		/// </summary>
		SouthEast   = 0x011000,

		/// <summary>
		/// North-West position of a DPad.
		/// </summary>
		NorthWest   = 0x100100,

		/// <summary>
		/// South-West position of a DPad.
		/// </summary>
		SouthWest   = 0x101000
	}
}
