/*
 * Holds an RGB color as three floats and provides value equality, per-channel arithmetic, text
 * formatting and parsing, and packing to and from a 32-bit integer. Channels are not kept in 0–1;
 * arithmetic results can leave that range, and only Saturate, ToBgra and the int conversion clamp.
 * ToString and Parse use the same "r g b" layout, so a string written with a given format provider
 * parses back with that provider. The integer forms put red, green and blue in the low three
 * bytes; unpacking ignores the top byte and packing always sets it to 0xFF.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;

namespace Engine.Graphics
{
	/// <summary>
	/// Represents an RGB color.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( Color3Converter ) )]
	[Editor( "Gde.Controls.Color3Editor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
	public struct Color3 : ISerializable, IFormattable
	{
		/// <summary>
		/// Shared presets with every channel at 0 and at 1.
		/// </summary>
		public static readonly Color3 Black = new Color3( 0, 0, 0 );
		public static readonly Color3 White = new Color3( 1, 1, 1 );

		internal float r_;
		internal float g_;
		internal float b_;

		public Color3( float gray )
		{
			r_ = gray;
			g_ = gray;
			b_ = gray;
		}

		public Color3( float r, float g, float b )
		{
			r_ = r;
			g_ = g;
			b_ = b;
		}

		/// <summary>
		/// Reads only indices 0 to 2; an array shorter than three throws, and any extra elements
		/// are ignored.
		/// </summary>
		public Color3( float[] v )
		{
			r_ = v[ 0 ];
			g_ = v[ 1 ];
			b_ = v[ 2 ];
		}

		/// <summary>
		/// Deserialization constructor, called by the serializer; the "R", "G" and "B" keys must
		/// match those written in GetObjectData.
		/// </summary>
		Color3( SerializationInfo info, StreamingContext context )
		{
			r_ = info.GetSingle( "R" );
			g_ = info.GetSingle( "G" );
			b_ = info.GetSingle( "B" );
		}

		void ISerializable.GetObjectData( SerializationInfo info,
			StreamingContext context )
		{
			info.AddValue( "R", r_ );
			info.AddValue( "G", g_ );
			info.AddValue( "B", b_ );
		}

		public override int GetHashCode()
		{
			return r_.GetHashCode() ^ g_.GetHashCode() ^ b_.GetHashCode();
		}

		public override bool Equals( object other )
		{
			if( other is Color3 )
			{
				Color3 c = (Color3)other;
				// Compares floats exactly, so colors that differ only by rounding are unequal.
				return r_ == c.r_ && g_ == c.g_ && b_ == c.b_;
			}
			return false;
		}

		public static bool operator ==( Color3 lhs, Color3 rhs )
		{
			return lhs.r_ == rhs.r_ && lhs.g_ == rhs.g_ && lhs.b_ == rhs.b_;
		}

		public static bool operator !=( Color3 lhs, Color3 rhs )
		{
			return lhs.r_ != rhs.r_ || lhs.g_ != rhs.g_ || lhs.b_ != rhs.b_;
		}

		public static Color3 operator +( Color3 c, Color3 d )
		{
			return new Color3( c.r_ + d.r_, c.g_ + d.g_, c.b_ + d.b_ );
		}

		public static Color3 operator -( Color3 c, Color3 d )
		{
			return new Color3( c.r_ - d.r_, c.g_ - d.g_, c.b_ - d.b_ );
		}

		public static Color3 operator *( Color3 c, Color3 d )
		{
			return new Color3( c.r_ * d.r_, c.g_ * d.g_, c.b_ * d.b_ );
		}

		public static Color3 operator *( Color3 c, float f )
		{
			return new Color3( c.r_ * f, c.g_ * f, c.b_ * f );
		}

		public static Color3 operator *( float f, Color3 c )
		{
			return new Color3( f * c.r_, f * c.g_, f * c.b_ );
		}

		public static Color3 operator /( Color3 c, Color3 d )
		{
			return new Color3( c.r_ / d.r_, c.g_ / d.g_, c.b_ / d.b_ );
		}

		public static Color3 operator /( Color3 c, float f )
		{
			return new Color3( c.r_ / f, c.g_ / f, c.b_ / f );
		}

		public static Color3 operator /( float f, Color3 c )
		{
			return new Color3( f / c.r_, f / c.g_, f / c.b_ );
		}

		public static Color3 Min( Color3 c, Color3 d )
		{
			return new Color3( System.Math.Min( c.r_, d.r_ ), System.Math.Min( c.g_, d.g_ ),
				System.Math.Min( c.b_, d.b_ ) );
		}

		public static Color3 Max( Color3 c, Color3 d )
		{
			return new Color3( System.Math.Max( c.r_, d.r_ ), System.Math.Max( c.g_, d.g_ ),
				System.Math.Max( c.b_, d.b_ ) );
		}

		/// <summary>
		/// Each channel moves from c toward d by fraction t: t = 0 gives c, t = 1 gives d, and t =
		/// 0.25 with channels 0 and 1 gives 0.25. t is not clamped, so values outside 0–1
		/// extrapolate.
		/// </summary>
		public static Color3 Lerp( Color3 c, Color3 d, float t )
		{
			return new Color3( c.r_ + t * ( d.r_ - c.r_ ), c.g_ + t * ( d.g_ - c.g_ ),
				c.b_ + t * ( d.b_ - c.b_ ) );
		}

		public float[] ToArray()
		{
			return new float[] { r_, g_, b_ };
		}

		/// <summary>
		/// Uses the current culture, so the decimal separator follows the machine; the
		/// parameterless Parse reads it back the same way.
		/// </summary>
		public override string ToString()
		{
			return string.Format( "{0} {1} {2}", r_, g_, b_ );
		}

		public string ToString( IFormatProvider provider )
		{
			return string.Format( provider, "{0} {1} {2}", r_, g_, b_ );
		}

		public string ToString( string format )
		{
			return string.Format( "{0} {1} {2}", r_.ToString( format ), g_.ToString(
				format ), b_.ToString( format ) );
		}

		public string ToString( string format, IFormatProvider provider )
		{
			return string.Format( provider, "{0} {1} {2}", r_.ToString( format, provider ),
				g_.ToString( format, provider ), b_.ToString( format, provider ) );
		}

		public static Color3 Parse( string str )
		{
			if( str == null )
				throw new ArgumentNullException( "str" );

			// Greedy groups split on the last two spaces; input needs at least two spaces or Match
			// fails and FormatException is thrown. "0.5 1 0" yields r "0.5", g "1", b "0"; each
			// piece then goes through float.Parse, which throws on non-numeric text.
			Regex re = new Regex( @"(?<r>.*) (?<g>.*) (?<b>.*)", RegexOptions.None );
			Match m = re.Match( str );
			if( m.Success )
				return new Color3( float.Parse( m.Result( "${r}" ) ), float.Parse( m.Result( "${g}" ) ), float.Parse( m.Result( "${b}" ) ) );

			throw new FormatException();
		}

		public static Color3 Parse( string str, IFormatProvider provider )
		{
			if( str == null )
				throw new ArgumentNullException( "str" );

			Regex re = new Regex( @"(?<r>.*) (?<g>.*) (?<b>.*)", RegexOptions.None );
			Match m = re.Match( str );
			if( m.Success )
				return new Color3( float.Parse( m.Result( "${r}" ), provider ), float.Parse( m.Result( "${g}" ), provider ), float.Parse( m.Result( "${b}" ), provider ) );

			throw new FormatException();
		}

		/// <summary>
		/// Masking before shifting keeps a set top bit from sign-extending into red. 0x00FF8000
		/// gives red 255/255 = 1, green 128/255 ≈ 0.502 and blue 0.
		/// </summary>
		public static Color3 FromBgra( int val )
		{
			int r = ( val & 0x00FF0000 ) >> 16;
			int g = ( val & 0x0000FF00 ) >> 8;
			int b = ( val & 0x000000FF );

			return new Color3( ( float )r / 255.0f, ( float )g / 255.0f, ( float )b / 255.0f );
		}

		public static Color3 FromRgb( int r, int g, int b )
		{
			return new Color3( ( float )r / 255.0f, ( float )g / 255.0f, ( float )b / 255.0f );
		}

		public int ToBgra()
		{
			// Scales and truncates, so 0.5 becomes 127 rather than 128; values outside 0–1 clamp
			// to 0 or 255 so each byte cannot spill into its neighbour.
			int red = ( int )( 255.0f * r_ );
			if( red < 0 )
				red = 0;
			if( red > 255 )
				red = 255;

			int green = ( int )( 255.0f * g_ );
			if( green < 0 )
				green = 0;
			if( green > 255 )
				green = 255;

			int blue = ( int )( 255.0f * b_ );
			if( blue < 0 )
				blue = 0;
			if( blue > 255 )
				blue = 255;

			// Sets the top byte to 0xFF; unchecked lets the constant with the sign bit set fit
			// into int.
			int color = unchecked( ( int )0xFF000000 ) | ( red << 16 ) | ( green << 8 ) | blue;

			return color;
		}

		/// <summary>
		/// Same packing as ToBgra, so (int)c == c.ToBgra() for any color.
		/// </summary>
		public static explicit operator int( Color3 val )
		{
			int red = ( int )( 255.0f * val.r_ );
			if( red < 0 )
				red = 0;
			if( red > 255 )
				red = 255;

			int green = ( int )( 255.0f * val.g_ );
			if( green < 0 )
				green = 0;
			if( green > 255 )
				green = 255;

			int blue = ( int )( 255.0f * val.b_ );
			if( blue < 0 )
				blue = 0;
			if( blue > 255 )
				blue = 255;

			int color = unchecked( ( int )0xFF000000 ) | ( red << 16 ) | ( green << 8 ) | blue;

			return color;
		}

		/// <summary>
		/// Same unpacking as FromBgra; the top byte of val is discarded.
		/// </summary>
		public static explicit operator Color3( int val )
		{
			int r = ( val & 0x00FF0000 ) >> 16;
			int g = ( val & 0x0000FF00 ) >> 8;
			int b = ( val & 0x000000FF );

			return new Color3( ( float )r / 255.0f, ( float )g / 255.0f, ( float )b / 255.0f );
		}

		public static explicit operator Color3( Color4 val )
		{
			// Copies only the r_, g_ and b_ fields of the Color4.
			return new Color3( val.r_, val.g_, val.b_ );
		}

		public static Color3 Random
		{
			get
			{
				// Each channel gets its own call with bounds 0 and 1, so the three are drawn
				// separately.
				return new Color3( Engine.Math.Functions.Random( 0f, 1f ),
					 Engine.Math.Functions.Random( 0f, 1f ),
					 Engine.Math.Functions.Random( 0f, 1f ) );
			}
		}

		public float R
		{
			get { return r_; }
			set { r_ = value; }
		}

		public float G
		{
			get { return g_; }
			set { g_ = value; }
		}

		public float B
		{
			get { return b_; }
			set { b_ = value; }
		}

		/// <summary>
		/// Clamps each channel into 0–1 in place on this instance, unlike the arithmetic operators,
		/// which return new values.
		/// </summary>
		public void Saturate()
		{
			if( r_ < 0.0f )
				r_ = 0.0f;
			else if( r_ > 1.0f )
				r_ = 1.0f;

			if( g_ < 0.0f )
				g_ = 0.0f;
			else if( g_ > 1.0f )
				g_ = 1.0f;

			if( b_ < 0.0f )
				b_ = 0.0f;
			else if( b_ > 1.0f )
				b_ = 1.0f;
		}

		[Browsable( false )]
		public float Luminance
		{
			// Weighted sum whose weights add to 1, so white gives 1 and black 0; green weighs
			// most, so (0,1,0) gives 0.7154 while (0,0,1) gives only 0.0721.
			get { return r_ * 0.2125f + g_ * 0.7154f + b_ * 0.0721f; }
		}
	}
}
