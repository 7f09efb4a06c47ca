using System;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A four-component vector of single precision floats, a row vector for
	/// <see cref="Matrix4"/>.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Vector4
	{
		internal float x_, y_, z_, w_;

		/// <summary>
		/// Creates a vector from its components.
		/// </summary>
		public Vector4(float x, float y, float z, float w)
		{
			x_ = x;
			y_ = y;
			z_ = z;
			w_ = w;
		}

		/// <summary>
		/// Gets the X component.
		/// </summary>
		public float X { get { return x_; } }

		/// <summary>
		/// Gets the Y component.
		/// </summary>
		public float Y { get { return y_; } }

		/// <summary>
		/// Gets or sets the W component.
		/// </summary>
		public float W { get { return w_; } set { w_ = value; } }

		/// <summary>
		/// Returns the row vector times the matrix: v · m.
		/// </summary>
		public static Vector4 Transform(Vector4 v, Matrix4 m)
		{
			return new Vector4(
				v.x_ * m.m00_ + v.y_ * m.m10_ + v.z_ * m.m20_ + v.w_ * m.m30_,
				v.x_ * m.m01_ + v.y_ * m.m11_ + v.z_ * m.m21_ + v.w_ * m.m31_,
				v.x_ * m.m02_ + v.y_ * m.m12_ + v.z_ * m.m22_ + v.w_ * m.m32_,
				v.x_ * m.m03_ + v.y_ * m.m13_ + v.z_ * m.m23_ + v.w_ * m.m33_);
		}

		/// <summary>
		/// Returns the point (x, y, z, 1) times the matrix.
		/// </summary>
		public static Vector4 Transform(Vector3 v, Matrix4 m)
		{
			return Transform((Vector4)v, m);
		}

		/// <summary>
		/// Returns the point (x, y, 0, 1).
		/// </summary>
		public static explicit operator Vector4(Vector2 v)
		{
			return new Vector4(v.x_, v.y_, 0, 1);
		}

		/// <summary>
		/// Returns the point (x, y, z, 1).
		/// </summary>
		public static explicit operator Vector4(Vector3 v)
		{
			return new Vector4(v.x_, v.y_, v.z_, 1);
		}

		/// <summary>
		/// Row vector times matrix: v · m.
		/// </summary>
		public static Vector4 operator *(Vector4 v, Matrix4 m)
		{
			return Transform(v, m);
		}

		/// <summary>
		/// Tells whether the two values are equal, comparing exactly.
		/// </summary>
		public static bool operator ==(Vector4 a, Vector4 b)
		{
			return a.x_ == b.x_ && a.y_ == b.y_ && a.z_ == b.z_ && a.w_ == b.w_;
		}

		/// <summary>
		/// Tells whether the two values differ.
		/// </summary>
		public static bool operator !=(Vector4 a, Vector4 b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Tells whether obj is a Vector4 equal to this one.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is Vector4 && this == (Vector4)obj;
		}

		/// <summary>
		/// Returns a hash code that agrees with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return x_.GetHashCode() ^ (y_.GetHashCode() << 5) ^ (z_.GetHashCode() << 10) ^ (w_.GetHashCode() << 15);
		}

		/// <summary>
		/// Returns the components separated by single spaces.
		/// </summary>
		public override string ToString()
		{
			return x_ + " " + y_ + " " + z_ + " " + w_;
		}
	}
}
