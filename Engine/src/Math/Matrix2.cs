using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A 2×2 matrix of single precision floats, stored by rows.
	/// </summary>
	[TypeConverter(typeof(Matrix2Converter))]
	[StructLayout(LayoutKind.Sequential)]
	public struct Matrix2
	{
		internal float m00_, m01_;
		internal float m10_, m11_;

		/// <summary>
		/// Creates a matrix from its elements, row by row.
		/// </summary>
		public Matrix2(float m00, float m01, float m10, float m11)
		{
			m00_ = m00; m01_ = m01;
			m10_ = m10; m11_ = m11;
		}

		/// <summary>
		/// The zero matrix.
		/// </summary>
		public static Matrix2 Zero { get { return new Matrix2(); } }

		/// <summary>
		/// The identity matrix.
		/// </summary>
		public static Matrix2 Identity { get { return new Matrix2(1, 0, 0, 1); } }

		/// <summary>
		/// Returns the four elements row by row, separated by single spaces.
		/// </summary>
		public override string ToString()
		{
			return ToString(null);
		}

		/// <summary>
		/// Returns the same text as ToString(), formatted for the given culture.
		/// </summary>
		public string ToString(IFormatProvider provider)
		{
			return m00_.ToString(provider) + " " + m01_.ToString(provider) + " " + m10_.ToString(provider) + " " + m11_.ToString(provider);
		}

		/// <summary>
		/// Reads four numbers, row by row, separated by white space.
		/// </summary>
		public static Matrix2 Parse(string str, IFormatProvider provider)
		{
			float[] v = Functions.ParseSingles(str, 4, provider);
			return new Matrix2(v[0], v[1], v[2], v[3]);
		}
	}
}
