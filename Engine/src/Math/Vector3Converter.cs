/*
 * Lets property grids and other type-converter users turn Vector3 values into and out of text, and
 * offer a short drop-down of stock vectors. String conversion goes through Vector3.Parse and
 * Vector3.ToString with the caller's culture. Every other source or target type falls back to
 * ExpandableObjectConverter, which also lets the vector's members be edited one by one.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using Engine;
using Engine.Math;

namespace Engine.Math
{
	/// <summary>
	/// Type converter for <see cref="Vector3"/>.
	/// </summary>
	public class Vector3Converter : ExpandableObjectConverter
	{
		#region TypeConverter Overrides

		/// <summary>
		/// Returning true makes designers show the GetStandardValues list.
		/// GetStandardValuesExclusive is not overridden, so typed-in values are still accepted
		/// alongside the list.
		/// </summary>
		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			// The list holds the zero vector, the three unit axes and the all-ones vector, in that
			// order.
			return new TypeConverter.StandardValuesCollection
				( new object[] { Vector3.Zero, Vector3.UnitX, Vector3.UnitY, Vector3.UnitZ, new Vector3( 1, 1, 1 ) } );
		}

		public override bool CanConvertFrom( ITypeDescriptorContext context, Type type )
		{
			return ( type == typeof( string ) ) ? true : base.CanConvertFrom( context, type );
		}

		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object obj )
		{
			string value = obj as String;
			// Non-string input goes to the base converter, which throws NotSupportedException for
			// types it cannot handle.
			return ( value != null ) ? Vector3.Parse( value, culture ) : base.ConvertFrom( context, culture, obj );
		}

		public override bool CanConvertTo( ITypeDescriptorContext context, Type type )
		{
			return ( type == typeof( string ) ) ? true : base.CanConvertTo( context, type );
		}

		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object obj, Type type )
		{
			// When the target is string, obj must be a Vector3, because it is unboxed directly
			// before formatting.
			return ( type == typeof( string ) ) ? ( (Vector3)obj ).ToString( culture ) : base.ConvertTo( context, culture, obj, type );
		}

		#endregion
	}
}
