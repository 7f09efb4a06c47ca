using System;
using System.ComponentModel;
using System.Collections.Generic;
using Engine.Graphics;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Offers the distinct names and group names of the world's particle emitters as an editor pick
	/// list, with an empty entry first.
	/// </summary>
	public class EmitterNameOrGroupNameConverter : StringCollectionConverter
	{
		/// <summary>
		/// Returns whether this object supports a standard set of values that can be picked from a list.
		/// </summary>
		/// <param name="context">A formatter context. This object can be used to get additional information about the environment this converter is being called from. This may be null, so you should always check. Also, properties on the context object may also return null.</param>
		/// <returns>
		/// true if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues(System.ComponentModel.ITypeDescriptorContext)" /> should be called to find a common set of values the object supports; otherwise, false.
		/// </returns>
		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		/// <summary>
		/// Returns a collection of standard values for the data type this type converter is designed for when provided with a format context.
		/// </summary>
		/// <param name="context">A formatter context. This object can be used to get additional information about the environment this converter is being called from. This may be null, so you should always check. Also, properties on the context object may also return null.</param>
		/// <returns>
		/// A <see cref="T:System.ComponentModel.TypeConverter.StandardValuesCollection" /> that holds a standard set of valid values, or null if the data type does not support a standard set of values.
		/// </returns>
		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			// Any other instance, or a component or object with no world, gets only the empty
			// entry.
			if( context.Instance is Component || context.Instance is GameObject )
			{
				GameWorld gameWorld = context.Instance is Component ? ( (Component)context.Instance ).GameWorld : ( (GameObject)context.Instance ).GameWorld;
				if( gameWorld != null )
				{
					// Used as a set, so a string that is both an emitter name and a group name is
					// listed once. Keys are case-sensitive: "Fire" and "fire" both appear.
					Dictionary<string, bool> emitters = new Dictionary<string, bool>();
					if( gameWorld.ParticleSystem != null )
					{
						foreach( Emitter emitter in gameWorld.ParticleSystem.Emitters )
						{
							//name
							if( !string.IsNullOrEmpty( emitter.Name ) )
								emitters[ emitter.Name ] = true;

							//group name
							if( !string.IsNullOrEmpty( emitter.GroupName ) )
								emitters[ emitter.GroupName ] = true;
						}
					}

					// Slot 0 holds the empty entry, e.g. 3 distinct names give an array of 4. The
					// empty string also sorts first, so it stays at the top.
					string[] emittersArray = new string[ 1 + emitters.Count ];
					emittersArray[ 0 ] = string.Empty;
					emitters.Keys.CopyTo( emittersArray, 1 );
					Array.Sort<string>( emittersArray, StringComparer.OrdinalIgnoreCase );

					return new TypeConverter.StandardValuesCollection( emittersArray );
				}
			}
			return new TypeConverter.StandardValuesCollection( new string[] { string.Empty } );
		}
	}
}
