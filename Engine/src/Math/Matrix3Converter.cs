using System;
using System.ComponentModel;
using System.Globalization;

namespace Engine.Math
{
	/// <summary>
	/// Type converter for converting Matrix3 objects to and from strings.
	/// </summary>
	public class Matrix3Converter: ExpandableObjectConverter
	{
		/// <summary>
		/// <see cref="TypeConverter.GetStandardValuesSupported"/>
		/// </summary>
		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			// Lets property editors offer the zero and identity matrices as a fixed list.
			return true;
		}

		/// <summary>
		/// <see cref="TypeConverter.GetStandardValues"/>
		/// </summary>
		public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			return new StandardValuesCollection( new object[] { Matrix3.Zero, Matrix3.Identity } );
		}

		/// <summary>
		/// <see cref="TypeConverter.CanConvertFrom"/>
		/// </summary>
		public override bool CanConvertFrom( ITypeDescriptorContext context, Type type )
		{
			return type == typeof( string ) || base.CanConvertFrom( context, type );
		}

		/// <summary>
		/// <see cref="TypeConverter.ConvertFrom"/>
		/// </summary>
		public override object ConvertFrom( ITypeDescriptorContext context,
			CultureInfo culture, object obj )
		{
			if( obj is string stringValue )
				return Matrix3.Parse( stringValue, culture );
			return base.ConvertFrom( context, culture, obj );
		}

		/// <summary>
		/// <see cref="TypeConverter.CanConvertTo"/>
		/// </summary>
		public override bool CanConvertTo( ITypeDescriptorContext context, Type type )
		{
			return type == typeof( string ) || base.CanConvertTo( context, type );
		}

		/// <summary>
		/// <see cref="TypeConverter.ConvertTo"/>
		/// </summary>
		public override object ConvertTo( ITypeDescriptorContext context,
			CultureInfo culture, object obj, Type type )
		{
			if( type == typeof( string ) )
				return ( (Matrix3)obj ).ToString( culture );
			return base.ConvertTo( context, culture, obj, type );
		}
	}
}
