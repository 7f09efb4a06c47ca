using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A 3×3 matrix of single precision floats, stored by rows. Vectors are rows and transform
	/// as v · M, so the rows of a rotation are the images of the X, Y and Z axes, and
	/// Concat(a, b) = a · b applies a first, then b.
	/// </summary>
	[TypeConverter(typeof(Matrix3Converter))]
	[StructLayout(LayoutKind.Sequential)]
	public struct Matrix3 : IFormattable
	{
		internal float m00_, m01_, m02_;
		internal float m10_, m11_, m12_;
		internal float m20_, m21_, m22_;

		/// <summary>
		/// Creates a matrix from its elements, row by row.
		/// </summary>
		public Matrix3(float m00, float m01, float m02, float m10, float m11, float m12, float m20, float m21, float m22)
		{
			m00_ = m00; m01_ = m01; m02_ = m02;
			m10_ = m10; m11_ = m11; m12_ = m12;
			m20_ = m20; m21_ = m21; m22_ = m22;
		}

		/// <summary>
		/// Creates a matrix from its three rows.
		/// </summary>
		public Matrix3(Vector3 row0, Vector3 row1, Vector3 row2)
			: this(row0.x_, row0.y_, row0.z_, row1.x_, row1.y_, row1.z_, row2.x_, row2.y_, row2.z_)
		{
		}

		/// <summary>
		/// The zero matrix.
		/// </summary>
		public static Matrix3 Zero { get { return new Matrix3(); } }

		/// <summary>
		/// The identity matrix.
		/// </summary>
		public static Matrix3 Identity { get { return new Matrix3(1, 0, 0, 0, 1, 0, 0, 0, 1); } }

		/// <summary>
		/// Gets the element in row 0, column 0.
		/// </summary>
		public float M00 { get { return m00_; } }
		/// <summary>
		/// Gets the element in row 0, column 1.
		/// </summary>
		public float M01 { get { return m01_; } }
		/// <summary>
		/// Gets the element in row 0, column 2.
		/// </summary>
		public float M02 { get { return m02_; } }
		/// <summary>
		/// Gets the element in row 1, column 0.
		/// </summary>
		public float M10 { get { return m10_; } }
		/// <summary>
		/// Gets the element in row 1, column 1.
		/// </summary>
		public float M11 { get { return m11_; } }
		/// <summary>
		/// Gets the element in row 1, column 2.
		/// </summary>
		public float M12 { get { return m12_; } }
		/// <summary>
		/// Gets the element in row 2, column 0.
		/// </summary>
		public float M20 { get { return m20_; } }
		/// <summary>
		/// Gets the element in row 2, column 1.
		/// </summary>
		public float M21 { get { return m21_; } }
		/// <summary>
		/// Gets the element in row 2, column 2.
		/// </summary>
		public float M22 { get { return m22_; } }

		/// <summary>
		/// Gets row 0, 1 or 2, that is the image of the X, Y or Z axis.
		/// </summary>
		public Vector3 this[int row]
		{
			get
			{
				switch (row)
				{
					case 0: return new Vector3(m00_, m01_, m02_);
					case 1: return new Vector3(m10_, m11_, m12_);
					case 2: return new Vector3(m20_, m21_, m22_);
				}
				throw new ArgumentOutOfRangeException("row");
			}
		}

		/// <summary>
		/// Gets the determinant; it is negative when the matrix mirrors space.
		/// </summary>
		[Browsable(false)]
		public float Determinant
		{
			get
			{
				return m00_ * (m11_ * m22_ - m12_ * m21_)
					- m01_ * (m10_ * m22_ - m12_ * m20_)
					+ m02_ * (m10_ * m21_ - m11_ * m20_);
			}
		}

		/// <summary>
		/// Returns a · b: the transformation that applies a, then b.
		/// </summary>
		public static Matrix3 Concat(Matrix3 a, Matrix3 b)
		{
			return new Matrix3(
				a.m00_ * b.m00_ + a.m01_ * b.m10_ + a.m02_ * b.m20_,
				a.m00_ * b.m01_ + a.m01_ * b.m11_ + a.m02_ * b.m21_,
				a.m00_ * b.m02_ + a.m01_ * b.m12_ + a.m02_ * b.m22_,
				a.m10_ * b.m00_ + a.m11_ * b.m10_ + a.m12_ * b.m20_,
				a.m10_ * b.m01_ + a.m11_ * b.m11_ + a.m12_ * b.m21_,
				a.m10_ * b.m02_ + a.m11_ * b.m12_ + a.m12_ * b.m22_,
				a.m20_ * b.m00_ + a.m21_ * b.m10_ + a.m22_ * b.m20_,
				a.m20_ * b.m01_ + a.m21_ * b.m11_ + a.m22_ * b.m21_,
				a.m20_ * b.m02_ + a.m21_ * b.m12_ + a.m22_ * b.m22_);
		}

		/// <summary>
		/// Same as <see cref="Concat"/>: a, then b.
		/// </summary>
		public static Matrix3 operator *(Matrix3 a, Matrix3 b)
		{
			return Concat(a, b);
		}

		/// <summary>
		/// Returns the inverse; a singular matrix gives non-finite elements.
		/// </summary>
		internal static Matrix3 Inverse(Matrix3 m)
		{
			float inv = 1 / m.Determinant;
			return new Matrix3(
				(m.m11_ * m.m22_ - m.m12_ * m.m21_) * inv,
				(m.m02_ * m.m21_ - m.m01_ * m.m22_) * inv,
				(m.m01_ * m.m12_ - m.m02_ * m.m11_) * inv,
				(m.m12_ * m.m20_ - m.m10_ * m.m22_) * inv,
				(m.m00_ * m.m22_ - m.m02_ * m.m20_) * inv,
				(m.m02_ * m.m10_ - m.m00_ * m.m12_) * inv,
				(m.m10_ * m.m21_ - m.m11_ * m.m20_) * inv,
				(m.m01_ * m.m20_ - m.m00_ * m.m21_) * inv,
				(m.m00_ * m.m11_ - m.m01_ * m.m10_) * inv);
		}

		/// <summary>
		/// Returns a scaling along the axes.
		/// </summary>
		public static Matrix3 Scaling(Vector3 scale)
		{
			return new Matrix3(scale.x_, 0, 0, 0, scale.y_, 0, 0, 0, scale.z_);
		}

		/// <summary>
		/// Returns a rotation by an angle in radians about a coordinate axis. A positive angle
		/// about Y turns Z toward X, about X turns Y toward Z, about Z turns X toward Y.
		/// </summary>
		public static Matrix3 Rotation(Axis axis, float angle)
		{
			float c = (float)System.Math.Cos(angle), s = (float)System.Math.Sin(angle);
			switch (axis)
			{
				case Axis.X: return new Matrix3(1, 0, 0, 0, c, s, 0, -s, c);
				case Axis.Y: return new Matrix3(c, 0, -s, 0, 1, 0, s, 0, c);
				case Axis.Z: return new Matrix3(c, s, 0, -s, c, 0, 0, 0, 1);
			}
			throw new ArgumentOutOfRangeException("axis");
		}

		/// <summary>
		/// Returns a rotation by an angle in radians about a unit axis, turning the same way as
		/// <see cref="Rotation(Axis, float)"/>.
		/// </summary>
		internal static Matrix3 Rotation(Vector3 axis, float angle)
		{
			float c = (float)System.Math.Cos(angle), s = (float)System.Math.Sin(angle), t = 1 - c;
			float x = axis.x_, y = axis.y_, z = axis.z_;
			return new Matrix3(
				c + t * x * x, t * x * y + s * z, t * x * z - s * y,
				t * x * y - s * z, c + t * y * y, t * y * z + s * x,
				t * x * z + s * y, t * y * z - s * x, c + t * z * z);
		}

		/// <summary>
		/// Returns the rotation that applies roll (about Z), then pitch (about X), then yaw
		/// (about Y).
		/// </summary>
		public static Matrix3 Rotation(YawPitchRoll rotation)
		{
			return Concat(Concat(Rotation(Axis.Z, rotation.roll_), Rotation(Axis.X, rotation.pitch_)), Rotation(Axis.Y, rotation.yaw_));
		}

		/// <summary>
		/// Returns the rotation given by Euler angles in their order.
		/// </summary>
		internal static Matrix3 Rotation(Euler rotation)
		{
			return Rotation(new YawPitchRoll(rotation.y_, rotation.x_, rotation.z_));
		}

		/// <summary>
		/// Returns the scaling followed by the rotation: the rows of the rotation scaled by the
		/// components of scale.
		/// </summary>
		public static Matrix3 ScalingRotation(Vector3 scale, Euler rotation)
		{
			return Concat(Scaling(scale), Rotation(rotation));
		}

		/// <summary>
		/// Returns a rotation whose Z row is the given direction, keeping the Y row as close to
		/// world up (+Y) as possible; X = Y × Z. A vertical direction takes +Z as the up hint.
		/// </summary>
		public static Matrix3 FromForward(Vector3 forward)
		{
			Vector3 f = Vector3.Normalize(forward);
			Vector3 up = System.Math.Abs(f.y_) > 0.9999f ? Vector3.UnitZ : Vector3.UnitY;
			return FromForwardAndUp(f, up);
		}

		/// <summary>
		/// Returns a rotation whose Z row is the given direction and whose Y row is the up
		/// vector made perpendicular to it; X = Y × Z.
		/// </summary>
		public static Matrix3 FromForwardAndUp(Vector3 forward, Vector3 up)
		{
			Vector3 z = Vector3.Normalize(forward);
			Vector3 x = Vector3.Normalize(Vector3.Cross(up, z));
			Vector3 y = Vector3.Cross(z, x);
			return new Matrix3(x, y, z);
		}

		/// <summary>
		/// Returns the matrix with its rows made unit length and perpendicular (Gram-Schmidt
		/// from the Z row, then the Y row), keeping the handedness.
		/// </summary>
		internal static Matrix3 Orthonormalize(Matrix3 m)
		{
			Vector3 z = Vector3.Normalize(m[2]);
			Vector3 y = m[1];
			y = Vector3.Normalize(y - Vector3.Dot(y, z) * z);
			Vector3 x = Vector3.Cross(y, z);
			if (Vector3.Dot(x, m[0]) < 0)
				x = -x;
			return new Matrix3(x, y, z);
		}

		/// <summary>
		/// Tells whether the two values are equal, comparing exactly.
		/// </summary>
		public static bool operator ==(Matrix3 a, Matrix3 b)
		{
			return a.m00_ == b.m00_ && a.m01_ == b.m01_ && a.m02_ == b.m02_
				&& a.m10_ == b.m10_ && a.m11_ == b.m11_ && a.m12_ == b.m12_
				&& a.m20_ == b.m20_ && a.m21_ == b.m21_ && a.m22_ == b.m22_;
		}

		/// <summary>
		/// Tells whether the two values differ.
		/// </summary>
		public static bool operator !=(Matrix3 a, Matrix3 b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Tells whether obj is a Matrix3 equal to this one.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is Matrix3 && this == (Matrix3)obj;
		}

		/// <summary>
		/// Returns a hash code that agrees with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return this[0].GetHashCode() ^ (this[1].GetHashCode() << 3) ^ (this[2].GetHashCode() << 6);
		}

		/// <summary>
		/// Tells whether each element differs from the other's by at most 1e-5.
		/// </summary>
		internal bool ApproxEquals(Matrix3 other)
		{
			return this[0].ApproxEquals(other[0]) && this[1].ApproxEquals(other[1]) && this[2].ApproxEquals(other[2]);
		}

		/// <summary>
		/// Returns the nine elements row by row, separated by single spaces.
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
			return this[0].ToString(format, provider) + " " + this[1].ToString(format, provider) + " " + this[2].ToString(format, provider);
		}

		/// <summary>
		/// Reads nine numbers, row by row, separated by white space.
		/// </summary>
		public static Matrix3 Parse(string str, IFormatProvider provider)
		{
			float[] v = Functions.ParseSingles(str, 9, provider);
			return new Matrix3(v[0], v[1], v[2], v[3], v[4], v[5], v[6], v[7], v[8]);
		}
	}
}
