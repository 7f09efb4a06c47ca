using System;
using System.Globalization;
using System.Reflection;

namespace Engine.Framework
{
	/// <summary>
	/// Parses text into values of the types that can be written with ToString and read back with
	/// a static Parse method: strings, enumerations, the primitive types and the engine's value
	/// types.
	/// </summary>
	public static class StringParser
	{
		/// <summary>
		/// Returns whether values of a type can be parsed.
		/// </summary>
		public static bool CanParse(Type type)
		{
			return type == typeof(string) || type.IsEnum || GetParseMethod(type) != null;
		}

		/// <summary>
		/// Parses text into a value of a type, or returns null when the text is null or the type
		/// cannot be parsed. Text that does not fit the type throws as its Parse method does.
		/// </summary>
		public static object Parse(string text, Type type, CultureInfo culture)
		{
			if (text == null)
				return null;
			if (type == typeof(string))
				return text;
			if (type.IsEnum)
				return Enum.Parse(type, text, true);

			MethodInfo method = GetParseMethod(type);
			if (method == null)
				return null;
			try
			{
				return method.GetParameters().Length == 2 ?
					method.Invoke(null, new object[] { text, culture }) :
					method.Invoke(null, new object[] { text });
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		/// <summary>
		/// Finds the public static Parse(string, CultureInfo or IFormatProvider) or Parse(string)
		/// method of a type that returns the type.
		/// </summary>
		private static MethodInfo GetParseMethod(Type type)
		{
			MethodInfo method = type.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static, null,
				new Type[] { typeof(string), typeof(CultureInfo) }, null);
			if (method == null || method.ReturnType != type)
				method = type.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static, null,
					new Type[] { typeof(string) }, null);
			return method != null && method.ReturnType == type ? method : null;
		}
	}
}
