/*
 * Lets TypeDescriptor users such as property grids convert Rational values to and from strings.
 * Both directions use Rational.Parse and ToString with the caller's culture. Zero and one are
 * offered as suggested values, and any other source or target type falls back to TypeConverter's
 * default handling.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Engine.Math
{
	public class RationalConverter : TypeConverter
	{
		/// <summary>
		/// GetStandardValuesExclusive is not overridden, so the base returns false, and values
		/// other than the standard ones can still be entered.
		/// </summary>
		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(
			ITypeDescriptorContext context )
		{
			return new StandardValuesCollection(
				new object[] { Rational.Zero, Rational.One } );
		}

		public override bool CanConvertFrom(
			ITypeDescriptorContext context, Type type )
		{
			if( type == typeof( string ) )
				return true;

			return base.CanConvertFrom( context, type );
		}

		public override object ConvertFrom( ITypeDescriptorContext context,
			CultureInfo culture, object obj )
		{
			string s = obj as string;
			if( s != null )
				return Rational.Parse( s, culture );

			return base.ConvertFrom( context, culture, obj );
		}

		public override bool CanConvertTo(
			ITypeDescriptorContext context, Type type )
		{
			if( type == typeof( string ) )
				return true;

			return base.CanConvertTo( context, type );
		}

		public override object ConvertTo( ITypeDescriptorContext context,
			CultureInfo culture, object obj, Type type )
		{
			// The cast assumes obj is a Rational, so a null or another type throws here instead of
			// reaching the base conversion.
			if( type == typeof( string ) )
				return ( (Rational)obj ).ToString( culture );

			return base.ConvertTo( context, culture, obj, type );
		}
	}
}
