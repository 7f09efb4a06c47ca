using System.ComponentModel;

using Engine.Framework;
using Engine.Generics;
using Engine.Math;
using Engine.Physics;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents the base class of the steering components: behaviors that compute steering
	/// forces (seek, flee, pursue, wander, avoid) and hand them to the locomotion of their game
	/// object.
	/// </summary>
	[GameObjectComponent]
	[Category("Steering")]
	public abstract class SteeringBehavior : Component
	{
		#region Properties (public)

		/// <summary>
		/// Gets the locomotion of the game object, or null.
		/// </summary>
		[Browsable(false)]
		[NonSerializable]
		public Locomotion Locomotion
		{
			get { return GameObject != null ? GameObject.Locomotion : null; }
		}

		[Browsable(false)]
		[NonSerializable]
		public AffineTransform Transformation
		{
			get { return GameObject != null ? GameObject.Transformation : AffineTransform.Identity; }
		}

		[Browsable(false)]
		[NonSerializable]
		public Vector3 Position
		{
			get { return GameObject != null ? GameObject.Position : Vector3.Zero; }
		}

		[Browsable(false)]
		[NonSerializable]
		public Vector3 Forward
		{
			get { return GameObject != null ? GameObject.Forward : Vector3.UnitZ; }
		}

		[Browsable(false)]
		[NonSerializable]
		public Vector3 Right
		{
			get { return GameObject != null ? GameObject.Right : Vector3.UnitX; }
		}

		[Browsable(false)]
		[NonSerializable]
		public Vector3 Up
		{
			get { return GameObject != null ? GameObject.Up : Vector3.UnitY; }
		}

		/// <summary>
		/// Gets the radius of the game object.
		/// </summary>
		[Browsable(false)]
		[NonSerializable]
		public float Radius
		{
			get { return GameObject != null ? GameObject.Radius : 0f; }
		}

		/// <summary>
		/// Gets the speed of the game object.
		/// </summary>
		[Browsable(false)]
		[NonSerializable]
		public float Speed
		{
			get { return GameObject != null ? GameObject.Speed : 0f; }
		}

		/// <summary>
		/// Gets the maximum speed of the locomotion, or zero without one.
		/// </summary>
		[Browsable(false)]
		[NonSerializable]
		public float MaxSpeed
		{
			get { return Locomotion != null ? Locomotion.MaxSpeed : 0f; }
		}

		/// <summary>
		/// Gets the velocity: the forward direction at the current speed.
		/// </summary>
		[Browsable(false)]
		[NonSerializable]
		public Vector3 Velocity
		{
			get { return Forward * Speed; }
		}

		#endregion

		#region Methods (protected)

		/// <summary>
		/// Returns the force that steers toward a target point.
		/// </summary>
		protected Vector3 SteerForSeek(Vector3 target)
		{
			return (target - Position) - Velocity;
		}

		/// <summary>
		/// Returns the force that steers away from a point.
		/// </summary>
		protected Vector3 SteerForFlee(Vector3 target)
		{
			return (Position - target) - Velocity;
		}

		/// <summary>
		/// Returns the force that steers toward where a quarry will be, predicted over the time
		/// needed to reach it, at most maxPredictionTime.
		/// </summary>
		protected Vector3 SteerForPursuit(GameObject quarry, float maxPredictionTime)
		{
			float distance = Vector3.Distance(quarry.Position, Position);
			float speed = Speed;
			float time = speed > 0f ? System.Math.Min(distance / speed, maxPredictionTime) : maxPredictionTime;
			return SteerForSeek(quarry.PredictFuturePosition(time));
		}

		/// <summary>
		/// Returns a sideways and vertical force that changes a little on each call, so that the
		/// agent wanders.
		/// </summary>
		protected Vector3 SteerForWander(float elapsedTime)
		{
			float walkSpeed = 12f * elapsedTime;
			wanderSide_ = RandomWalk(wanderSide_, walkSpeed);
			wanderUp_ = RandomWalk(wanderUp_, walkSpeed);
			return Right * wanderSide_ + Up * wanderUp_;
		}

		/// <summary>
		/// Returns the force that brings the agent back toward the centre of a boundary it has
		/// left, or zero inside it. With predict, the position the agent will reach within a
		/// second is tested instead of the current one.
		/// </summary>
		protected Vector3 SteerToStayWithinBoundary(Ellipsoid boundary, bool predict)
		{
			Vector3 position = predict && GameObject != null ? GameObject.PredictFuturePosition(1f) : Position;
			if (boundary.Contains(position))
				return Vector3.Zero;
			return SteerForSeek(boundary.Center);
		}

		/// <summary>
		/// Returns the force that avoids the obstacle component of a game object, or zero when it
		/// has none.
		/// </summary>
		protected Vector3 SteerToAvoidObstacle(float minTimeToCollision, GameObject obstacle)
		{
			if (obstacle == null || obstacle == GameObject || obstacle.Obstacle == null)
				return Vector3.Zero;
			return obstacle.Obstacle.SteerToAvoid(this, minTimeToCollision);
		}

		/// <summary>
		/// Casts a ray along the path the agent covers within a time and, when it hits a
		/// collider, returns the force that turns away from the hit surface.
		/// </summary>
		protected Vector3 SteerToAvoidColliders(float minTimeToCollision, CollisionCategories category, CollisionCategories mask)
		{
			GameWorld gameWorld = GameWorld;
			float distance = Speed * minTimeToCollision + Radius;
			if (gameWorld == null || distance <= 0f)
				return Vector3.Zero;
			ContactPoint contactPoint;
			Collider collider = gameWorld.DynamicsWorld.CastRay(
				new Segment(Position, Position + Forward * distance), RayCastMode.ClosestHit,
				GameObject != null ? GameObject.Collider : null, (int)category, (int)mask, out contactPoint);
			if (collider == null)
				return Vector3.Zero;
			Vector3 normal = contactPoint.WorldNormal;
			return normal - Forward * Vector3.Dot(normal, Forward);
		}

		/// <summary>
		/// Returns the force that avoids neighbors: first one that is already too close, then the
		/// one whose path comes nearest within the time.
		/// </summary>
		protected Vector3 SteerToAvoidNeighbors(float minTimeToCollision, NearestNeighborCollection<GameObject> others)
		{
			Vector3 position = Position;
			Vector3 forward = Forward;
			foreach (GameObject other in others)
			{
				if (other == GameObject)
					continue;
				Vector3 offset = other.Position - position;
				if (offset.Magnitude < Radius + other.Radius)
					return -(offset - forward * Vector3.Dot(offset, forward));
			}

			GameObject threat = null;
			Vector3 threatPosition = Vector3.Zero;
			float minTime = minTimeToCollision;
			foreach (GameObject other in others)
			{
				if (other == GameObject)
					continue;
				Vector3 relativeVelocity = other.Forward * other.Speed - Velocity;
				float relativeSpeed = relativeVelocity.Magnitude;
				float time = relativeSpeed > 0f ?
					Vector3.Dot(relativeVelocity / relativeSpeed, position - other.Position) / relativeSpeed : 0f;
				if (time >= 0f && time < minTime)
				{
					Vector3 otherFinal = other.Position + other.Forward * other.Speed * time;
					Vector3 myFinal = position + Velocity * time;
					if (Vector3.Distance(myFinal, otherFinal) < Radius * 2f)
					{
						minTime = time;
						threat = other;
						threatPosition = otherFinal;
					}
				}
			}
			if (threat == null)
				return Vector3.Zero;

			float parallelness = Vector3.Dot(forward, threat.Forward);
			float steer = 0f;
			if (parallelness < -0.707f)
				steer = Vector3.Dot(threatPosition - position, Right) > 0f ? -1f : 1f;
			else if (parallelness > 0.707f)
				steer = Vector3.Dot(threat.Position - position, Right) > 0f ? -1f : 1f;
			else if (threat.Speed <= Speed)
				steer = Vector3.Dot(Right, threat.Forward * threat.Speed) > 0f ? -1f : 1f;
			return Right * steer;
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Moves a value in [-1, 1] by a random step of at most walkSpeed.
		/// </summary>
		private static float RandomWalk(float value, float walkSpeed)
		{
			float next = value + ((float)random_.NextDouble() * 2f - 1f) * walkSpeed;
			return System.Math.Max(-1f, System.Math.Min(1f, next));
		}

		private static readonly System.Random random_ = new System.Random();

		private float wanderSide_;
		private float wanderUp_;

		#endregion
	}
}
