/*
 * Holds the world's gravity acceleration, which defaults to standard Earth gravity along negative
 * Y. It pushes the value into the physics world whenever the value or the owning game world
 * changes.
 */
using System;
using System.ComponentModel;
using Engine.Physics;
using Engine.FileSystem;
using Engine.Math;

namespace Engine.ObjectSystem
{
	[Category( "Physics" )]
	[GameWorldComponent]
	public class Gravity : Component
	{
		Vector3 gravity_ = new Vector3( 0, -9.80665f, 0 );

		[Category( "Acceleration" )]
		public Vector3 Acceleration
		{
			get { return gravity_; }
			set
			{
				gravity_ = value;
				if( GameWorld != null )
					GameWorld.DynamicsWorld.Gravity = gravity_;
			}
		}

		protected override void OnGameWorldChanged( EventArgs e )
		{
			base.OnGameWorldChanged( e );
			if( GameWorld != null )
				GameWorld.DynamicsWorld.Gravity = gravity_;
		}
	}
}
