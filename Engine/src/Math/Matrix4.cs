using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A 4×4 matrix of single precision floats, stored by rows, for row vectors: v · M.
	/// </summary>
	[TypeConverter(typeof(Matrix4Converter))]
	[StructLayout(LayoutKind.Sequential)]
	public struct Matrix4 : IFormattable
	{
		internal float m00_, m01_, m02_, m03_;
		internal float m10_, m11_, m12_, m13_;
		internal float m20_, m21_, m22_, m23_;
		internal float m30_, m31_, m32_, m33_;

		/// <summary>
		/// Creates a matrix from its elements, row by row.
		/// </summary>
		public Matrix4(float m00, float m01, float m02, float m03, float m10, float m11, float m12, float m13,
			float m20, float m21, float m22, float m23, float m30, float m31, float m32, float m33)
		{
			m00_ = m00; m01_ = m01; m02_ = m02; m03_ = m03;
			m10_ = m10; m11_ = m11; m12_ = m12; m13_ = m13;
			m20_ = m20; m21_ = m21; m22_ = m22; m23_ = m23;
			m30_ = m30; m31_ = m31; m32_ = m32; m33_ = m33;
		}

		/// <summary>
		/// The zero matrix.
		/// </summary>
		public static Matrix4 Zero { get { return new Matrix4(); } }

		/// <summary>
		/// The identity matrix.
		/// </summary>
		public static Matrix4 Identity { get { return new Matrix4(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1); } }

		/// <summary>
		/// Gets row 0 to 3.
		/// </summary>
		internal Vector4 this[int row]
		{
			get
			{
				switch (row)
				{
					case 0: return new Vector4(m00_, m01_, m02_, m03_);
					case 1: return new Vector4(m10_, m11_, m12_, m13_);
					case 2: return new Vector4(m20_, m21_, m22_, m23_);
					case 3: return new Vector4(m30_, m31_, m32_, m33_);
				}
				throw new ArgumentOutOfRangeException("row");
			}
		}

		/// <summary>
		/// Returns a · b: the transformation that applies a, then b.
		/// </summary>
		public static Matrix4 operator *(Matrix4 a, Matrix4 b)
		{
			Vector4 r0 = a[0] * b, r1 = a[1] * b, r2 = a[2] * b, r3 = a[3] * b;
			return new Matrix4(r0.x_, r0.y_, r0.z_, r0.w_, r1.x_, r1.y_, r1.z_, r1.w_,
				r2.x_, r2.y_, r2.z_, r2.w_, r3.x_, r3.y_, r3.z_, r3.w_);
		}

		/// <summary>
		/// Tells whether the two values are equal, comparing exactly.
		/// </summary>
		public static bool operator ==(Matrix4 a, Matrix4 b)
		{
			return a[0] == b[0] && a[1] == b[1] && a[2] == b[2] && a[3] == b[3];
		}

		/// <summary>
		/// Tells whether the two values differ.
		/// </summary>
		public static bool operator !=(Matrix4 a, Matrix4 b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Tells whether obj is a Matrix4 equal to this one.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is Matrix4 && this == (Matrix4)obj;
		}

		/// <summary>
		/// Returns a hash code that agrees with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return this[0].GetHashCode() ^ (this[1].GetHashCode() << 2) ^ (this[2].GetHashCode() << 4) ^ (this[3].GetHashCode() << 6);
		}

		/// <summary>
		/// Returns the sixteen elements row by row, separated by single spaces.
		/// </summary>
		public override string ToString()
		{
			return ToString(null, null);
		}

		/// <summary>
		/// Returns the same text as ToString(), formatted for the given culture.
		/// </summary>
		public string ToString(IFormatProvider provider)
		{
			return ToString(null, provider);
		}

		/// <summary>
		/// Returns the same text as ToString(), with the numbers in the given format.
		/// </summary>
		public string ToString(string format)
		{
			return ToString(format, null);
		}

		/// <summary>
		/// Returns the same text as ToString(), with the numbers in the given format and culture.
		/// </summary>
		public string ToString(string format, IFormatProvider provider)
		{
			string[] parts = new string[16];
			for (int i = 0; i < 4; ++i)
			{
				Vector4 r = this[i];
				parts[i * 4] = r.x_.ToString(format, provider);
				parts[i * 4 + 1] = r.y_.ToString(format, provider);
				parts[i * 4 + 2] = r.z_.ToString(format, provider);
				parts[i * 4 + 3] = r.w_.ToString(format, provider);
			}
			return string.Join(" ", parts);
		}

		/// <summary>
		/// Reads sixteen numbers, row by row, separated by white space.
		/// </summary>
		public static Matrix4 Parse(string str, IFormatProvider provider)
		{
			float[] v = Functions.ParseSingles(str, 16, provider);
			return new Matrix4(v[0], v[1], v[2], v[3], v[4], v[5], v[6], v[7], v[8], v[9], v[10], v[11], v[12], v[13], v[14], v[15]);
		}
	}
}
