namespace Engine.UserInterface
{
	/// <summary>
	/// Enumerates button widget styles.
	/// </summary>
	public enum ButtonStyle : int
	{
		/// <summary>
		/// Normal button, only one value can be true.
		/// </summary>
		Normal			= 0,

		/// <summary>
		/// Toggle button, using combination of values for different state view.
		/// </summary>
		Toggle			= 1
	}
}
