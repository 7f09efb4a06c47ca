/*
 * Converts Vector2 values to and from strings for property editing, parsing with Vector2.Parse and
 * formatting with ToString under the supplied culture, and offers a short list of preset vectors
 * as standard values; every other source or target type falls through to the expandable base
 * converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Engine.Math
{
	public class Vector2Converter : ExpandableObjectConverter
	{
		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			// The presets are the zero vector, both unit axes and (1,1); the base converter treats
			// the list as non-exclusive, so typed values are still accepted.
			return new TypeConverter.StandardValuesCollection( new object[]
			{
				Vector2.Zero, Vector2.UnitX, Vector2.UnitY, new Vector2( 1.0f, 1.0f )
			} );
		}

		public override bool CanConvertFrom( ITypeDescriptorContext context, Type type )
		{
			if ( type == typeof( string ) )
				return true;
			return base.CanConvertFrom( context, type );
		}

		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object obj )
		{
			// A non-string input leaves value null and goes to the base converter.
			string value = obj as string;
			if ( value != null )
			{
				return Vector2.Parse( value, culture );
			}
			return base.ConvertFrom( context, culture, obj );
		}

		public override bool CanConvertTo( ITypeDescriptorContext context, Type type )
		{
			if ( type == typeof( string ) )
				return true;
			return base.CanConvertTo( context, type );
		}

		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object obj, Type type )
		{
			if ( type == typeof( string ) )
				return ( ( Vector2 )obj ).ToString( culture );
			return base.ConvertTo( context, culture, obj, type );
		}
	}
}
