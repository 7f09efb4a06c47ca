/*
 * Acts as a locomotion that does not move. It reports a fixed mass of 1 and zero radius, velocity,
 * speed, force limit and speed limit. Every setter discards the value it is given.
 */
using System.ComponentModel;
using Engine.Math;

namespace Engine.ObjectSystem
{
	public class PhysicsLocomotion : Locomotion
	{
		[Category( "Motion" )]
		public override float Mass
		{
			get { return 1; }
			set { }
		}

		[Browsable( false )]
		public override float Radius
		{
			get { return 0; }
			set { }
		}

		[Browsable( false )]
		[Engine.Framework.NonSerializable]
		public override Vector3 Velocity
		{
			get { return Vector3.Zero; }
		}

		[Browsable( false )]
		[Engine.Framework.NonSerializable]
		public override float Speed
		{
			get { return 0; }
			set { }
		}

		[Category( "Motion" )]
		public override float MaxForce
		{
			get { return 0; }
			set { }
		}

		[Category( "Motion" )]
		public override float MaxSpeed
		{
			get { return 0; }
			set
			{
			}
		}

		/// <summary>
		/// Ignores both the force and the elapsed time, so the reported velocity and speed stay at
		/// zero.
		/// </summary>
		public override void ApplySteeringForce( Vector3 force, float elapsedTime )
		{
		}
	}
}
