using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A three-component vector of single precision floats, used as a point or a direction.
	/// Points are row vectors: a point transforms as p · M.
	/// </summary>
	[TypeConverter(typeof(Vector3Converter))]
	[StructLayout(LayoutKind.Sequential)]
	public struct Vector3 : IFormattable
	{
		internal float x_, y_, z_;

		/// <summary>
		/// Creates a vector from its components.
		/// </summary>
		public Vector3(float x, float y, float z)
		{
			x_ = x;
			y_ = y;
			z_ = z;
		}

		/// <summary>
		/// The zero vector.
		/// </summary>
		public static Vector3 Zero { get { return new Vector3(0, 0, 0); } }

		/// <summary>
		/// The unit vector along X.
		/// </summary>
		public static Vector3 UnitX { get { return new Vector3(1, 0, 0); } }

		/// <summary>
		/// The unit vector along Y.
		/// </summary>
		public static Vector3 UnitY { get { return new Vector3(0, 1, 0); } }

		/// <summary>
		/// The unit vector along Z.
		/// </summary>
		public static Vector3 UnitZ { get { return new Vector3(0, 0, 1); } }

		/// <summary>
		/// Gets or sets the X component.
		/// </summary>
		public float X { get { return x_; } set { x_ = value; } }

		/// <summary>
		/// Gets or sets the Y component.
		/// </summary>
		public float Y { get { return y_; } set { y_ = value; } }

		/// <summary>
		/// Gets or sets the Z component.
		/// </summary>
		public float Z { get { return z_; } set { z_ = value; } }

		/// <summary>
		/// Gets the component at index 0 (X), 1 (Y) or 2 (Z).
		/// </summary>
		public float this[int index]
		{
			get
			{
				switch (index)
				{
					case 0: return x_;
					case 1: return y_;
					case 2: return z_;
				}
				throw new ArgumentOutOfRangeException("index");
			}
		}

		/// <summary>
		/// Gets the length of the vector.
		/// </summary>
		[Browsable(false)]
		public float Magnitude
		{
			get { return (float)System.Math.Sqrt(x_ * x_ + y_ * y_ + z_ * z_); }
		}

		/// <summary>
		/// Gets the length of the vector, or scales it to a new length keeping its direction;
		/// the zero vector stays zero.
		/// </summary>
		[Browsable(false)]
		public float Length
		{
			get { return Magnitude; }
			set
			{
				Normalize();
				x_ *= value;
				y_ *= value;
				z_ *= value;
			}
		}

		/// <summary>
		/// Gets the squared length of the vector.
		/// </summary>
		[Browsable(false)]
		public float MagnitudeSquared
		{
			get { return x_ * x_ + y_ * y_ + z_ * z_; }
		}

		/// <summary>
		/// Returns the unit vector along a coordinate axis.
		/// </summary>
		public static Vector3 FromAxis(Axis axis)
		{
			switch (axis)
			{
				case Axis.X: return UnitX;
				case Axis.Y: return UnitY;
				case Axis.Z: return UnitZ;
			}
			throw new ArgumentOutOfRangeException("axis");
		}

		/// <summary>
		/// Returns the dot product of two vectors.
		/// </summary>
		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x_ * b.x_ + a.y_ * b.y_ + a.z_ * b.z_;
		}

		/// <summary>
		/// Returns the cross product a × b.
		/// </summary>
		internal static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y_ * b.z_ - a.z_ * b.y_, a.z_ * b.x_ - a.x_ * b.z_, a.x_ * b.y_ - a.y_ * b.x_);
		}

		/// <summary>
		/// Returns the distance between two points.
		/// </summary>
		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).Magnitude;
		}

		/// <summary>
		/// Returns the vector scaled to unit length; the zero vector stays zero.
		/// </summary>
		public static Vector3 Normalize(Vector3 v)
		{
			v.Normalize();
			return v;
		}

		/// <summary>
		/// Scales this vector to unit length; the zero vector stays zero.
		/// </summary>
		public void Normalize()
		{
			float length = Magnitude;
			if (length > 0)
			{
				x_ /= length;
				y_ /= length;
				z_ /= length;
			}
		}

		/// <summary>
		/// Returns a unit vector perpendicular to the given one. It is crossed with the coordinate
		/// axis along which the vector has the smallest component, so the result is never zero
		/// for a non-zero vector.
		/// </summary>
		public static Vector3 Perpendicular(Vector3 v)
		{
			float ax = System.Math.Abs(v.x_), ay = System.Math.Abs(v.y_), az = System.Math.Abs(v.z_);
			Vector3 axis = (ax <= ay && ax <= az) ? UnitX : (ay <= az ? UnitY : UnitZ);
			return Normalize(Cross(v, axis));
		}

		/// <summary>
		/// Interpolates linearly: t = 0 gives a, t = 1 gives b.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * t;
		}

		/// <summary>
		/// Returns the componentwise minimum.
		/// </summary>
		public static Vector3 Min(Vector3 a, Vector3 b)
		{
			return new Vector3(System.Math.Min(a.x_, b.x_), System.Math.Min(a.y_, b.y_), System.Math.Min(a.z_, b.z_));
		}

		/// <summary>
		/// Returns the componentwise maximum.
		/// </summary>
		public static Vector3 Max(Vector3 a, Vector3 b)
		{
			return new Vector3(System.Math.Max(a.x_, b.x_), System.Math.Max(a.y_, b.y_), System.Math.Max(a.z_, b.z_));
		}

		/// <summary>
		/// Transforms a direction by a matrix: v · m.
		/// </summary>
		public static Vector3 Transform(Vector3 v, Matrix3 m)
		{
			return new Vector3(
				v.x_ * m.m00_ + v.y_ * m.m10_ + v.z_ * m.m20_,
				v.x_ * m.m01_ + v.y_ * m.m11_ + v.z_ * m.m21_,
				v.x_ * m.m02_ + v.y_ * m.m12_ + v.z_ * m.m22_);
		}

		/// <summary>
		/// Transforms a point: v · basis + origin.
		/// </summary>
		public static Vector3 Transform(Vector3 v, AffineTransform t)
		{
			return Transform(v, t.basis_) + t.origin_;
		}

		/// <summary>
		/// Transforms this direction in place by a matrix.
		/// </summary>
		public void Transform(Matrix3 m)
		{
			this = Transform(this, m);
		}

		/// <summary>
		/// Transforms this point in place.
		/// </summary>
		public void Transform(AffineTransform t)
		{
			this = Transform(this, t);
		}

		/// <summary>
		/// Tells whether each component differs from the other's by at most 1e-5 (see
		/// <see cref="Functions.ApproxEquals(float, float)"/>).
		/// </summary>
		public bool ApproxEquals(Vector3 other)
		{
			return Functions.ApproxEquals(x_, other.x_) && Functions.ApproxEquals(y_, other.y_) && Functions.ApproxEquals(z_, other.z_);
		}

		/// <summary>
		/// Componentwise sum.
		/// </summary>
		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x_ + b.x_, a.y_ + b.y_, a.z_ + b.z_);
		}

		/// <summary>
		/// Componentwise difference.
		/// </summary>
		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x_ - b.x_, a.y_ - b.y_, a.z_ - b.z_);
		}

		/// <summary>
		/// Negation.
		/// </summary>
		public static Vector3 operator -(Vector3 v)
		{
			return new Vector3(-v.x_, -v.y_, -v.z_);
		}

		/// <summary>
		/// Scaling by a number.
		/// </summary>
		public static Vector3 operator *(Vector3 v, float s)
		{
			return new Vector3(v.x_ * s, v.y_ * s, v.z_ * s);
		}

		/// <summary>
		/// Scaling by a number.
		/// </summary>
		public static Vector3 operator *(float s, Vector3 v)
		{
			return new Vector3(v.x_ * s, v.y_ * s, v.z_ * s);
		}

		/// <summary>
		/// Row vector times matrix: v · m.
		/// </summary>
		public static Vector3 operator *(Vector3 v, Matrix3 m)
		{
			return Transform(v, m);
		}

		/// <summary>
		/// Division by a number.
		/// </summary>
		public static Vector3 operator /(Vector3 v, float s)
		{
			return new Vector3(v.x_ / s, v.y_ / s, v.z_ / s);
		}

		/// <summary>
		/// Tells whether the two values are equal, comparing exactly.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b)
		{
			return a.x_ == b.x_ && a.y_ == b.y_ && a.z_ == b.z_;
		}

		/// <summary>
		/// Tells whether the two values differ.
		/// </summary>
		public static bool operator !=(Vector3 a, Vector3 b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Tells whether obj is a Vector3 equal to this one.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is Vector3 && this == (Vector3)obj;
		}

		/// <summary>
		/// Returns a hash code that agrees with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return x_.GetHashCode() ^ (y_.GetHashCode() << 7) ^ (z_.GetHashCode() << 14);
		}

		/// <summary>
		/// Returns the components separated by single spaces, as <see cref="Parse(string)"/> reads them.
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
			return x_.ToString(format, provider) + " " + y_.ToString(format, provider) + " " + z_.ToString(format, provider);
		}

		/// <summary>
		/// Reads three numbers separated by white space, in the current culture.
		/// </summary>
		public static Vector3 Parse(string str)
		{
			return Parse(str, null);
		}

		/// <summary>
		/// Reads three numbers separated by white space, in the given culture.
		/// </summary>
		public static Vector3 Parse(string str, IFormatProvider provider)
		{
			float[] v = Functions.ParseSingles(str, 3, provider);
			return new Vector3(v[0], v[1], v[2]);
		}
	}
}
