using System;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using System.ComponentModel;
using Engine.Math;

namespace Engine.Imaging
{
	/// <summary>
	/// 24-bit [r, g, b] color.
	/// </summary>
	[TypeConverter(typeof(Color3Converter))]
	[Editor("Gde.Editors.Color3Editor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
		"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, " +
		"Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	[Serializable]
	public struct Color3 : ISerializable, IFormattable
	{
		// Color components.
		internal float r_, g_, b_;

		#region Constructors

		/// <summary>
		/// Creates a color with one gray value.
		/// </summary>
		public Color3(float gray)
		{
			r_ = gray;
			g_ = gray;
			b_ = gray;
		}

		/// <summary>
		/// Creates a color with three component values.
		/// </summary>
		public Color3(float r, float g, float b)
		{
			r_ = r;
			g_ = g;
			b_ = b;
		}

		/// <summary>
		/// Constructs a color from a 3-element array.
		/// </summary>
		public Color3(float[] v)
		{
			// Needs at least three elements; extra elements are ignored.
			r_ = v[0];
			g_ = v[1];
			b_ = v[2];
		}

		// Serialization constructor.
		private Color3(SerializationInfo info, StreamingContext context)
		{
			r_ = info.GetSingle("R");
			g_ = info.GetSingle("G");
			b_ = info.GetSingle("B");
		}

		#endregion

		#region Methods

		// Serialization.
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("R", r_);
			info.AddValue("G", g_);
			info.AddValue("B", b_);
		}

		/// <summary>
		/// Returns the hash code for this object.
		/// </summary>
		public override int GetHashCode()
		{
			// XOR of the component hashes, so colours with the same components in a different
			// order, such as (1,0,0) and (0,1,0), share a hash.
			return r_.GetHashCode() ^ g_.GetHashCode() ^ b_.GetHashCode();
		}

		/// <summary>
		/// Indicates whether this instance and a specified object are equal.
		/// </summary>
		public override bool Equals(object other)
		{
			return (other is Color3 ? this == (Color3)other : false);
		}

		/// <summary>
		/// Returns a value indicating whether two Color3 objects are equal.
		/// </summary>
		public static bool operator ==(Color3 lhs, Color3 rhs)
		{
			return (lhs.r_ == rhs.r_ && lhs.g_ == rhs.g_ && lhs.b_ == rhs.b_);
		}

		/// <summary>
		/// Returns a value indicating whether two Color3 objects are not equal.
		/// </summary>
		public static bool operator !=(Color3 lhs, Color3 rhs)
		{
			return (lhs.r_ != rhs.r_ || lhs.g_ != rhs.g_ || lhs.b_ != rhs.b_);
		}
		/// <summary>
		/// Returns the sum of two Color3 objects.
		/// </summary>
		public static Color3 operator +(Color3 c, Color3 d)
		{
			return new Color3(c.r_ + d.r_, c.g_ + d.g_, c.b_ + d.b_);
		}

		/// <summary>
		/// Returns the difference of two Color3 objects.
		/// </summary>
		public static Color3 operator -(Color3 c, Color3 d)
		{
			return new Color3(c.r_ - d.r_, c.g_ - d.g_, c.b_ - d.b_);
		}

		/// <summary>
		/// Returns the product of two Color3 objects.
		/// </summary>
		public static Color3 operator *(Color3 c, Color3 d)
		{
			return new Color3(c.r_ * d.r_, c.g_ * d.g_, c.b_ * d.b_);
		}

		/// <summary>
		/// Returns the product of a Color3 object and a scalar value.
		/// </summary>
		public static Color3 operator *(Color3 c, float f)
		{
			return new Color3(c.r_ * f, c.g_ * f, c.b_ * f);
		}

		/// <summary>
		/// Returns the product of a Color3 object and a scalar value.
		/// </summary>
		public static Color3 operator *(float f, Color3 c)
		{
			return new Color3(f * c.r_, f * c.g_, f * c.b_);
		}

		/// <summary>
		/// Returns the quotient of two Color3 objects.
		/// </summary>
		public static Color3 operator /(Color3 c, Color3 d)
		{
			// Component-wise division by zero follows float rules and yields infinity or NaN
			// rather than throwing.
			return new Color3(c.r_ / d.r_, c.g_ / d.g_, c.b_ / d.b_);
		}

		/// <summary>
		/// Returns the quotient of a Color3 object and a scalar value.
		/// </summary>
		public static Color3 operator /(Color3 c, float f)
		{
			return new Color3(c.r_ / f, c.g_ / f, c.b_ / f);
		}

		/// <summary>
		/// Returns the quotient of a Color3 object and a scalar value.
		/// </summary>
		public static Color3 operator /(float f, Color3 c)
		{
			return new Color3(f / c.r_, f / c.g_, f / c.b_);
		}

		/// <summary>
		/// Returns a Color3 object with each component equal to the minimum
		/// value in either Color3 object.
		/// </summary>
		public static Color3 Min(Color3 c, Color3 d)
		{
			return new Color3(System.Math.Min(c.r_, d.r_),
				System.Math.Min(c.g_, d.g_),
				System.Math.Min(c.b_, d.b_));
		}

		/// <summary>
		/// Returns a Color3 object with each component equal to the maximum
		/// value in either Color3 object.
		/// </summary>
		public static Color3 Max(Color3 c, Color3 d)
		{
			return new Color3(System.Math.Max(c.r_, d.r_),
				System.Math.Max(c.g_, d.g_),
				System.Math.Max(c.b_, d.b_));
		}

		/// <summary>
		/// Returns a Color3 object that is between two Color3 objects.
		/// </summary>
		public static Color3 Lerp(Color3 c, Color3 d, float t)
		{
			// t is not clamped: t = 0 gives c, t = 1 gives d, and values outside [0, 1]
			// extrapolate.
			return new Color3(c.r_ + t * (d.r_ - c.r_), c.g_ + t * (d.g_ - c.g_),
				c.b_ + t * (d.b_ - c.b_));
		}

		/// <summary>
		/// Returns a 3-element array containing this color's component values.
		/// </summary>
		public float[] ToArray()
		{
			return new float[] { r_, g_, b_ };
		}

		/// <summary>
		/// Returns the culture-specific text representation of this object.
		/// </summary>
		public override string ToString()
		{
			// Uses the current culture, so a decimal comma may appear; Parse without a provider
			// reads it back in that same culture.
			return String.Format("{0} {1} {2}", r_, g_, b_);
		}

		/// <summary>
		/// Returns the culture-specific text representation of this object.
		/// </summary>
		public string ToString(IFormatProvider provider)
		{
			return String.Format(provider, "{0} {1} {2}", r_, g_, b_);
		}

		/// <summary>
		/// Returns the language-specific text representation of this object.
		/// </summary>
		public string ToString(string format)
		{
			return String.Format("{0} {1} {2}", r_.ToString(format), g_.ToString(format),
				b_.ToString(format));
		}

		/// <summary>
		/// Returns the language-specific text representation of this object.
		/// </summary>
		public string ToString(string format, IFormatProvider provider)
		{
			return String.Format(provider, "{0} {1} {2}", r_.ToString(format, provider),
				g_.ToString(format, provider), b_.ToString(format, provider));
		}

		/// <summary>
		/// Parses and returns a new Color3 from a string containing a series of
		/// spaced decimal numbers.
		/// </summary>
		public static Color3 Parse(string str)
		{
			if (str == null)
				throw new ArgumentNullException("str");

			// The groups are greedy, so the last two spaces split the string: "0.5 0.25 1" gives r
			// "0.5", g "0.25", b "1". More than three parts leave extra spaces in r, which
			// Single.Parse then rejects.
			Regex exp = new Regex(@"(?<r>.*) (?<g>.*) (?<b>.*)", RegexOptions.None);
			Match match = exp.Match(str);

			if (match.Success)
			{
				return new Color3(
					Single.Parse(match.Result("${r}")),
					Single.Parse(match.Result("${g}")),
					Single.Parse(match.Result("${b}")));
			}

			throw new FormatException();
		}

		/// <summary>
		/// Parses and returns a new Color3 from a string containing a series of
		/// spaced decimal numbers.
		/// </summary>
		public static Color3 Parse(string str, IFormatProvider provider)
		{
			if (str == null)
				throw new ArgumentNullException("str");

			Regex exp = new Regex(@"(?<r>.*) (?<g>.*) (?<b>.*)", RegexOptions.None);
			Match match = exp.Match(str);

			if (match.Success)
			{
				return new Color3(
					Single.Parse(match.Result("${r}"), provider),
					Single.Parse(match.Result("${g}"), provider),
					Single.Parse(match.Result("${b}"), provider));
			}

			throw new FormatException();
		}

		/// <summary>
		/// Converts an integer value to a Color3.
		/// </summary>
		/// <param name="val">Integer value which contains a ARGB color.</param>
		public static Color3 FromArgb(int val)
		{
			// The alpha byte is ignored; e.g. 0xFF8040C0 gives r 128/255, g 64/255, b 192/255.
			int r = (0xFF0000 & val) >> 16;
			int g = (0x00FF00 & val) >> 8;
			int b = (0x0000FF & val);

			// Dividing by 255 maps each byte to the 0.0 to 1.0 range.
			return new Color3((float)r / 255f,
				(float)g / 255f,
				(float)b / 255f);
		}

		/// <summary>
		/// Converts a set of 3 integers to a Color3.
		/// </summary>
		public static Color3 FromArgb(int r, int g, int b)
		{
			return new Color3((float)r / 255f, (float)g / 255f, (float)b / 255f);
		}

		/// <summary>
		/// Converts a set of 3 integers to a Color3.
		/// </summary>
		[Obsolete("Use Color3.FromArgb(int, int, int)")]
		public static Color3 FromRgb(int r, int g, int b)
		{
			return new Color3((float)r / 255f, (float)g / 255f, (float)b / 255f);
		}

		/// <summary>
		/// Converts a Vector3 to a Color representation in CIE XYZ color space.
		/// </summary>
		/// <param name="val">value to convert from.</param>
		/// <returns>new Color3 structure.</returns>
		public static Color3 FromXyz(Vector3 val)
		{
			// Input is CIE XYZ; the result is linear RGB and can fall outside 0 to 1 for colours
			// out of gamut.
			return new Color3(
				 3.240479f * val.x_ - 1.537150f * val.y_ - 0.498535f * val.z_,
				 -0.969256f * val.x_ + 1.875992f * val.y_ + 0.041556f * val.z_,
				 0.055648f * val.x_ - 0.204043f * val.y_ + 1.057311f * val.z_);
		}

		/// <summary>
		/// Converts a Color3 structure to it's decimal representation.
		/// </summary>
		public int ToArgb()
		{
			// The cast truncates, so 0.999 becomes 254 rather than 255; out-of-range values are
			// then clamped to 0..255.
			int _r = (int)(r_ * 255f);
			int _g = (int)(g_ * 255f);
			int _b = (int)(b_ * 255f);

			if (_r < 0x0) _r = 0x0;
			else if (_r > 0xff) _r = 0xff;

			if (_g < 0x0) _g = 0x0;
			else if (_g > 0xff) _g = 0xff;

			if (_b < 0x0) _b = 0x0;
			else if (_b > 0xff) _b = 0xff;

			// Alpha is always set to 0xFF, so the result is negative as an int.
			return unchecked((int)0xff000000) |	(_r << 16) | (_g << 8) | (_b);
		}

		/// <summary>
		/// Converts this Color3 to a Vector3 representation in CIE XYZ colour space.
		/// </summary>
		/// <returns>new Vector3 structure.</returns>
		public Vector3 ToXyz()
		{
			// The inverse of the matrix in FromXyz; the middle row gives Y, the luminance.
			return new Vector3(
				0.412453f * r_ + 0.357580f * g_ + 0.180423f * b_,
				0.212671f * r_ + 0.715160f * g_ + 0.072169f * b_,
				0.019334f * r_ + 0.119193f * g_ + 0.950227f * b_);
		}

		/// <summary>
		/// Converts this Color3 to it's integral (32 bit) representation.
		/// </summary>
		public static explicit operator int(Color3 val)
		{
			int _r = (int)(val.r_ * 255f);
			int _g = (int)(val.g_ * 255f);
			int _b = (int)(val.b_ * 255f);

			if (_r < 0x0) _r = 0x0;
			else if (_r > 0xff) _r = 0xff;

			if (_g < 0x0) _g = 0x0;
			else if (_g > 0xff) _g = 0xff;

			if (_b < 0x0) _b = 0x0;
			else if (_b > 0xff) _b = 0xff;

			return unchecked((int)0xff000000) | (_r << 16) | (_g << 8) | (_b);
		}

		/// <summary>
		/// Converts an integer to a Color3.
		/// </summary>
		public static explicit operator Color3(int val)
		{
			int r = (0xFF0000 & val) >> 16;
			int g = (0x00FF00 & val) >> 8;
			int b = (0x0000FF & val);

			return new Color3((float)r / 255f, (float)g / 255f, (float)b / 255f);
		}

		/// <summary>
		/// Converts a Color4 to a Color3.
		/// </summary>
		public static explicit operator Color3(Color4 val)
		{
			return new Color3(val.r_, val.g_, val.b_);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets a color with each component randomly selected from a 0.0f to 1.0f range.
		/// </summary>
		public static Color3 Random
		{
			get
			{
				return new Color3(Functions.Random(0.0f, 1.0f),
					Functions.Random(0.0f, 1.0f), Functions.Random(0.0f, 1.0f));
			}
		}

		/// <summary>
		/// Red color component.
		/// </summary>
		public float R
		{
			get { return r_; }
			set { r_ = value; }
		}

		/// <summary>
		/// Green color component.
		/// </summary>
		public float G
		{
			get { return g_; }
			set { g_ = value; }
		}

		/// <summary>
		/// Blue color component.
		/// </summary>
		public float B
		{
			get { return b_; }
			set { b_ = value; }
		}

		[Browsable(false)]
		public float Luminance
		{
			// Weights sum to 1, so white gives a luminance of 1.
			get { return r_ * 0.2126f + g_ * 0.7152f + b_ * 0.0722f; }
		}

		#endregion

		/// <summary>
		/// Clamps each component to [0, 1] in place; as a struct method it changes only this copy.
		/// </summary>
		public void Saturate()
		{
			if (r_ < 0.0f) r_ = 0.0f;
			else if (r_ > 1.0f) r_ = 1.0f;

			if (g_ < 0.0f) g_ = 0.0f;
			else if (g_ > 1.0f) g_ = 1.0f;

			if (b_ < 0.0f) b_ = 0.0f;
			else if (b_ > 1.0f) b_ = 1.0f;
		}

		#region Fields

		/// <summary>
		/// Color with values [0.0f, 0.0f, 0.0f].
		/// </summary>
		public static readonly Color3 Black = new Color3(0.0f, 0.0f, 0.0f);

		/// <summary>
		/// Color with values [1.0f, 1.0f, 1.0f].
		/// </summary>
		public static readonly Color3 White = new Color3(1.0f, 1.0f, 1.0f);

		#endregion
	}
}
