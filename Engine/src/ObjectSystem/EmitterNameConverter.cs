/*
 * Fills a property-grid drop-down with the names of the particle emitters in the edited object's
 * game world. The world is reached through the Component or GameObject being edited, the emitter
 * names are gathered from its particle system, and an empty string is always placed first so that
 * "no emitter" can be picked.
 */
using System;
using System.ComponentModel;
using Engine;
using Engine.Math;
using Engine.Graphics;
using System.Collections.Generic;

namespace Engine.ObjectSystem
{
	public class EmitterNameConverter : TypeConverter
	{
		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			// Any other kind of instance, or a missing world, falls through to a list holding only
			// the empty entry.
			if( context.Instance is Component || context.Instance is GameObject )
			{
				GameWorld world = context.Instance is Component ?
					( ( Component )context.Instance ).GameWorld :
					( ( GameObject )context.Instance ).GameWorld;

				if( world != null )
				{
					// Dictionary keys remove duplicates, so a name shared by two emitters is listed
					// once.
					Dictionary<string, bool> names = new Dictionary<string, bool>();
					if( world.ParticleSystem != null )
					{
						foreach( Emitter emitter in world.ParticleSystem.Emitters )
							names[ emitter.Name ] = true;
					}
					string[] result = new string[ 1 + names.Count ];
					result[ 0 ] = string.Empty;
					// Copying from index 1 keeps slot 0 for the empty entry, so emitters named
					// Smoke, Fire and Smoke give three choices: empty, then the two distinct
					// names.
					names.Keys.CopyTo( result, 1 );
					return new StandardValuesCollection( result );
				}
			}
			return new StandardValuesCollection( new string[] { string.Empty } );
		}
	}
}
