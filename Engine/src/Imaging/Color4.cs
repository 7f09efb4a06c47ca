using System;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Engine.Imaging
{
	/// <summary>
	/// Represents color with four components: Red, Green, Blue and Alpha.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( Color4Converter ) )]
	[Editor( "Gde.Editors.Color4Editor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
	public struct Color4 : ISerializable, IFormattable
	{
		/// <summary>
		/// Fields are internal, so code elsewhere in the assembly can read and write them directly.
		/// Their serialized names are "R", "G", "B", "A", used by both GetObjectData and the
		/// deserialization constructor.
		/// </summary>
		internal float r_;
		internal float g_;
		internal float b_;
		internal float a_;

		/// <summary>
		/// The transparent black color.
		/// </summary>
		public static readonly Color4 TransparentBlack = new Color4( 0, 0, 0, 0 );

		/// <summary>
		/// The color black.
		/// </summary>
		public static readonly Color4 Black = new Color4( 0, 0, 0, 1 );

		/// <summary>
		/// The color white.
		/// </summary>
		public static readonly Color4 White = new Color4( 1, 1, 1, 1 );

		/// <summary>
		/// Initializes a new instance of the Color4 class.
		/// </summary>
		/// <param name="gray">A single color component encompassing all of RGB.</param>
		public Color4( float gray )
		{
			r_ = gray;
			g_ = gray;
			b_ = gray;
			a_ = 1;
		}

		/// <summary>
		/// Initializes a new instance of the Color4 class.
		/// </summary>
		/// <param name="gray">A single color component encompassing all of RGB.</param>
		/// <param name="a">Alpha value - 0 (transparent), 1 (opaque).</param>
		public Color4( float gray, float a )
		{
			r_ = gray;
			g_ = gray;
			b_ = gray;
			a_ = a;
		}

		/// <summary>
		/// Initializes a new instance of the Color4 class.
		/// </summary>
		/// <param name="r">Red value [0..1], alpha is set to 1.</param>
		/// <param name="g">Green value [0..1], alpha is set to 1.</param>
		/// <param name="b">Blue value [0..1], alpha is set to 1.</param>
		public Color4( float r, float g, float b )
		{
			r_ = r;
			g_ = g;
			b_ = b;
			a_ = 1;
		}

		/// <summary>
		/// Initializes a new instance of the Color4 class.
		/// </summary>
		/// <param name="r">Red value.</param>
		/// <param name="g">Green value.</param>
		/// <param name="b">Blue value.</param>
		/// <param name="a">Alpha value - 0 (transparent), 1 (opaque).</param>
		public Color4( float r, float g, float b, float a )
		{
			r_ = r;
			g_ = g;
			b_ = b;
			a_ = a;
		}

		/// <summary>
		/// Initializes a new instance of the Color4 class.
		/// </summary>
		/// <param name="color">A Color3 instance from which to initialize the RGB components.</param>
		/// <param name="a">Alpha value - 0 (transparent), 1 (opaque).</param>
		public Color4( Color3 color, float a )
		{
			r_ = color.R;
			g_ = color.G;
			b_ = color.B;
			a_ = a;
		}

		/// <summary>
		/// Initializes a new instance of the Color4 class.
		/// </summary>
		/// <param name="v">An array of values defining an RGBA color.</param>
		public Color4( float[] v )
		{
			// The array must hold at least four elements or IndexOutOfRangeException is thrown;
			// elements beyond index 3 are ignored. A null array throws NullReferenceException.
			r_ = v[ 0 ];
			g_ = v[ 1 ];
			b_ = v[ 2 ];

			a_ = v[ 3 ];
		}

		/// <summary>
		/// Deserialization constructor for ISerializable. The key names must stay identical to
		/// those written in GetObjectData or existing data will not load.
		/// </summary>
		private Color4( SerializationInfo info, StreamingContext context )
		{
			r_ = info.GetSingle( "R" );
			g_ = info.GetSingle( "G" );
			b_ = info.GetSingle( "B" );
			a_ = info.GetSingle( "A" );
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( "R", r_ );
			info.AddValue( "G", g_ );
			info.AddValue( "B", b_ );
			info.AddValue( "A", a_ );
		}

		/// <summary>
		/// Returns a hash code for this Color4.
		/// </summary>
		public override int GetHashCode()
		{
			// XOR of the component hashes, so colours with the same components in a different
			// order collide, e.g. (1,0,0,1) and (0,1,0,1).
			return r_.GetHashCode() ^ g_.GetHashCode() ^ b_.GetHashCode() ^ a_.GetHashCode();
		}

		/// <summary>
		/// Determines whether the specified Object is equal to the Color4.
		/// </summary>
		public override bool Equals( object other )
		{
			if( other is Color4 )
			{
				Color4 c = ( Color4 )other;
				// Exact float comparison. A colour with a NaN component is never equal to itself,
				// here or in operator ==.
				return ( r_ == c.r_ && g_ == c.g_ && b_ == c.b_ && a_ == c.a_ );
			}
			return false;
		}

		/// <summary>
		/// Determines whether two specified colors are equal.
		/// </summary>
		public static bool operator ==( Color4 lhs, Color4 rhs )
		{
			return ( lhs.r_ == rhs.r_ && lhs.g_ == rhs.g_ && lhs.b_ == rhs.b_ && lhs.a_ == rhs.a_ );
		}

		/// <summary>
		/// Determines whether two specified colors are not equal.
		/// </summary>
		public static bool operator !=( Color4 lhs, Color4 rhs )
		{
			return ( lhs.r_ != rhs.r_ || lhs.g_ != rhs.g_ || lhs.b_ != rhs.b_ || lhs.a_ != rhs.a_ );
		}

		/// <summary>
		/// Compute the sum of two colors.
		/// </summary>
		/// <param name="c">The first vector.</param>
		/// <param name="d">The second vector.</param>
		/// <returns>The Vector that results from (c.x + d.x, c.y + d.y, c.z + d.z, c.w + d.w).</returns>
		public static Color4 operator +( Color4 c, Color4 d )
		{
			// No clamping in any arithmetic operator: (0.8,0.8,0.8,1) + (0.5,0.5,0.5,1) gives
			// (1.3,1.3,1.3,2). Call Saturate when a displayable range is needed.
			return new Color4( c.r_ + d.r_, c.g_ + d.g_, c.b_ + d.b_, c.a_ + d.a_ );
		}

		/// <summary>
		/// Compute the difference of two colors.
		/// </summary>
		/// <param name="c">The first vector.</param>
		/// <param name="d">The second vector.</param>
		/// <returns>The Vector that results from (c.x - d.x, c.y - d.y, c.z - d.z, c.w - d.w).</returns>
		public static Color4 operator -( Color4 c, Color4 d )
		{
			return new Color4( c.r_ - d.r_, c.g_ - d.g_, c.b_ - d.b_, c.a_ - d.a_ );
		}

		/// <summary>
		/// Compute the modulate of two colors.
		/// </summary>
		/// <param name="c">The first vector.</param>
		/// <param name="d">The second vector.</param>
		/// <returns>The Vector that results from (c.x * d.x, c.y * d.y, c.z * d.z, c.w * d.w).</returns>
		public static Color4 operator *( Color4 c, Color4 d )
		{
			return new Color4( c.r_ * d.r_, c.g_ * d.g_, c.b_ * d.b_, c.a_ * d.a_ );
		}

		/// <summary>
		/// Scales a color by a float.
		/// </summary>
		/// <param name="c">The color.</param>
		/// <param name="f">The float f.</param>
		/// <returns>The Vector that results from (v1.x * f, v1.y * f, v1.z * f, v1.w * f).</returns>
		public static Color4 operator *( Color4 c, float f )
		{
			return new Color4( c.r_ * f, c.g_ * f, c.b_ * f, c.a_ * f );
		}

		/// <summary>
		/// Scales a color by a float.
		/// </summary>
		/// <param name="f">The float f.</param>
		/// <param name="c">The color.</param>
		/// <returns>The Vector that results from (v.x * f, v.y * f, v.z * f, v.w * f).</returns>
		public static Color4 operator *( float f, Color4 c )
		{
			return new Color4( f * c.r_, f * c.g_, f * c.b_, f * c.a_ );
		}

		/// <summary>
		/// Divides two colors component-wise.
		/// </summary>
		/// <param name="c">The first vector.</param>
		/// <param name="d">The second vector.</param>
		/// <returns>The Vector that results from (c.x / d.x, c.y / d.y, c.z / d.z, c.w / d.w).</returns>
		public static Color4 operator /( Color4 c, Color4 d )
		{
			// Float division never throws; a zero component in d gives infinity, or NaN when the
			// matching component of c is also zero.
			return new Color4( c.r_ / d.r_, c.g_ / d.g_, c.b_ / d.b_, c.a_ / d.a_ );
		}

		/// <summary>
		/// Divides a color by a float.
		/// </summary>
		/// <param name="c">The color.</param>
		/// <param name="f">The float f.</param>
		/// <returns>The Vector that results from (c.r_ / f, c.g_ / f, c.b_ / f, c.a_ / f).</returns>
		public static Color4 operator /( Color4 c, float f )
		{
			return new Color4( c.r_ / f, c.g_ / f, c.b_ / f, c.a_ / f );
		}

		/// <summary>
		/// Divides a float by each component of a color.
		/// </summary>
		/// <param name="f">The float f.</param>
		/// <param name="c">The color.</param>
		/// <returns>The Vector that results from (f / c.r_, f / c.g_, f / c.b_, f / c.a_).</returns>
		public static Color4 operator /( float f, Color4 c )
		{
			return new Color4( f / c.r_, f / c.g_, f / c.b_, f / c.a_ );
		}

		/// <summary>
		/// Component-wise minimum of two colors.
		/// </summary>
		/// <param name="c">The first color.</param>
		/// <param name="d">The second color.</param>
		public static Color4 Min( Color4 c, Color4 d )
		{
			return new Color4( System.Math.Min( c.r_, d.r_ ), System.Math.Min( c.g_, d.g_ ), System.Math.Min( c.b_, d.b_ ), System.Math.Min( c.a_, d.a_ ) );
		}

		/// <summary>
		/// Component-wise maximum of two colors.
		/// </summary>
		/// <param name="c">The first color.</param>
		/// <param name="d">The second color.</param>
		public static Color4 Max( Color4 c, Color4 d )
		{
			return new Color4( System.Math.Max( c.r_, d.r_ ), System.Math.Max( c.g_, d.g_ ), System.Math.Max( c.b_, d.b_ ), System.Math.Max( c.a_, d.a_ ) );
		}

		/// <summary>
		/// Compute the linear interpolation of two colors.
		/// </summary>
		/// <param name="c">The start color.</param>
		/// <param name="d">The end color.</param>
		/// <param name="t">The t.</param>
		/// <returns>The Color4 that results from (c_r + t * (d.r_ - c.r_), c.g_ + t * (d.g_ - c.g_), c.b_ + t * (d.b_ - c.b_), c.a_ + t * (d.a_ - c.a_)).</returns>
		public static Color4 Lerp( Color4 c, Color4 d, float t )
		{
			// t is not clamped, so values outside [0..1] extrapolate. Alpha is interpolated as
			// well: t = 0.5 between TransparentBlack and White gives (0.5,0.5,0.5,0.5).
			return new Color4( c.r_ + t * ( d.r_ - c.r_ ), c.g_ + t * ( d.g_ - c.g_ ), c.b_ + t * ( d.b_ - c.b_ ), c.a_ + t * ( d.a_ - c.a_ ) );
		}

		/// <summary>
		/// Converts the value of the Color4 structure to an array of floats.
		/// </summary>
		public float[] ToArray()
		{
			return new float[] { r_, g_, b_, a_ };
		}

		/// <summary>
		/// Converts the numeric value of the current Color4 object to its equivalent string representation.
		/// </summary>
		public override string ToString()
		{
			// Formats with the current culture; Parse(string) reads with the current culture too,
			// so a round trip only holds when both run under the same culture.
			return String.Format( "{0} {1} {2} {3}", r_, g_, b_, a_ );
		}

		/// <summary>
		/// Converts the numeric value of the current Color4 object to its equivalent string representation for a specific culture.
		/// </summary>
		/// <param name="provider">An IFormatProvider which supplies culture-specific formatting information.</param>
		public string ToString( IFormatProvider provider )
		{
			return String.Format( provider, "{0} {1} {2} {3}", r_, g_, b_, a_ );
		}

		/// <summary>
		/// Converts the numeric value of the current Color4 object to its equivalent string representation using  a specified format.
		/// </summary>
		public string ToString( string format )
		{
			return String.Format( "{0} {1} {2} {3}", r_.ToString( format ), g_.ToString( format ), b_.ToString( format ), a_.ToString( format ) );
		}

		/// <summary>
		/// Converts the numeric value of the current Color4 object to its equivalent string representation using  a specified format and for a specific culture.
		/// </summary>
		/// <param name="provider">An IFormatProvider which supplies culture-specific formatting information.</param>
		public string ToString( string format, IFormatProvider provider )
		{
			return String.Format( provider, "{0} {1} {2} {3}", r_.ToString( format, provider ), g_.ToString( format, provider ), b_.ToString( format, provider ), a_.ToString( format, provider ) );
		}

		/// <summary>
		/// Converts a specified range of a specified string to its Color4 equivalent.
		/// </summary>
		/// <param name="str">A String instance containing a Color4 value to convert.</param>
		public static Color4 Parse( string str )
		{
			if( str == null ) throw new ArgumentNullException( "str" );

			// The pattern splits on the last three spaces because each .* is greedy, so "0.5 0.25
			// 1 1" yields r="0.5", g="0.25", b="1", a="1". With more than four fields the extra
			// ones land in r and float.Parse throws FormatException. With fewer than three spaces
			// the match fails and FormatException is thrown below.
			Regex reg = new Regex( @"(?<r>.*) (?<g>.*) (?<b>.*) (?<a>.*)", RegexOptions.None );
			Match m = reg.Match( str );
			if( m.Success )
				return new Color4( float.Parse( m.Result( "${r}" ) ), float.Parse( m.Result( "${g}" ) ), float.Parse( m.Result( "${b}" ) ), float.Parse( m.Result( "${a}" ) ) );
			throw new FormatException();
		}

		/// <summary>
		/// Converts a specified range of a specified string to its Color4 equivalent using a specified culture-specific format information.
		/// </summary>
		/// <param name="str">A String instance containing a Color4 value to convert.</param>
		/// <param name="provider">An IFormatProvider which supplies culture-specific formatting information.</param>
		public static Color4 Parse( string str, IFormatProvider provider )
		{
			if( str == null ) throw new ArgumentNullException( "str" );

			// Same split as the culture-free overload. The provider only affects number parsing,
			// so a culture whose decimal separator is a space cannot be parsed here.
			Regex reg = new Regex( @"(?<r>.*) (?<g>.*) (?<b>.*) (?<a>.*)", RegexOptions.None );
			Match m = reg.Match( str );
			if( m.Success )
				return new Color4( float.Parse( m.Result( "${r}" ), provider ), float.Parse( m.Result( "${g}" ), provider ), float.Parse( m.Result( "${b}" ), provider ), float.Parse( m.Result( "${a}" ), provider ) );
			throw new FormatException();
		}

		/// <summary>
		/// Creates a Color4 from a 32-bit ARGB value, i.e, 8 bits per channel ARGB.
		/// </summary>
		/// <param name="val">A 32-bit color value, where the 8 low bits are the blue channel value, the next 8 bits are	the	green channel, the next are the red channel and the high 8 bits the alpha component.</param>
		public static Color4 FromArgb( int val )
		{
			// Example: 0x80FF8000 gives r = 255 → 1, g = 128 → about 0.502, b = 0, a = 128 → about
			// 0.502.
			int r = ( val & 0x00ff0000 ) >> 16;
			int g = ( val & 0x0000ff00 ) >> 8;
			int b = ( val & 0x000000ff );
			// Shift before masking: >> on a negative int keeps the sign bits, and the & 0xff
			// removes them, so alpha stays in 0..255.
			int a = ( val >> 24 ) & 0xff;

			return new Color4( r / 255.0f, g / 255.0f, b / 255.0f, a / 255.0f );
		}

		/// <summary>
		/// Creates a Color4 from red, green, and blue channel values - Alpha component equals one.
		/// </summary>
		/// <param name="r">Red channel value.</param>
		/// <param name="g">Green channel value.</param>
		/// <param name="b">Blue channel value.</param>
		public static Color4 FromArgb( int r, int g, int b )
		{
			// Inputs are not range checked; 510 becomes 2.0 and a negative value becomes a
			// negative component.
			return new Color4( r / 255.0f, g / 255.0f, b / 255.0f, 1 );
		}

		/// <summary>
		/// Creates a Color4 from RGB and alpha values.
		/// </summary>
		/// <param name="a">Alpha channel value.</param>
		/// <param name="r">Red channel value.</param>
		/// <param name="g">Green channel value.</param>
		/// <param name="b">Blue channel value.</param>
		public static Color4 FromArgb( int a, int r, int g, int b )
		{
			return new Color4( r / 255.0f, g / 255.0f, b / 255.0f, a / 255.0f );
		}

		/// <summary>
		/// Creates a Color4 from a 24-bit RGB value.
		/// </summary>
		/// <param name="val">A 24-bit red, blue, green color value.</param>
		[Obsolete( "Use Color4.FromArgb(int)" )]
		public static Color4 FromRgb( int val )
		{
			int r = ( val & 0x00ff0000 ) >> 16;
			int g = ( val & 0x0000ff00 ) >> 8;
			int b = ( val & 0x000000ff );

			return new Color4( r / 255.0f, g / 255.0f, b / 255.0f, 1 );
		}

		/// <summary>
		/// Creates a Color4 from red, green, and blue channel values.
		/// </summary>
		/// <param name="r">Red channel value.</param>
		/// <param name="g">Green channel value.</param>
		/// <param name="b">Blue channel value.</param>
		[Obsolete( "Use Color4.FromArgb(int, int, int)" )]
		public static Color4 FromRgb( int r, int g, int b )
		{
			return new Color4( r / 255.0f, g / 255.0f, b / 255.0f, 1 );
		}

		/// <summary>
		/// Converts a Color4 to an 32-bit ARGB value.
		/// </summary>
		public int ToArgb()
		{
			// The cast truncates instead of rounding: 0.999 * 255 = 254.7 → 254. Out-of-range
			// components are clamped only after the cast, so 1.5 → 382 → 255 and -0.2 → -51 → 0.
			int r = ( int )( r_ * 255.0f );
			int g = ( int )( g_ * 255.0f );
			int b = ( int )( b_ * 255.0f );
			int a = ( int )( a_ * 255.0f );

			if( r < 0 ) r = 0; if( r > 255 ) r = 255;
			if( g < 0 ) g = 0; if( g > 255 ) g = 255;
			if( b < 0 ) b = 0; if( b > 255 ) b = 255;
			if( a < 0 ) a = 0; if( a > 255 ) a = 255;

			// With alpha 128 or above the result is a negative int; FromArgb(int) reads it back
			// correctly.
			return ( a << 24 ) | ( r << 16 ) | ( g << 8 ) | ( b );
		}

		/// <summary>
		/// Converts a Color4 to an integer 32-bit ARGB value.
		/// </summary>
		/// <param name="val">The color value to converts.</param>
		public static explicit operator int( Color4 val )
		{
			// Same packing as ToArgb; the two must be changed together.
			int r = ( int )( val.r_ * 255.0f );
			int g = ( int )( val.g_ * 255.0f );
			int b = ( int )( val.b_ * 255.0f );
			int a = ( int )( val.a_ * 255.0f );

			if( r < 0 ) r = 0; if( r > 255 ) r = 255;
			if( g < 0 ) g = 0; if( g > 255 ) g = 255;
			if( b < 0 ) b = 0; if( b > 255 ) b = 255;
			if( a < 0 ) a = 0; if( a > 255 ) a = 255;

			return ( a << 24 ) | ( r << 16 ) | ( g << 8 ) | ( b );
		}

		/// <summary>
		/// Converts an integer 32-bit ARGB value to a Color4.
		/// </summary>
		/// <param name="val">The color value to converts.</param>
		public static explicit operator Color4( int val )
		{
			int r = ( val & 0x00ff0000 ) >> 16;
			int g = ( val & 0x0000ff00 ) >> 8;
			int b = ( val & 0x000000ff );
			int a = ( val >> 24 ) & 0xff;

			return new Color4( r / 255.0f, g / 255.0f, b / 255.0f, a / 255.0f );
		}

		/// <summary>
		/// Converts an Color3 to an Color4.
		/// </summary>
		/// <param name="val">The color value to converts.</param>
		public static implicit operator Color4( Color3 val )
		{
			// A Color3 always becomes fully opaque.
			return new Color4( val.r_, val.g_, val.b_, 1 );
		}

		/// <summary>
		/// Gets or sets the red component of the Color4.
		/// </summary>
		public float R
		{
			get { return r_; }
			set { r_ = value; }
		}

		/// <summary>
		/// Gets or sets the green component of the Color4.
		/// </summary>
		public float G
		{
			get { return g_; }
			set { g_ = value; }
		}

		/// <summary>
		/// Gets or sets the blue component of the Color4.
		/// </summary>
		public float B
		{
			get { return b_; }
			set { b_ = value; }
		}

		/// <summary>
		/// Gets or sets the alpha component of the Color4.
		/// </summary>
		public float A
		{
			get { return a_; }
			set { a_ = value; }
		}

		/// <summary>
		/// Gets the luminance of the color ( read only ).
		/// </summary>
		[Browsable( false )]
		public float Luminance
		{
			// Weights sum to 1, so White has luminance 1 and any grey (g,g,g) has luminance g.
			// Green weighs most. Alpha is ignored.
			get { return r_ * 0.2126f + g_ * 0.7152f + b_ * 0.0722f; }
		}

		/// <summary>
		/// Clamps the RGBA color components into the range [0..1].
		/// </summary>
		public void Saturate()
		{
			// Each component is clamped on its own. A NaN component fails both comparisons and is
			// left as it is.
			if( r_ < 0 ) r_ = 0;
			else if( r_ > 1 ) r_ = 1;

			if( g_ < 0 ) g_ = 0;
			else if( g_ > 1 ) g_ = 1;

			if( b_ < 0 ) b_ = 0;
			else if( b_ > 1 ) b_ = 1;

			if( a_ < 0 ) a_ = 0;
			else if( a_ > 1 ) a_ = 1;
		}
	}

	/// <summary>
	/// A type converter to convert values of type Color4 to and from 
	/// strings.
	/// </summary>
	public class Color4Converter : ExpandableObjectConverter
	{
		/// <summary>
		/// Returns whether this class supports properties.
		/// </summary>
		/// <param name="context">Provides a format context that can be used to extract additional information about the environment this type converter is being invoked from.</param>
		/// <returns>true if GetProperties should be called to find the properties of this data type.</returns>
		public override bool GetPropertiesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		/// <summary>
		/// Gets the properties associated with this type.
		/// </summary>
		/// <param name="context">Provides a format context that can be used to extract additional information about the environment this type converter is being invoked from.</param>
		/// <param name="val">The object to fetch the property values for.</param>
		/// <param name="attributes">An array of attributes.</param>
		/// <returns>The properties of this Color4.</returns>
		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object val, Attribute[] attributes )
		{
			PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties( val, attributes );
			// Fixes the order in which the expanded components appear; names must match the
			// property names R, G, B, A.
			return propertyDescriptorCollection.Sort( new String[] { "R", "G", "B", "A" } );
		}

		/// <summary>
		/// Returns whether this converter can convert an object of the given type to the 
		/// type of this converter, using the specified context.
		/// </summary>
		/// <param name="context">Provides a format context that can be used to extract additional information
		/// about the environment this type converter is being invoked from.</param>
		/// <param name="type">A Type that represents the type you want to convert from.</param>
		public override bool CanConvertFrom( ITypeDescriptorContext context, Type type )
		{
			if( type == typeof( String ) ) return true;
			return base.CanConvertFrom( context, type );
		}

		/// <summary>
		/// Converts the given object to a Color4.
		/// </summary>
		/// <param name="context">Provides a format context that can be used to extract additional information about the environment this type converter
		/// is being invoked from.</param>
		/// <param name="culture">The CultureInfo to use as the current culture.</param>
		/// <param name="obj">The object to convert to a Color4.</param>
		public override object ConvertFrom( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object obj )
		{
			if( obj is string )
				return Color4.Parse( (string)obj, culture );
			return base.ConvertFrom( context, culture, obj );
		}

		/// <summary>
		/// Returns whether this converter can convert the object to the specified type, 
		/// using the specified context.
		/// </summary>
		/// <param name="context">Provides a format context that can be used to extract additional information
		/// about the environment this type converter is being invoked from.</param>
		/// <param name="type">A Type that represents the type you want to convert to.</param>
		public override bool CanConvertTo( ITypeDescriptorContext context, Type type )
		{
			if( type == typeof( String ) ) return true;
			return base.CanConvertTo( context, type );
		}

		/// <summary>
		/// Converts the given value object to the specified type.
		/// </summary>
		/// <param name="context">Provides a format context that can be used to extract additional information about the environment this type converter
		/// is being invoked from.</param>
		/// <param name="culture">The CultureInfo to use as the current culture.</param>
		/// <param name="obj">The Color4 to convert.</param>
		/// <param name="type">The type to convert the value parameter to.</param>
		public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object obj, Type type )
		{
			if( type == typeof( String ) )
			{
				// Throws InvalidCastException when obj is not a Color4.
				Color4 c = ( Color4 )obj;

				// Inside a property grid row the values are cut to three decimals for display,
				// e.g. 0.123456 → "0.123". Everywhere else full precision is kept so the text
				// parses back to the same value.
				if( context != null && context.GetType().Name == "PropertyDescriptorGridEntry" )
					return String.Format( culture, "{0:0.###} {1:0.###} {2:0.###} {3:0.###}", c.R, c.G, c.B, c.A );

				return c.ToString( culture );
			}
			return base.ConvertTo( context, culture, obj, type );
		}
	}
}
