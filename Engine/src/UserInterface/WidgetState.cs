namespace Engine.UserInterface
{
	/// <summary>
	/// Enumerates standard widget states.
	/// </summary>
	public enum WidgetState : int
	{
		/// <summary>
		/// Widget is disabled.
		/// </summary>
		Disabled		= 0,

		/// <summary>
		/// Widget is enabled but is not focused.
		/// </summary>
		Normal			= 1,

		/// <summary>
		/// Widget is enabled and is focused.
		/// </summary>
		Focused			= 2
	}
}
