namespace Engine
{
	/// <summary>
	/// Texts shared by the code-analysis justifications of the engine.
	/// </summary>
	internal static class StringHelper
	{
		/// <summary>
		/// Justifications that concern methods.
		/// </summary>
		internal static class Methods
		{
			/// <summary>
			/// An event method is called only by the engine, with event data that is never null.
			/// </summary>
			internal const string Events = "Event methods are called by the engine with event data that is never null.";
		}
	}
}
