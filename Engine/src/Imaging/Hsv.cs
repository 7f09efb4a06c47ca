using System;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Engine.Imaging
{
	/// <summary>
	/// A structure representing hue, saturation, and value.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( HsvConverter ) )]
	public struct Hsv : ISerializable, IFormattable
	{
		/// <summary>
		/// Serialized as "H", "S", "V"; the names must match between GetObjectData and the
		/// deserialization constructor.
		/// </summary>
		internal float h_;
		internal float s_;
		internal float v_;

		/// <summary>
		/// Initializes a new instance of the Hsv class.
		/// </summary>
		/// <param name="h">Hue [0..1].</param>
		/// <param name="s">Saturation [0..1].</param>
		/// <param name="v">Value [0..1].</param>
		public Hsv( float h, float s, float v )
		{
			h_ = h;
			s_ = s;
			v_ = v;
		}

		private Hsv( SerializationInfo info, StreamingContext context )
		{
			h_ = info.GetSingle( "H" );
			s_ = info.GetSingle( "S" );
			v_ = info.GetSingle( "V" );
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( "H", h_ );
			info.AddValue( "S", s_ );
			info.AddValue( "V", v_ );
		}

		/// <summary>
		/// Returns a hash code for this Hsv.
		/// </summary>
		public override int GetHashCode()
		{
			// XOR of the component hashes; permuted components collide.
			return h_.GetHashCode() ^ s_.GetHashCode() ^ v_.GetHashCode();
		}

		/// <summary>
		/// Determines whether the specified Object is equal to the Hsv.
		/// </summary>
		public override bool Equals( object other )
		{
			if( other is Hsv )
			{
				Hsv c = ( Hsv )other;
				return ( h_ == c.h_ && s_ == c.s_ && v_ == c.v_ );
			}
			return false;
		}

		/// <summary>
		/// Determines whether two specified colors are equal.
		/// </summary>
		public static bool operator ==( Hsv lhs, Hsv rhs )
		{
			return ( lhs.h_ == rhs.h_ && lhs.s_ == rhs.s_ && lhs.v_ == rhs.v_ );
		}

		/// <summary>
		/// Determines whether two specified colors are not equal.
		/// </summary>
		public static bool operator !=( Hsv lhs, Hsv rhs )
		{
			return ( lhs.h_ != rhs.h_ || lhs.s_ != rhs.s_ || lhs.v_ != rhs.v_ );
		}

		/// <summary>
		/// Compute the linear interpolation of two colors.
		/// </summary>
		/// <param name="c">The start color.</param>
		/// <param name="d">The end color.</param>
		/// <param name="t">The t.</param>
		/// <returns>The Hsv that results from (c_h + t * (d.h_ - c.h_), c.s_ + t * (d.s_ - c.s_), c.v_ + t * (d.v_ - c.v_)).</returns>
		public static Hsv Lerp( Hsv c, Hsv d, float t )
		{
			// Hue is interpolated linearly, not around the circle: from 0.9 to 0.1 it passes
			// through 0.5 rather than through 0.
			return new Hsv( c.h_ + t * ( d.h_ - c.h_ ), c.s_ + t * ( d.s_ - c.s_ ), c.v_ + t * ( d.v_ - c.v_ ) );
		}

		/// <summary>
		/// Converts the numeric value of the current Hsv object to its equivalent string representation.
		/// </summary>
		public override string ToString()
		{
			return String.Format( "{0} {1} {2}", h_, s_, v_ );
		}

		/// <summary>
		/// Converts the numeric value of the current Hsv object to its equivalent string representation for a specific culture.
		/// </summary>
		/// <param name="provider">An IFormatProvider which supplies culture-specific formatting information.</param>
		public string ToString( IFormatProvider provider )
		{
			return String.Format( provider, "{0} {1} {2}", h_, s_, v_ );
		}

		/// <summary>
		/// Converts the numeric value of the current Hsv object to its equivalent string representation using  a specified format.
		/// </summary>
		public string ToString( string format )
		{
			return String.Format( "{0} {1} {2}", h_.ToString( format ), s_.ToString( format ), v_.ToString( format ) );
		}

		/// <summary>
		/// Converts the numeric value of the current Hsv object to its equivalent string representation using  a specified format and for a specific culture.
		/// </summary>
		/// <param name="provider">An IFormatProvider which supplies culture-specific formatting information.</param>
		public string ToString( string format, IFormatProvider provider )
		{
			return String.Format( provider, "{0} {1} {2}", h_.ToString( format, provider ), s_.ToString( format, provider ), v_.ToString( format, provider ) );
		}

		/// <summary>
		/// Converts a specified range of a specified string to its Hsv equivalent.
		/// </summary>
		/// <param name="str">A String instance containing a Hsv value to convert.</param>
		public static Hsv Parse( string str )
		{
			if( str == null ) throw new ArgumentNullException( "str" );

			// Greedy groups split on the last two spaces; extra fields land in h and fail to
			// parse, and fewer than two spaces throw FormatException.
			Regex reg = new Regex( @"(?<h>.*) (?<s>.*) (?<v>.*)", RegexOptions.None );
			Match m = reg.Match( str );
			if( m.Success )
				return new Hsv( float.Parse( m.Result( "${h}" ) ), float.Parse( m.Result( "${s}" ) ), float.Parse( m.Result( "${v}" ) ) );
			throw new FormatException();
		}

		/// <summary>
		/// Converts a specified range of a specified string to its Hsv equivalent using a specified culture-specific format information.
		/// </summary>
		/// <param name="str">A String instance containing a Hsv value to convert.</param>
		/// <param name="provider">An IFormatProvider which supplies culture-specific formatting information.</param>
		public static Hsv Parse( string str, IFormatProvider provider )
		{
			if( str == null ) throw new ArgumentNullException( "str" );

			Regex reg = new Regex( @"(?<h>.*) (?<s>.*) (?<v>.*)", RegexOptions.None );
			Match m = reg.Match( str );
			if( m.Success )
				return new Hsv( float.Parse( m.Result( "${h}" ), provider ), float.Parse( m.Result( "${s}" ), provider ), float.Parse( m.Result( "${v}" ), provider ) );
			throw new FormatException();
		}

		/// <summary>
		/// Creates a Hsv from a 32-bit ARGB, i.e, 8 bits per channel RGB + Alpha value.
		/// </summary>
		/// <param name="val">A 32-bit color value, where the 8 low bits are the blue channel value, the next 8 bits are	the	green channel, the next are the red channel and the high 8 bits the alpha component.</param>
		public static Hsv FromArgb( int val )
		{
			// Alpha in the packed value is dropped; Hsv has no alpha.
			return FromColor3( Color3.FromArgb( val ) );
		}

		/// <summary>
		/// Creates a Hsv from red, green, and blue channel values.
		/// </summary>
		/// <param name="r">Red channel value.</param>
		/// <param name="g">Green channel value.</param>
		/// <param name="b">Blue channel value.</param>
		public static Hsv FromArgb( int r, int g, int b )
		{
			return FromColor3( Color3.FromArgb( r, g, b ) );
		}

		/// <summary>
		/// Creates a Hsv from Color3.
		/// </summary>
		/// <param name="color">Color3 from which to initialize the value.</param>
		public static Hsv FromColor3( Color3 color )
		{
			// Largest and smallest of R, G, B; v is the largest.
			float max = ( color.R > color.G ) ? ( color.R > color.B ) ? color.R : color.B : ( color.G > color.B ) ? color.G : color.B;
			float min = ( color.R < color.G ) ? ( color.R < color.B ) ? color.R : color.B : ( color.G < color.B ) ? color.G : color.B;
			float d = max - min;

			float h = 0;
			float s = 0;
			float v = max;

			// Black has max 0; saturation stays 0 and avoids a division by zero.
			if( max != 0 )
				s = d / max;

			// A grey (d = 0) keeps hue 0, so the divisions by d below never see zero.
			if( s != 0 )
			{
				// The raw hue is -1..1 when red is largest, 1..3 for green and 3..5 for blue.
				// Dividing by 6 maps it to -1/6..5/6, and negatives are shifted up by one.
				// Example: magenta (1,0,1) picks red, gives (0 - 1)/1 = -1 → -1/6 → 5/6. Pure blue
				// (0,0,1) gives 4/6, about 0.667.
				if( color.R == max )
					h = ( color.G - color.B ) / d;
				else if( color.G == max )
					h = 2 + ( color.B - color.R ) / d;
				else
					h = 4 + ( color.R - color.G ) / d;

				h /= 6.0f;
				if( h < 0 )
					h++;
			}
			return new Hsv( h, s, v );
		}

		/// <summary>
		/// Creates a Hsv from rgb stored in Vector3.
		/// </summary>
		/// <param name="val">Vector3 containing rgb value.</param>
		public static Hsv FromXyz( Engine.Math.Vector3 val )
		{
			return FromColor3( Color3.FromXyz( val ) );
		}

		/// <summary>
		/// Converts a Hsv to an 32-bit ARGB value.
		/// </summary>
		public int ToArgb()
		{
			return ToColor3().ToArgb();
		}

		/// <summary>
		/// Conversion form Hsv to Color3
		/// </summary>
		public Color3 ToColor3()
		{
			// Only the fractional part of the hue is used, so hue wraps: 1.25 acts as 0.25 and
			// -0.25 as 0.75. For 0.25, tf = 1.5, giving sector 1 with f = 0.5.
			float tf = ( h_ - ( float )System.Math.Floor( h_ ) ) * 6.0f;
			float ti = ( float )System.Math.Floor( tf );
			float f = tf - ti;
			// p, q and t are the falling and rising channel values within a sector; saturation 0
			// makes all three equal v, giving a grey.
			float p = v_ * ( 1.0f - s_ );
			float q = v_ * ( 1.0f - s_ * f );
			float t = v_ * ( 1.0f - s_ * ( 1.0f - f ) );

			// Each sector is one sixth of the hue circle starting at red: 0 red to yellow, 1 to
			// green, 2 to cyan, 3 to blue, 4 to magenta, 5 back to red.
			switch( ( int )ti )
			{
			case 0:
				return new Color3( v_, t, p );
			case 1:
				return new Color3( q, v_, p );
			case 2:
				return new Color3( p, v_, t );
			case 3:
				return new Color3( p, q, v_ );
			case 4:
				return new Color3( t, p, v_ );
			case 5:
				return new Color3( v_, p, q );
			default:
				return new Color3( 0, 0, 0 );
			}
		}

		/// <summary>
		/// Converts Hsv to rgb stored in Engine.Math.Vector3.
		/// </summary>
		public Engine.Math.Vector3 ToXyz()
		{
			return ToColor3().ToXyz();
		}

		/// <summary>
		/// Converts an Hsv to a Color3.
		/// </summary>
		/// <param name="val">The color value to converts.</param>
		public static explicit operator Color3( Hsv val )
		{
			return val.ToColor3();
		}

		/// <summary>
		/// Converts a Color3 to an Hsv.
		/// </summary>
		/// <param name="val">The color value to converts.</param>
		public static explicit operator Hsv( Color3 val )
		{
			return Hsv.FromColor3( val );
		}

		/// <summary>
		/// Creates a new random Hsv instance.
		/// </summary>
		public static Hsv Random
		{
			// Each component is drawn independently in [0..1], so dark or grey results are as
			// likely as saturated ones.
			get { return new Hsv( Engine.Math.Functions.Random( 0f, 1f ), Engine.Math.Functions.Random( 0f, 1f ), Engine.Math.Functions.Random( 0f, 1f ) ); }
		}

		/// <summary>
		/// Gets or sets the hue component of the Hsv.
		/// </summary>
		public float H
		{
			get { return h_; }
			set { h_ = value; }
		}

		/// <summary>
		/// Gets or sets the saturation component of the Hsv.
		/// </summary>
		public float S
		{
			get { return s_; }
			set { s_ = value; }
		}

		/// <summary>
		/// Gets or sets the value component of the Hsv.
		/// </summary>
		public float V
		{
			get { return v_; }
			set { v_ = value; }
		}

		/// <summary>
		/// Wraps the hue into [0..1] and clamps saturation and value into [0..1].
		/// </summary>
		public void Saturate()
		{
			// Hue is wrapped, not clamped: 1.25 → 0.25, -0.25 → 0.75. Exactly 1 is left as 1,
			// which ToColor3 treats the same as 0.
			if( h_ < 0 || h_ > 1 )
				h_ -= ( float )System.Math.Floor( h_ );
			// Saturation and value are clamped; NaN is left unchanged because both comparisons
			// fail.
			if( s_ < 0 )
				s_ = 0;
			else if( s_ > 1 )
				s_ = 1;

			if( v_ < 0 ) v_ = 0;
			else if( v_ > 1 ) v_ = 1;
		}
	}

	/// <summary>
	/// A type converter to convert values of type Hsv to and from strings.
	/// </summary>
	public class HsvConverter : ExpandableObjectConverter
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
		/// <returns>The properties of this Hsv.</returns>
		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object val, Attribute[] attributes )
		{
			PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties( val, attributes );
			// Fixes the display order of the expanded components; names must match the properties
			// H, S, V.
			return propertyDescriptorCollection.Sort( new String[] { "H", "S", "V" } );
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
		/// Converts the given object to a Hsv.
		/// </summary>
		/// <param name="context">Provides a format context that can be used to extract additional information about the environment this type converter
		/// is being invoked from.</param>
		/// <param name="culture">The CultureInfo to use as the current culture.</param>
		/// <param name="obj">The object to convert to a Hsv.</param>
		public override object ConvertFrom( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object obj )
		{
			if( obj is string )
				return Hsv.Parse( ( string )obj, culture );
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
		/// <param name="obj">The Hsv to convert.</param>
		/// <param name="type">The type to convert the value parameter to.</param>
		public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object obj, Type type )
		{
			if( type == typeof( String ) )
			{
				Hsv c = ( Hsv )obj;

				// Grid rows show three decimals; other callers get full precision so the text
				// parses back to the same value.
				if( context != null && context.GetType().Name == "PropertyDescriptorGridEntry" )
					return String.Format( culture, "{0:0.###} {1:0.###} {2:0.###}", c.H, c.S, c.V );

				return c.ToString( culture );
			}
			return base.ConvertTo( context, culture, obj, type );
		}
	}
}
