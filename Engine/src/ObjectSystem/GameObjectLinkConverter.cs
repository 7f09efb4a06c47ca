using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using Engine.Framework;
using Engine.Generics;

namespace Engine.ObjectSystem
{
    //---------------------------------------------------------------------------
    /// <summary>
    /// Converter for displaying a list of GameObjectLink instances depending on the current GameWorld.
    /// </summary>
    public class GameObjectLinkConverter : TypeConverter
    {
        /// <summary>
        /// Gets a value indicating whether this type converter supports standard values
        /// whose values can be selected from a drop-down list.
        /// </summary>
        /// <param name="context">An
        /// <see cref="System.ComponentModel.ITypeDescriptorContext"/>
        /// in which the value is evaluated.</param>
        /// <returns><value>true</value> if the converter supports standard values.
        /// </returns>
        public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
        {
            return true;
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this validator is designed for.
        /// </summary>
        /// <param name="context">An
        /// <see cref="System.ComponentModel.ITypeDescriptorContext"/>
        /// that provides a format context.</param>
        /// <returns>A <see cref="System.ComponentModel.TypeConverter.StandardValuesCollection"/>
        /// that holds a standard set of valid values, or null if the data type does not support
        /// a standard set of values.
        /// </returns>
        public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
        {
            // Only components and game objects carry a GameWorld. Any other instance, or one with
            // no world, gets the fallback list at the end, which offers only the null entry.
            if( ( context.Instance is Component ) || ( context.Instance is GameObject ) )
            {
                Type[] types = null;
                // An ItemTypesAttribute on the property limits the choices to objects that have at
                // least one of the listed component types. Without the attribute, every named
                // object in the world is offered.
                ItemTypesAttribute itemTypesAttribute = context.PropertyDescriptor.Attributes[ typeof( ItemTypesAttribute ) ] as ItemTypesAttribute;
                if( itemTypesAttribute != null )
                    types = itemTypesAttribute.ItemTypes;

                GameWorld gameWorld = ( context.Instance is Component ) ? ( context.Instance as Component ).GameWorld : ( context.Instance as GameObject ).GameWorld;
                if( gameWorld != null )
                {
                    // The dictionary serves as a set keyed by name. An object that matches several
                    // listed types is offered only once.
                    Dictionary<string, bool> map = new Dictionary<string, bool>();
                    if( types != null )
                    {
                        foreach( Type type in types )
                        {
                            foreach( GameObject gameObject in gameWorld.GameObjects.FindAllByComponentType( type ) )
                            {
                                // Unnamed objects are left out because ConvertFrom can only
                                // resolve a link back through its name.
                                if( !string.IsNullOrEmpty( gameObject.Name ) )
                                    map[ gameObject.Name ] = true;
                            }
                        }
                    }
                    else
                    {
                        foreach( GameObject gameObject in gameWorld.GameObjects )
                        {
                            if( !string.IsNullOrEmpty( gameObject.Name ) )
                                map[ gameObject.Name ] = true;
                        }
                    }

                    // Slot 0 stays null so the list always has a "no link" choice. For example,
                    // three names give an array of four entries.
                    GameObjectLink[] gameObjectLinks = new GameObjectLink[ 1 + map.Count ];
                    gameObjectLinks[ 0 ] = null;
                    int index = 0;
                    foreach( string name in map.Keys )
                        gameObjectLinks[ ++index ] = GameObjectLink.FromGameObject( gameWorld.GameObjects[ name ] );
                    {
                        // A null entry compares as the empty string, which sorts before any
                        // non-empty name, so "no link" stays first after sorting. Names are
                        // compared ordinally and without regard to case.
                        Comparison<GameObjectLink> comparer = delegate( GameObjectLink x, GameObjectLink y )
                        {
                            return string.Compare( ( x != null ) ? x.GameObject.Name : "", ( y != null ) ? y.GameObject.Name : "", StringComparison.OrdinalIgnoreCase );
                        };
                        Array.Sort( gameObjectLinks, comparer );
                    }

                    return new StandardValuesCollection( gameObjectLinks );
                }
            }
            // Fallback list holding only the null choice.
            return new StandardValuesCollection( new GameObjectLink[ 1 ] { null } );
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Determines if conversion from a base type to the data type is possible.
        /// </summary>
        /// <param name="context">A formatter context. This object may be used to examine additional information concerning the conversion itself.</param>
        /// <param name="type">The base type being considered for conversion.</param>
        /// <returns><b>true</b> if the validated object can be converted from the base tye specified in <i>type</i>, otherwise <b>false</b>.</returns>
        public override bool CanConvertFrom( ITypeDescriptorContext context, Type type )
        {
            if( type == typeof( string ) )
                return true;
            return base.CanConvertFrom( context, type );
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Converts sourceValue into a GameObjectLink object
        /// </summary>
        /// <param name="context">The type descriptor context for this object.</param>
        /// <param name="culture">Culture information for the formatting operation.</param>
        /// <param name="obj">The string value to be converted.</param>
        /// <returns></returns>
        public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object obj )
        {
            // Only strings are handled here. Other source types go to the base converter.
            string typedObj = obj as string;
            if( typedObj != null )
            {
                // An empty string yields null, which clears the link. ConvertTo produces an empty
                // string for a link that has no game object, so that case round-trips to null as
                // well.
                if( typedObj.Length > 0 )
                {
                    if( ( context.Instance is Component ) || ( context.Instance is GameObject ) )
                    {
                        GameWorld gameWorld = ( context.Instance is Component ) ? ( context.Instance as Component ).GameWorld : ( context.Instance as GameObject ).GameWorld;

                        // The name is looked up in the world of the object being edited, not in
                        // any other world.
                        GameObject gameObject = gameWorld.GameObjects.TryGetNamedItem( typedObj );
                        return GameObjectLink.FromGameObject( gameObject );
                    }
                }
                return null;
            }
            return base.ConvertFrom( context, culture, obj );
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Determines if conversion from the validator data type to a base data type is possible.
        /// </summary>
        /// <param name="context">A formatter context. This object may be used to examine additional information concerning the conversion itself.</param>
        /// <param name="type">The base type being considered for conversion.</param>
        /// <returns><b>true</b> if the validated object can be converted to the base type specified in <i>type</i>, otherwise <b>false</b>.</returns>
        public override bool CanConvertTo( ITypeDescriptorContext context, Type type )
        {
            if( type == typeof( string ) )
                return true;
            return base.CanConvertTo( context, type );
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Converts the result of validating the current value into a string.
        /// </summary>
        /// <param name="context">A formatter context. This object may be used
        /// to examine additional information concerning the conversion itself.</param>
        /// <param name="culture">The culture of the value being converted.</param>
        /// <param name="obj">The GameObjectLink value to convert.</param>
        /// <param name="type">he type this object must be converted to.</param>
        /// <returns></returns>
        public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object obj, Type type )
        {
            if( type == typeof( string ) )
            {
                // The direct cast throws if obj is neither null nor a GameObjectLink.
                GameObjectLink gameObjectLink = (GameObjectLink)obj;
                if( gameObjectLink == null )
                    return null;

                GameObject gameObject = gameObjectLink.GameObject;
                if( gameObject == null )
                    return "";
                return gameObject.Name;
            }
            else
                return base.ConvertTo( context, culture, obj, type );
        }
    }
}
