/*
 * Builds a property-grid dropdown of game object names and group names for a string property, and
 * passes strings through conversion unchanged. GetStandardValues finds the GameWorld through the
 * edited Component or GameObject. If the property carries an ItemTypesAttribute, it lists only
 * objects returned by FindAllByComponentType for those types. The list starts with an empty entry,
 * then object names, then group names. String conversions return the same string, and other cases
 * go to the base converter.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Collections.Generic;
using System.ComponentModel;

namespace Engine.ObjectSystem
{
	public class GameObjectNameOrGroupConverter : StringCollectionConverter
	{
		public override bool GetStandardValuesSupported(
			ITypeDescriptorContext context )
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(
			ITypeDescriptorContext context )
		{
			// If the instance is neither type, or its world is null, the list holds only the empty
			// entry.
			if( context.Instance is Component || context.Instance is GameObject )
			{
				Type[] types = null;
				ItemTypesAttribute attribute =
					context.PropertyDescriptor.Attributes[ typeof( ItemTypesAttribute ) ]
					as ItemTypesAttribute;
				if( attribute != null )
					types = attribute.ItemTypes;

				GameWorld gameWorld = context.Instance is Component ?
					( ( Component )context.Instance ).GameWorld :
					( ( GameObject )context.Instance ).GameWorld;

				if( gameWorld != null )
				{
					ICollection<string> goNames = gameWorld.GameObjects.Names;

					if( types != null )
					{
						// Keys remove duplicates, so an object found for two types is listed once.
						Dictionary<string, bool> dic = new Dictionary<string, bool>();
						foreach( Type type in types )
						{
							var coll = gameWorld.GameObjects.FindAllByComponentType( type );
							foreach( GameObject gameObject in coll )
								dic[ gameObject.Name ] = true;
						}
						goNames = dic.Keys;
					}

					ICollection<string> groupNames = gameWorld.GameObjectGroups.Names;

					// With 3 object names and 2 group names the array has 6 slots, and groups fill
					// indexes 4 and 5.
					string[] items = new string[ 1 + goNames.Count + groupNames.Count ];
					items[ 0 ] = string.Empty;
					goNames.CopyTo( items, 1 );
					groupNames.CopyTo( items, 1 + goNames.Count );

					return new StandardValuesCollection( items );
				}
			}

			return new StandardValuesCollection( new string[] { string.Empty } );
		}

		public override bool CanConvertFrom( ITypeDescriptorContext context, Type type )
		{
			if( type == typeof( string ) )
				return true;
			else
				return base.CanConvertFrom( context, type );
		}

		public override object ConvertFrom( ITypeDescriptorContext context,
			CultureInfo culture, object obj )
		{
			if( obj is string )
			{
				// A null context leaves objectType null, so the value goes to the base converter.
				Type objectType = context == null ? null : context.PropertyDescriptor.PropertyType;

				if( objectType == typeof( string ) )
					return ( string )obj;
			}

			return base.ConvertFrom( context, culture, obj );
		}

		public override bool CanConvertTo( ITypeDescriptorContext context, Type type )
		{
			if( type == typeof( string ) )
				return true;
			else
				return base.CanConvertTo( context, type );
		}

		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture,
			object obj, Type type )
		{
			// Only string-to-string passes through here.
			if( type == typeof( string ) && obj is string )
				return ( string )obj;

			return base.ConvertTo( context, culture, obj, type );
		}
	}
}
