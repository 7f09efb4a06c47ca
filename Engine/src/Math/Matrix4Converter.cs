using System;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Engine.Math;

namespace Engine.Math
{
	/// <summary>
	/// Matrix 4 converter.
	/// </summary>
	public class Matrix4Converter : ExpandableObjectConverter
	{
		/// <summary>
		/// Gets standard values supported.
		/// </summary>
		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			// Lets property editors offer a drop-down list of preset matrices.
			return true;
		}

		/// <summary>
		/// Gets standard values.
		/// </summary>
		public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			// Zero and identity are the presets offered in that list.
			return new StandardValuesCollection( new object[] { Matrix4.Zero, Matrix4.Identity } );
		}

		/// <summary>
		/// Whether it is possible to perform conversion from specified type.
		/// </summary>
		public override bool CanConvertFrom( ITypeDescriptorContext context, Type type )
		{
			if( type == typeof( string ) )
				return true;

			return base.CanConvertFrom( context, type );
		}

		/// <summary>
		/// Converts specified object from another type.
		/// </summary>
		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object obj )
		{
			string stringValue = obj as string;
			if( stringValue != null )
				return Matrix4.Parse( stringValue, culture );

			return base.ConvertFrom( context, culture, obj );
		}

		/// <summary>
		/// Whether it is possible to perform conversion to specified type.
		/// </summary>
		public override bool CanConvertTo( ITypeDescriptorContext context, Type type )
		{
			if( type == typeof( string ) )
				return true;

			return base.CanConvertTo( context, type );
		}

		/// <summary>
		/// Converts specified object to another type. And returns converted object
		/// </summary>
		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object obj, Type type )
		{
			if( type == typeof( string ) )
				return ( ( Matrix4 )obj ).ToString( culture );

			return base.ConvertTo( context, culture, obj, type );
		}
	}
}
