using System;
using System.Linq;
using System.ComponentModel;
using Engine.Math;
using Engine.Framework;
using Engine.Imaging;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Defines a circular obstacle for collision avoidance purposes.
	/// </summary>
	public class SphericalObstacle : Obstacle
	{
		private Vector3 center_;
		/// <summary>
		/// Gets or sets the center of the obstacle.
		/// </summary>
		[Category( "Sphere" )]
		public Vector3 Center
		{
			get { return center_; }
			set { center_ = value; }
		}

		private float radius_;
		/// <summary>
		/// Gets or sets the radius of the obstacle.
		/// </summary>
		[Category( "Sphere" )]
		public float Radius
		{
			get { return radius_; }
			// Negative radii are clamped to zero.
			set { radius_ = System.Math.Max( value, 0f ); }
		}

		/// <summary>
		/// Gets or sets the diameter of the obstacle.
		/// </summary>
		[NonSerializable]
		[Browsable( false )]
		public float Diameter
		{
			get { return radius_ * 2.0f; }
			// Writes the field directly, so a negative diameter bypasses the clamp in Radius.
			set { radius_ = value * 0.5f; }
		}

		/// <summary>
		/// Returns a steering vector to avoid this obstacle.
		/// </summary>
		public override Vector3 SteerToAvoid( SteeringBehavior agent, float minTimeToCollision )
		{
			// Distance to start avoiding the obstacle
			float avoidDistance = minTimeToCollision * agent.Speed;

			// Extend radius of avoidance for the agent
			float avoidRadius = avoidDistance + radius_;

			// Extend radius of collision for agent and obstacle
			float collisionRadius = radius_ + agent.Radius;

			// Compares in world space so a center offset on a moved object is accounted for.
			Vector3 toCenter = GetWorldCenter() - agent.Position;

			// Length of the agent forward direction before hitting the obstacle
			float forwardCollisionDist = Vector3.Dot( toCenter, agent.Forward );

			// Imaginary point that projects straight onto the obstacle
			Vector3 imaginaryPoint = forwardCollisionDist * agent.Forward;

			// Direction to turn to force agent to correct course
			Vector3 avoidDir = toCenter - imaginaryPoint;

			// If the point is close to the obstacle
			bool collisionMayOccur = ( avoidDir.Length < collisionRadius );

			// Is the obstacle too far ahead
			bool isTooFarAhead = ( forwardCollisionDist >= avoidRadius );

			// Is the obstacle behind the agent
			bool isBehindAgent = ( forwardCollisionDist <= 0 );

			// Steers only when the lateral offset is inside the combined radius and the obstacle
			// is ahead within avoidDistance plus radius. Example: speed 2, time 3, radius 1 gives
			// avoidRadius 7; an obstacle 8 ahead is ignored.
			if( collisionMayOccur == true && isTooFarAhead == false && isBehindAgent == false )
			{
				// Calculate collision avoidance
				return -avoidDir;
			}

			// Zero means no correction is needed from this obstacle.
			return Vector3.Zero;
		}

		/// <summary>
		/// Called when <see cref="Component.DrawHelper"/> is drawing.
		/// </summary>
		protected override void OnDrawHelper( DebugDrawEventArgs e )
		{
			base.OnDrawHelper( e );

			// A zero radius draws nothing.
			if( GameObject != null && radius_ > 0 )
			{
				// Draw
				Color4 color = new Color4( 0.9f, 0.9f, 0.5f, 0.25f );
				e.DebugDrawer.DrawSphere(
					GameObject.Orientation,
					Vector3.Transform( center_, GameObject.Transformation ),
					radius_,
					18,
					9,
					color );
			}
		}

		/// <summary>
		/// Gets the world space center of the obstacle.
		/// </summary>
		private Vector3 GetWorldCenter()
		{
			// Without a game object the local center is treated as world space.
			if( GameObject == null )
				return center_;

			return Vector3.Transform( center_, GameObject.Transformation );
		}
	}
}
