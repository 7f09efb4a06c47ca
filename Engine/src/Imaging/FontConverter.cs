using System;
using System.ComponentModel;

namespace Engine.Imaging
{
	/// <summary>
	/// A type converter to convert values of type Font to and from strings.
	/// </summary>
	public class FontConverter : ExpandableObjectConverter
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
		/// <returns>The properties of this Font.</returns>
		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object val, Attribute[] attributes )
		{
			PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties( val, attributes );
			return propertyDescriptorCollection.Sort( new String[] { "Name", "Size", "AspectRatio" } );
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
		/// Converts the given object to a Font.
		/// </summary>
		/// <param name="context">Provides a format context that can be used to extract additional information about the environment this type converter
		/// is being invoked from.</param>
		/// <param name="culture">The CultureInfo to use as the current culture.</param>
		/// <param name="obj">The object to convert to a Font.</param>
		public override object ConvertFrom( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object obj )
		{
			if( obj is string )
			{
				string name;
				float size, aspectRatio;

				Parse( ( string )obj, culture, out name, out size, out aspectRatio );
				// Parse supplies size 10 and aspect ratio 1 when those fields are missing.
				return new Font( name, size ){ AspectRatio = aspectRatio };
			}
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
		/// <param name="obj">The Font to convert.</param>
		/// <param name="type">The type to convert the value parameter to.</param>
		public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object obj, Type type )
		{
			if( type == typeof( String ) )
			{
				Font font = ( Font )obj;
				// A null Font gives null rather than a string.
				if( font == null ) return null;
				if( culture == null ) culture = System.Globalization.CultureInfo.CurrentCulture;

				// The list separator of the culture is used when it is a single character,
				// otherwise ','. For example, "," under en-US and ";" under de-DE. Parse derives
				// the separator the same way, so both sides must stay in step.
				char separator = ( culture.TextInfo.ListSeparator.Length == 1 ) ? culture.TextInfo.ListSeparator[ 0 ] : ',';
				// A space follows the separator, e.g. "Arial, 12"; float.Parse accepts the leading
				// space when reading it back.
				string val = String.Format( culture, "{0}{1} {2}", font.Name, separator, font.Size );

				// The aspect ratio is written only when it differs from 1. Parse defaults a
				// missing third field to 1, so the round trip keeps the value.
				if( font.AspectRatio != 1 )
					val += String.Format( culture, "{0} {1}", separator, font.AspectRatio );

				return val;
			}
			return base.ConvertTo( context, culture, obj, type );
		}

		/// <summary>
		/// Splits a string into the name, size and aspect ratio of a Font using a specified culture-specific format information.
		/// </summary>
		/// <param name="str">A String instance containing a Font value to convert.</param>
		/// <param name="culture">A CultureInfo which supplies culture-specific formatting information.</param>
		/// <param name="name">Receives the font name.</param>
		/// <param name="size">Receives the font size (10 when missing).</param>
		/// <param name="aspect">Receives the aspect ratio (1 when missing).</param>
		protected void Parse( string str, System.Globalization.CultureInfo culture, out string name, out float size, out float aspect )
		{
			if( culture == null ) culture = System.Globalization.CultureInfo.CurrentCulture;
			char separator = ( culture.TextInfo.ListSeparator.Length == 1 ) ? culture.TextInfo.ListSeparator[ 0 ] : ',';
			// A font name containing the separator character is split apart and the pieces are
			// misread as size. Fields after the third are ignored.
			string[] splitted = str.Split( new char[] { separator } );

			name = splitted[ 0 ];
			// float.Parse throws FormatException when the size or aspect field is not a number in
			// the given culture.
			size = ( splitted.Length > 1 ) ? float.Parse( splitted[ 1 ], culture ) : 10.0f;
			aspect = ( splitted.Length > 2 ) ? float.Parse( splitted[ 2 ], culture ) : 1.0f;
		}
	}
}
