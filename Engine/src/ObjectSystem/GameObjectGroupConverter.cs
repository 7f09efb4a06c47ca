/*
 * Lets a string property of a Component or GameObject be edited as a drop-down of the group names
 * known to its GameWorld. GetStandardValues finds the world through the object being edited and
 * lists an empty entry followed by every group name. When there is no such object or it has no
 * world, only the empty entry is offered. String values pass through unchanged, and other
 * conversions are left to the base converter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Engine.ObjectSystem
{
	public class GameObjectGroupConverter : StringCollectionConverter
	{
		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(
			ITypeDescriptorContext context )
		{
			if( context.Instance is Component || context.Instance is GameObject )
			{
				GameWorld world;
				if( context.Instance is Component )
					world = ( (Component)context.Instance ).GameWorld;
				else
					world = ( (GameObject)context.Instance ).GameWorld;

				if( world != null )
				{
					ICollection<string> groups = world.GameObjectGroups.Names;
					// One extra slot so the empty entry comes first and the names start at index
					// 1.
					string[] values = new string[ groups.Count + 1 ];
					values[ 0 ] = "";
					groups.CopyTo( values, 1 );
					return new StandardValuesCollection( values );
				}
			}
			return new StandardValuesCollection( new string[] { "" } );
		}

		public override bool CanConvertFrom( ITypeDescriptorContext context, Type type )
		{
			if( type == typeof( string ) )
				return true;
			return base.CanConvertFrom( context, type );
		}

		public override object ConvertFrom( ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture, object obj )
		{
			if( obj is string )
			{
				// Returns the text unchanged only when the edited property is itself a string;
				// with no context or another property type, the base converter handles it.
				Type type = context != null ? context.PropertyDescriptor.PropertyType : null;
				if( type == typeof( string ) )
					return (string)obj;
			}
			return base.ConvertFrom( context, culture, obj );
		}

		public override bool CanConvertTo( ITypeDescriptorContext context, Type type )
		{
			if( type == typeof( string ) )
				return true;
			return base.CanConvertTo( context, type );
		}

		public override object ConvertTo( ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture, object obj, Type type )
		{
			if( type == typeof( string ) && obj is string )
				return (string)obj;
			return base.ConvertTo( context, culture, obj, type );
		}
	}
}
