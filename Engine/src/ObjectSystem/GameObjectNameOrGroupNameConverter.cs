/*
 * Supplies the drop-down choices for a string property edited on a Component or GameObject. The
 * choices are the distinct names and group names of game objects in the same GameWorld, plus one
 * empty entry, sorted case-insensitively. An ItemTypesAttribute on the property limits the search
 * to objects found by its component types.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace Engine.ObjectSystem
{
	public class GameObjectNameOrGroupNameConverter : StringCollectionConverter
	{
		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			if( context.Instance is Component || context.Instance is GameObject )
			{
				Type[] types = null;
				ItemTypesAttribute itemTypesAttribute = context.PropertyDescriptor.Attributes[ typeof( ItemTypesAttribute ) ] as ItemTypesAttribute;
				// Without the attribute, types stays null and every object in the world is listed.
				if( itemTypesAttribute != null )
					types = itemTypesAttribute.ItemTypes;

				GameWorld gameWorld = context.Instance is Component ? ( ( Component )context.Instance ).GameWorld : ( ( GameObject )context.Instance ).GameWorld;
				if( gameWorld != null )
				{
					// Used as a set: a string seen on several objects, or as both a name and a
					// group name, is kept once; keys compare case-sensitively.
					Dictionary<string, bool> namesAndGroupNames = new Dictionary<string, bool>();

					if( types != null )
					{
						foreach( Type type in types )
						{
							foreach( GameObject gameObject in gameWorld.GameObjects.FindAllByComponentType( type ) )
							{
								if( !string.IsNullOrEmpty( gameObject.Name ) )
									namesAndGroupNames[ gameObject.Name ] = true;

								if( !string.IsNullOrEmpty( gameObject.GroupName ) )
									namesAndGroupNames[ gameObject.GroupName ] = true;
							}
						}
					}
					else
					{
						foreach( GameObject gameObject in gameWorld.GameObjects )
						{
							if( !string.IsNullOrEmpty( gameObject.Name ) )
								namesAndGroupNames[ gameObject.Name ] = true;

							if( !string.IsNullOrEmpty( gameObject.GroupName ) )
								namesAndGroupNames[ gameObject.GroupName ] = true;
						}
					}


					// The extra slot holds the empty choice; e.g. keys {Gate, Doors} sort to ["",
					// "Doors", "Gate"].
					string[] values = new string[ 1 + namesAndGroupNames.Count ];

					values[ 0 ] = string.Empty;
					namesAndGroupNames.Keys.CopyTo( values, 1 );
					Array.Sort( values, StringComparer.OrdinalIgnoreCase );

					return new TypeConverter.StandardValuesCollection( values );
				}
			}

			// Any other instance, or a null world, gives only the empty choice.
			return new TypeConverter.StandardValuesCollection( new string[] { string.Empty } );
		}
	}
}
