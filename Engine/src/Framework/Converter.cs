namespace Engine.Framework
{
	/// <summary>
	/// Converts values to and from their culture-invariant text.
	/// </summary>
	public static class Converter
	{
		/// <summary>
		/// Splits a list of strings written as one text, separated by semicolons: "a;b" gives
		/// "a" and "b". A null text gives null.
		/// </summary>
		public static string[] InvariantStringToStringTable(string text)
		{
			return text != null ? text.Split(';') : null;
		}

		/// <summary>
		/// Joins a list of strings into one text, separated by semicolons. A null list gives null.
		/// </summary>
		public static string StringTableToInvariantString(string[] strings)
		{
			return strings != null ? string.Join(";", strings) : null;
		}
	}
}
