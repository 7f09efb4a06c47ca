using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A two-component vector of single precision floats.
	/// </summary>
	[TypeConverter(typeof(Vector2Converter))]
	[StructLayout(LayoutKind.Sequential)]
	public struct Vector2 : IFormattable
	{
		internal float x_, y_;

		/// <summary>
		/// Creates a vector from its components.
		/// </summary>
		public Vector2(float x, float y)
		{
			x_ = x;
			y_ = y;
		}

		/// <summary>
		/// The zero vector.
		/// </summary>
		public static Vector2 Zero { get { return new Vector2(0, 0); } }

		/// <summary>
		/// The unit vector along X.
		/// </summary>
		public static Vector2 UnitX { get { return new Vector2(1, 0); } }

		/// <summary>
		/// The unit vector along Y.
		/// </summary>
		public static Vector2 UnitY { get { return new Vector2(0, 1); } }

		/// <summary>
		/// Gets or sets the X component.
		/// </summary>
		public float X { get { return x_; } set { x_ = value; } }

		/// <summary>
		/// Gets or sets the Y component.
		/// </summary>
		public float Y { get { return y_; } set { y_ = value; } }

		/// <summary>
		/// Gets the length of the vector.
		/// </summary>
		[Browsable(false)]
		public float Magnitude
		{
			get { return (float)System.Math.Sqrt(x_ * x_ + y_ * y_); }
		}

		/// <summary>
		/// Returns the vector scaled to unit length; the zero vector stays zero.
		/// </summary>
		public static Vector2 Normalize(Vector2 v)
		{
			float length = v.Magnitude;
			return length > 0 ? v * (1 / length) : v;
		}

		/// <summary>
		/// Returns the vector rotated by an angle in radians; a positive angle turns X toward Y.
		/// </summary>
		public static Vector2 Rotate(Vector2 v, float angle)
		{
			float c = (float)System.Math.Cos(angle), s = (float)System.Math.Sin(angle);
			return new Vector2(v.x_ * c - v.y_ * s, v.x_ * s + v.y_ * c);
		}

		/// <summary>
		/// Componentwise sum.
		/// </summary>
		public static Vector2 operator +(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x_ + b.x_, a.y_ + b.y_);
		}

		/// <summary>
		/// Componentwise difference.
		/// </summary>
		public static Vector2 operator -(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x_ - b.x_, a.y_ - b.y_);
		}

		/// <summary>
		/// Negation.
		/// </summary>
		public static Vector2 operator -(Vector2 v)
		{
			return new Vector2(-v.x_, -v.y_);
		}

		/// <summary>
		/// Scaling by a number.
		/// </summary>
		public static Vector2 operator *(Vector2 v, float s)
		{
			return new Vector2(v.x_ * s, v.y_ * s);
		}

		/// <summary>
		/// Tells whether the two values are equal, comparing exactly.
		/// </summary>
		public static bool operator ==(Vector2 a, Vector2 b)
		{
			return a.x_ == b.x_ && a.y_ == b.y_;
		}

		/// <summary>
		/// Tells whether the two values differ.
		/// </summary>
		public static bool operator !=(Vector2 a, Vector2 b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Tells whether obj is a Vector2 equal to this one.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is Vector2 && this == (Vector2)obj;
		}

		/// <summary>
		/// Returns a hash code that agrees with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return x_.GetHashCode() ^ (y_.GetHashCode() << 7);
		}

		/// <summary>
		/// Returns the components separated by a single space.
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
			return x_.ToString(format, provider) + " " + y_.ToString(format, provider);
		}

		/// <summary>
		/// Reads two numbers separated by white space.
		/// </summary>
		public static Vector2 Parse(string str, IFormatProvider provider)
		{
			float[] v = Functions.ParseSingles(str, 2, provider);
			return new Vector2(v[0], v[1]);
		}
	}
}
