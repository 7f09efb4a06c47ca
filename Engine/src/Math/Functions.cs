using System;
using System.Globalization;

namespace Engine.Math
{
	/// <summary>
	/// Scalar helpers: clamping, interpolation, angle units, comparisons with a tolerance,
	/// random numbers and number parsing.
	/// </summary>
	public static class Functions
	{
		/// <summary>
		/// 2π.
		/// </summary>
		public const float TwoPi = 6.2831855f;

		private static readonly Random random_ = new Random(Environment.TickCount);

		/// <summary>
		/// Returns value limited to the range [min, max].
		/// </summary>
		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : (value > max ? max : value);
		}

		/// <summary>
		/// Returns value limited to the range [min, max].
		/// </summary>
		public static double Clamp(double value, double min, double max)
		{
			return value < min ? min : (value > max ? max : value);
		}

		/// <summary>
		/// Returns value limited to the range [min, max].
		/// </summary>
		public static int Clamp(int value, int min, int max)
		{
			return value < min ? min : (value > max ? max : value);
		}

		/// <summary>
		/// Interpolates linearly: t = 0 gives a, t = 1 gives b.
		/// </summary>
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * t;
		}

		/// <summary>
		/// Converts degrees to radians.
		/// </summary>
		public static float Radians(float degrees)
		{
			return degrees * (TwoPi / 360);
		}

		/// <summary>
		/// Converts degrees to radians.
		/// </summary>
		public static double Radians(double degrees)
		{
			return degrees * (System.Math.PI / 180);
		}

		/// <summary>
		/// Converts radians to degrees.
		/// </summary>
		public static float Degrees(float radians)
		{
			return radians * (360 / TwoPi);
		}

		/// <summary>
		/// Converts radians to degrees.
		/// </summary>
		public static double Degrees(double radians)
		{
			return radians * (180 / System.Math.PI);
		}

		/// <summary>
		/// Tells whether two numbers differ by at most 1e-5.
		/// </summary>
		public static bool ApproxEquals(float a, float b)
		{
			return ApproxEquals(a, b, 1e-5f);
		}

		/// <summary>
		/// Tells whether two numbers differ by at most epsilon.
		/// </summary>
		public static bool ApproxEquals(float a, float b, float epsilon)
		{
			return System.Math.Abs(a - b) <= epsilon;
		}

		/// <summary>
		/// Returns -1, 0 or 1 after the sign of value.
		/// </summary>
		public static float Sign(float value)
		{
			return value > 0 ? 1 : (value < 0 ? -1 : 0);
		}

		/// <summary>
		/// Returns the largest whole number not greater than value.
		/// </summary>
		public static float Floor(float value)
		{
			return (float)System.Math.Floor(value);
		}

		/// <summary>
		/// Returns value minus its floor, in [0, 1).
		/// </summary>
		public static float Fractional(float value)
		{
			return value - (float)System.Math.Floor(value);
		}

		/// <summary>
		/// Returns the largest power of two not greater than value (1 for values below 2).
		/// </summary>
		public static int PreviousPowerOf2(int value)
		{
			int result = 1;
			while (result <= value / 2)
				result *= 2;
			return result;
		}

		/// <summary>
		/// Returns a random number from min to max, both included.
		/// </summary>
		public static float Random(float min, float max)
		{
			return random_.GetNext(min, max);
		}

		/// <summary>
		/// Returns a random integer from min to max, both included.
		/// </summary>
		public static int Random(int min, int max)
		{
			return min + (int)(random_.GetNextSingleRightOpen() * (max - min + 1));
		}

		/// <summary>
		/// Parses a single precision number in the current culture.
		/// </summary>
		public static float ParseSingle(string str)
		{
			return float.Parse(str, NumberStyles.Float, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Parses a double precision number in the current culture.
		/// </summary>
		public static double ParseDouble(string str)
		{
			return ParseDouble(str, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Parses a double precision number in the given culture.
		/// </summary>
		public static double ParseDouble(string str, IFormatProvider provider)
		{
			return double.Parse(str, NumberStyles.Float, provider);
		}

		/// <summary>
		/// Parses exactly count numbers separated by white space, for the Parse methods of the
		/// vector and matrix types; a null provider means the current culture.
		/// </summary>
		internal static float[] ParseSingles(string str, int count, IFormatProvider provider)
		{
			if (str == null)
				throw new ArgumentNullException("str");
			string[] parts = str.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length != count)
				throw new FormatException();
			float[] values = new float[count];
			for (int i = 0; i < count; ++i)
				values[i] = float.Parse(parts[i], NumberStyles.Float, provider ?? CultureInfo.CurrentCulture);
			return values;
		}
	}
}
