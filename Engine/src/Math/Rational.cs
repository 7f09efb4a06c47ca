using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A fraction of two integers, kept as given (16/10 is not reduced to 8/5).
	/// </summary>
	[TypeConverter(typeof(RationalConverter))]
	[StructLayout(LayoutKind.Sequential)]
	public struct Rational
	{
		internal int numerator_, denominator_;

		/// <summary>
		/// Creates a fraction.
		/// </summary>
		public Rational(int numerator, int denominator)
		{
			numerator_ = numerator;
			denominator_ = denominator;
		}

		/// <summary>
		/// 0/1.
		/// </summary>
		public static Rational Zero { get { return new Rational(0, 1); } }

		/// <summary>
		/// 1/1.
		/// </summary>
		public static Rational One { get { return new Rational(1, 1); } }

		/// <summary>
		/// Gets the numerator.
		/// </summary>
		public int Numerator { get { return numerator_; } }

		/// <summary>
		/// Gets the denominator.
		/// </summary>
		public int Denominator { get { return denominator_; } }

		/// <summary>
		/// Returns numerator / denominator.
		/// </summary>
		public static explicit operator float(Rational value)
		{
			return (float)value.numerator_ / value.denominator_;
		}

		/// <summary>
		/// Returns "numerator/denominator".
		/// </summary>
		public override string ToString()
		{
			return ToString(CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Returns the same text as ToString(), formatted for the given culture.
		/// </summary>
		public string ToString(IFormatProvider provider)
		{
			return numerator_.ToString(provider) + "/" + denominator_.ToString(provider);
		}

		/// <summary>
		/// Reads "numerator/denominator" in the current culture; the Serializer reads value
		/// types through a Parse(string) method.
		/// </summary>
		public static Rational Parse(string str)
		{
			return Parse(str, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Reads "numerator/denominator".
		/// </summary>
		public static Rational Parse(string str, IFormatProvider provider)
		{
			if (str == null)
				throw new ArgumentNullException("str");
			string[] parts = str.Split('/');
			if (parts.Length != 2)
				throw new FormatException();
			return new Rational(int.Parse(parts[0].Trim(), provider), int.Parse(parts[1].Trim(), provider));
		}
	}
}
