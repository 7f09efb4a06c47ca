/*
 * Turns a heightmap file, or a generated heightfield, over Bounds into a grid of static rigid
 * bodies and keeps them in the dynamics world of the attached GameWorld. Setting Bounds or
 * HeightmapPath runs UpdateTerrain, which drops the old bodies, builds new ones and adds them to
 * the world. The world-change hooks move the bodies between worlds, and Dispose removes them from
 * their owner before disposing them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Engine.Math;
using Engine.Graphics;
using Engine.Physics;
using Engine.FileSystem;

namespace Engine.ObjectSystem
{
	[Category( "Physics" )]
	public class HeightfieldCollider : Component
	{
		/// <summary>
		/// ScaleDown is applied this many times after Squarize, before bodies are built.
		/// </summary>
		const int reductionLevel_ = 2;
		/// <summary>
		/// The largest heightfield Size that becomes a single body; bigger fields are split into
		/// quadrants. It is also the size used for a generated field when there is no heightmap.
		/// </summary>
		const int maxPhysicsTerrainSize_ = 65;

		RigidBody[] terrainBodies_;

		AxisAlignedBox bounds_ = AxisAlignedBox.Empty;
		string heightmapPath_;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( terrainBodies_ != null )
				{
					foreach( var body in terrainBodies_ )
					{
						// Bodies that are in no world are only disposed.
						if( body.HasOwner )
							body.Owner.RigidBodies.Remove( body );
						body.Dispose();
					}
					terrainBodies_ = null;
				}

				heightmapPath_ = null;
			}
			base.Dispose( disposing );
		}

		[Category( "Geometry" )]
		public AxisAlignedBox Bounds
		{
			get { return bounds_; }
			set
			{
				// The box is compared by its corners, so assigning an equal box does not rebuild
				// the terrain.
				if( bounds_.Minimum != value.Minimum || bounds_.Maximum != value.Maximum )
				{
					bounds_ = value;
					UpdateTerrain();
				}
			}
		}

		[Editor( "Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[DisplayName( "Heightmap" )]
		[Category( "Geometry" )]
		[HeightfieldPath]
		public string HeightmapPath
		{
			get { return heightmapPath_; }
			set
			{
				// The terrain is rebuilt on every assignment, even when the path is unchanged.
				heightmapPath_ = value;
				UpdateTerrain();
			}
		}

		protected override void OnGameWorldChanging( EventArgs e )
		{
			base.OnGameWorldChanging( e );

			// Works with OnGameWorldChanged: bodies are removed from the GameWorld current at this
			// point and added to the one current after the change.
			if( GameWorld != null && terrainBodies_ != null )
			{
				foreach( var body in terrainBodies_ )
					GameWorld.DynamicsWorld.RigidBodies.Remove( body );
			}
		}

		protected override void OnGameWorldChanged( EventArgs e )
		{
			base.OnGameWorldChanged( e );

			if( GameWorld != null && terrainBodies_ != null )
			{
				foreach( var body in terrainBodies_ )
					GameWorld.DynamicsWorld.RigidBodies.Add( body );
			}
		}

		protected void UpdateTerrain()
		{
			// Old bodies are removed from the world, if one is attached, and disposed before
			// the array is replaced below.
			if( terrainBodies_ != null )
			{
				foreach( var body in terrainBodies_ )
				{
					if( GameWorld != null )
						GameWorld.DynamicsWorld.RigidBodies.Remove( body );
					body.Dispose();
				}
				terrainBodies_ = null;
			}

			// A null heightfield (empty Bounds or a failed import) leaves terrainBodies_ null, so
			// no bodies are added.
			using( var hf = CreateHeightfield() )
			{
				if( hf != null )
				{
					hf.Squarize();

					for( int i = 0; i < reductionLevel_; i++ )
						hf.ScaleDown();

					var list = new List<RigidBody>();
					BuildTerrainBodyGrid( hf, maxPhysicsTerrainSize_, list );
					terrainBodies_ = list.ToArray();
				}
			}
			if( terrainBodies_ != null && GameWorld != null )
			{
				foreach( var body in terrainBodies_ )
					GameWorld.DynamicsWorld.RigidBodies.Add( body );
			}
		}

		protected virtual Heightfield CreateHeightfield()
		{
			// Empty Bounds gives no field. IO errors during import are written to stderr and give
			// null, while any other exception is passed on.
			if( !Bounds.IsEmpty )
			{
				if( !string.IsNullOrEmpty( HeightmapPath ) )
				{
					try
					{
						return Heightfield.Import( HeightmapPath, Bounds );
					}
					catch( System.IO.IOException e )
					{
						System.Console.Error.WriteLine( e.Message );
						return null;
					}
				}
				else
				{
					return new Heightfield( Bounds, maxPhysicsTerrainSize_ );
				}
			}
			else
				return null;
		}

		private static void BuildTerrainBodyGrid( Heightfield hf, int maxSize, List<RigidBody> bodies )
		{
			// Splits recursively until each piece's Size is at most maxSize, appending bodies
			// depth first in SW, SE, NW, NE order; a failed Subdivide throws.
			if( hf.Size > maxSize )
			{
				using( var hfSW = new Heightfield() )
				using( var hfSE = new Heightfield() )
				using( var hfNW = new Heightfield() )
				using( var hfNE = new Heightfield() )
				{
					if( !hf.Subdivide( hfSW, hfSE, hfNW, hfNE ) )
						throw new InvalidOperationException();

					BuildTerrainBodyGrid( hfSW, maxSize, bodies );
					BuildTerrainBodyGrid( hfSE, maxSize, bodies );
					BuildTerrainBodyGrid( hfNW, maxSize, bodies );
					BuildTerrainBodyGrid( hfNE, maxSize, bodies );
				}
			}
			else
			{
				var shape = Shape.FromHeightfield( hf );
				var body = new RigidBody( "HeightfieldCollider.Quad", RigidBodyType.Static, shape );
				bodies.Add( body );
			}
		}
	}
}
