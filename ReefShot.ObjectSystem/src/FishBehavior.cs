/*
 * Steers a fish each update by combining three forces. The first follows its movement order:
 * wander inside an area, seek, pursue, or visit waypoints. The second is a flee force after
 * EscapeAfterShot, and the third avoids the player, colliders and nearby fish. Target names
 * resolve at call time either to a whole object group or to one named object, flattened into a
 * single indexed list. currentTargetIndex_ is the cursor into that list; it is set at start and
 * again when the order or targets change after loading. OnUpdate sums the forces, with escape
 * (and, while wandering, avoidance) cancelling the order force, hands the result to Locomotion,
 * and OnDrawHelper draws lines to the current goal.
 */
using System;
using System.ComponentModel;
using Engine;
using Engine.ObjectSystem;
using Engine.Framework;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Math;
using Engine.Generics;

namespace ReefShot.ObjectSystem
{
	[GameObjectComponent]
	public class FishBehavior : SteeringBehavior
	{
		/// <summary>
		/// Fleeing lasts 10 units of game time after EscapeAfterShot. The point fled from is 6
		/// units along the player's Orientation[2].
		/// </summary>
		const float escapeFromCameraDuration_ = 10;
		const float escapeFromCameraDistance_ = 6;
		const float obstacleAvoidancePredictionTime_ = 2;
		const float neighborAvoidancePredictionTime_ = 2;
		const float neighborAvoidanceDistanceFactor_ = 2.5f;
		const float pursuitPredictionTime_ = 2;
		/// <summary>
		/// Wandering keeps only 10% of the vertical steering. The safe area is 80% of the marker
		/// radius, and the same 0.8 is used as the helper line alpha.
		/// </summary>
		const float wanderDirectionFlattening_ = .9f;
		const float wanderSafeArea_ = .8f;
		/// <summary>
		/// A waypoint counts as reached within three fish radii, so a radius of 0.5 switches at 1.5
		/// units.
		/// </summary>
		const float waypointDistanceFactor_ = 3;

		const Engine.Physics.CollisionCategories collisionCategory_ = Engine.Physics.CollisionCategories.Category03;
		const Engine.Physics.CollisionCategories collisionMask_ = Engine.Physics.CollisionCategories.All;

		MovementOrder order_;
		string[] targets_;

		AffineTransform startTransform_ = AffineTransform.Identity;
		/// <summary>
		/// Infinity means there is no wander target, and OnDrawHelper skips the wander line while
		/// any component is infinite.
		/// </summary>
		Vector3 currentWanderTargetPosition_ = new Vector3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity);
		int currentTargetIndex_;

		/// <summary>
		/// Negative infinity means no escape is pending; SteerForEscapeFromCamera ignores any
		/// negative start time.
		/// </summary>
		float escapeFromCameraStartTime_ = float.NegativeInfinity;

		[Category("Orders")]
		public MovementOrder MovementOrder
		{
			get { return order_; }
			set
			{
				order_ = value;

				// Before loading, the index is left alone and OnStart chooses it. RandomWaypoints
				// starts at Random(0, count - 1), and every other order starts at the first
				// target.
				if (IsLoaded)
					currentTargetIndex_ = (order_ == MovementOrder.RandomWaypoints) ? Engine.Math.Functions.Random(0, GetTargetCount() - 1) : 0;
			}
		}

		[ItemTypes(typeof(Marker), typeof(FishBehavior))]
		[Category("Orders")]
		[TypeConverter(typeof(GameObjectNameOrGroupConverter))]
		public string[] Targets
		{
			get { return targets_; }
			set
			{
				targets_ = value;

				if (IsLoaded)
					currentTargetIndex_ = (order_ == MovementOrder.RandomWaypoints) ? Engine.Math.Functions.Random(0, GetTargetCount() - 1) : 0;
			}
		}

		protected override void OnStart(EventArgs e)
		{
			base.OnStart(e);

			// Captured once so that a fish whose wander area is itself wanders around where it
			// started, not around its moving position.
			startTransform_ = Transformation;

			currentTargetIndex_ = (order_ == MovementOrder.RandomWaypoints) ? Engine.Math.Functions.Random(0, GetTargetCount() - 1) : 0;
		}

		public void EscapeAfterShot()
		{
			escapeFromCameraStartTime_ = GameWorld.Time;
		}

		/// <summary>
		/// Walks the targets in order: a group name takes as many slots as it has members, and an
		/// object name takes one. For example, {groupOf3, objectA} maps indices 0 to 2 to the group
		/// and 3 to objectA. Names are tried as groups first, names matching neither take no slot,
		/// and out-of-range indices return null.
		/// </summary>
		GameObject GetTarget(int index)
		{
			if (targets_ != null)
			{
				int i = 0;

				foreach (string name in targets_)
				{
					GameObjectGroup group = GameWorld.GameObjectGroups.TryGetNamedItem(name);

					if (group != null)
					{
						if (index >= i && index < i + group.GameObjects.Count)
							return group.GameObjects[index - i];

						i += group.GameObjects.Count;
					}
					else
					{
						GameObject gameobject = GameWorld.GameObjects.TryGetNamedItem(name);

						if (gameobject != null)
						{
							if (i == index)
								return gameobject;

							i++;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Counts by the same rules as GetTarget, so valid indices run from 0 to count - 1. Lookups
		/// repeat on every call, so changes in group membership show up at once.
		/// </summary>
		int GetTargetCount()
		{
			int n = 0;

			if (targets_ != null)
			{
				foreach (string name in targets_)
				{
					GameObjectGroup group = GameWorld.GameObjectGroups.TryGetNamedItem(name);

					if (group != null)
						n += group.GameObjects.Count;
					else
					{
						GameObject gameobject = GameWorld.GameObjects.TryGetNamedItem(name);

						if (gameobject != null)
							n++;
					}
				}
			}

			return n;
		}

		Vector3 SteerForCurrentOrder(float elapsedTime)
		{
			if (Debug.Category == DebugCategory.Verbose)
				Debug.Write(" {0}", order_.ToString());

			Vector3 force = Vector3.Zero;

			switch (order_)
			{
				case MovementOrder.Wander:
					{
						Vector3 steering = SteerForWander(elapsedTime);
						float length = steering.Length;
						// Shrinks the vertical part, then restores the original length. For
						// example, (3, 4, 0) with length 5 becomes (3, 0.4, 0), rescaled to about
						// (4.96, 0.66, 0).
						steering.Y *= 1 - wanderDirectionFlattening_;
						steering = Vector3.Normalize(steering) * length;

						force = steering;

						GameObject area = GetTarget(0);

						if (area != null && area.Marker != null)
						{
							if (Debug.Category == DebugCategory.Verbose)
								Debug.Write(" Target={0}", area.Name);

							// The ellipsoid sits at the area's orthonormalised transform. Its
							// radii are marker Radius × 0.8 × the SwimmingArea scale, or × 1 for
							// other markers. A non-zero boundary correction replaces the wander
							// force outright.
							AffineTransform transformation = AffineTransform.Orthonormalize(area == GameObject ? startTransform_ : area.Transformation);
							Vector3 scale = area.Marker is SwimmingArea ? ((SwimmingArea)area.Marker).Scale : new Vector3(1, 1, 1);
							Ellipsoid safeArea = new Ellipsoid(transformation.Origin, transformation.Basis, scale * wanderSafeArea_ * area.Marker.Radius);

							Vector3 correction = SteerToStayWithinBoundary(safeArea, false);

							if (correction != Vector3.Zero)
								force = correction;

							if (Debug.Category == DebugCategory.Verbose && correction != Vector3.Zero)
								Debug.Write(" StayWithinBoundary");
						}
					}
					break;

				case MovementOrder.Seek:
					{
						GameObject target = GetTarget(0);

						// Seek and Pursuit use only the first target and produce no force when it
						// resolves to this fish.
						if (target != null && target != GameObject)
						{
							if (Debug.Category == DebugCategory.Verbose)
								Debug.Write(" Target={0}", target.Name);

							force = SteerForSeek(target.Position);
						}
					}
					break;

				case MovementOrder.Pursuit:
					{
						GameObject target = GetTarget(0);

						if (target != null && target != GameObject)
						{
							if (Debug.Category == DebugCategory.Verbose)
								Debug.Write(" Target={0}", target.Name);

							force = SteerForPursuit(target, pursuitPredictionTime_);
						}
					}
					break;

				case MovementOrder.FollowWaypoints:
				case MovementOrder.RandomWaypoints:
					{
						int n = GetTargetCount();

						if (n > 0)
						{
							GameObject waypoint = GetTarget(currentTargetIndex_);

							// Advances when the waypoint is missing, is this fish, or is close
							// enough. FollowWaypoints steps to the next index, while
							// RandomWaypoints picks any index, possibly the same one.
							if (waypoint == null || waypoint == GameObject || Vector3.Distance(waypoint.Position, Position) < Radius * waypointDistanceFactor_)
							{
								currentTargetIndex_ = (order_ == MovementOrder.RandomWaypoints) ?
									Engine.Math.Functions.Random(0, n - 1) : currentTargetIndex_ + 1;
							}

							// Wrapping keeps the index in range after stepping past the end or
							// after the list shrinks; with 4 targets, index 4 becomes 0.
							if (currentTargetIndex_ < 0)
								currentTargetIndex_ = n - 1;
							else if (currentTargetIndex_ >= n)
								currentTargetIndex_ = 0;

							waypoint = GetTarget(currentTargetIndex_);

							if (waypoint != null)
							{
								if (Debug.Category == DebugCategory.Verbose)
									Debug.Write(" Target={0}", waypoint.Name);

								force = SteerForSeek(waypoint.Position);
							}
						}
					}
					break;
			}

			return force;
		}

		Vector3 SteerForEscapeFromCamera(float time)
		{
			Vector3 force = Vector3.Zero;

			GameObject player = GameWorld.GameObjects.FindByComponentType<PlayerControl>();

			// Active only while a PlayerControl object exists and less than 10 time units have
			// passed since EscapeAfterShot.
			if (player != null && escapeFromCameraStartTime_ >= 0 && time - escapeFromCameraStartTime_ < escapeFromCameraDuration_)
			{
				float passed = Math.Max(time - escapeFromCameraStartTime_, 0);
				Vector3 targetPosition = player.Position + player.Orientation[2] * escapeFromCameraDistance_;

				Vector3 steering = SteerForFlee(targetPosition);
				force = steering;

				if (Debug.Category == DebugCategory.Verbose)
					Debug.Write(" EscapeFromCamera({0:000}%)", Math.Round(passed * 100 / escapeFromCameraDuration_));
			}

			//don't bounce on the surface
			LevelManager level = GameWorld.Components.TryGetItemOfType<LevelManager>();

			// When the force points up and the fish's top reaches the level's maximum Y, the
			// vertical part is dropped and the force is rescaled to its old length, so the fish
			// slides along the surface.
			if (level != null && force.Y > 0)
			{
				Vector3 position = Position;

				if (position.Y + Radius >= level.Bounds.Maximum.Y)
				{
					float length = force.Length;
					force.Y = 0;
					force.Length = length;

					if (Debug.Category == DebugCategory.Verbose)
						Debug.Write(" Levelling");
				}
			}

			return force;
		}

		Vector3 SteerToAvoid()
		{
			Vector3 resultant = Vector3.Zero;

			GameObject player = GameWorld.GameObjects.FindByComponentType<PlayerControl>();

			if (player != null)
			{
				Vector3 steering = SteerToAvoidObstacle(obstacleAvoidancePredictionTime_, player);
				resultant += steering;

				if (Debug.Category == DebugCategory.Verbose && steering != Vector3.Zero)
					Debug.Write(" AvoidPlayer=({0:0.00} {1:0.00} {2:0.00})", steering.X, steering.Y, steering.Z);
			}

			Vector3 steering2 = SteerToAvoidColliders(obstacleAvoidancePredictionTime_, collisionCategory_, collisionMask_);
			resultant += steering2;

			if (Debug.Category == DebugCategory.Verbose && steering2 != Vector3.Zero)
				Debug.Write(" AvoidColliders=({0:0.00} {1:0.00} {2:0.00})", steering2.X, steering2.Y, steering2.Z);

			// The neighbour search radius grows with speed: radius 0.5 at speed 2 gives 2.5 × (0.5
			// + 2 × 2) = 11.25.
			float radius = neighborAvoidanceDistanceFactor_ * (Radius + Speed * neighborAvoidancePredictionTime_);
			NearestNeighborCollection<GameObject> neighbors = GameObject.ProximitySensor.FindAllNeighborsWithinRadius(radius, typeof(FishBehavior));

			Vector3 steering3 = SteerToAvoidNeighbors(neighborAvoidancePredictionTime_, neighbors);
			resultant += steering3;

			if (Debug.Category == DebugCategory.Verbose && steering3 != Vector3.Zero)
				Debug.Write(" AvoidNeighbors({0})", neighbors.Count);
			else if (Debug.Category == DebugCategory.Verbose && neighbors.Count > 0)
				Debug.Write(" Neighbors={0}", neighbors.Count);

			return resultant;
		}

		protected override void OnUpdate(UpdateEventArgs e)
		{
			base.OnUpdate(e);

			// Steering runs only when the time step is positive, the order is not None and a
			// Locomotion exists.
			if (e.TimeStep > 0 && order_ != MovementOrder.None && Locomotion != null)
			{
				if (Debug.Category == DebugCategory.Verbose)
					Debug.Write("{0} Speed={1:00.00} ({2:000}%)", GameObject.Name, Speed, Math.Round(Speed / MaxSpeed * 100));

				Vector3 steeringOrder = SteerForCurrentOrder(e.TimeStep);

				Vector3 steeringEscapeFromCamera = SteerForEscapeFromCamera(e.Time);

				// An active escape discards the order force, and while wandering any avoidance
				// discards it too; the escape and avoidance forces themselves are still added.
				if (steeringEscapeFromCamera != Vector3.Zero)
					steeringOrder = Vector3.Zero;

				Vector3 steeringAvoidance = SteerToAvoid();

				if (steeringAvoidance != Vector3.Zero && order_ == MovementOrder.Wander)
					steeringOrder = Vector3.Zero;

				Vector3 steering = steeringOrder + steeringEscapeFromCamera + steeringAvoidance;

				Locomotion.ApplySteeringForce(steering, e.TimeStep);

				if (Debug.Category == DebugCategory.Verbose)
					Debug.WriteLine();
			}
		}

		protected override void OnDrawHelper(RenderEventArgs e)
		{
			base.OnDrawHelper(e);

			if (GameObject != null && targets_ != null)
			{
				Vector3 source = GameObject.Position;

				// In design mode, waypoint orders draw a chain through the targets in list order.
				// Names are looked up only as objects here, so group members are not chained.
				if (DesignMode)
				{
					if (MovementOrder == MovementOrder.FollowWaypoints ||
						MovementOrder == MovementOrder.RandomWaypoints)
					{
						foreach (string name in targets_)
						{
							GameObject waypoint = GameWorld.GameObjects.TryGetNamedItem(name);

							if (waypoint != null)
							{
								e.Renderer.DrawLine(source, waypoint.Position, e.Camera, new Color4(1,0,1, wanderSafeArea_));
								source = waypoint.Position;
							}
						}

						return;
					}
				}

				// Otherwise draws to the wander target when one is set, and to the object at the
				// current target index if not.
				if (MovementOrder == MovementOrder.Wander &&
					!float.IsInfinity(currentWanderTargetPosition_.X) &&
					!float.IsInfinity(currentWanderTargetPosition_.Y) &&
					!float.IsInfinity(currentWanderTargetPosition_.Z))
				{
					e.Renderer.DrawLine(source, currentWanderTargetPosition_, e.Camera, new Color4(1,0,1, wanderSafeArea_));
				}
				else
				{
					GameObject target = GetTarget(currentTargetIndex_);

					if (target != null)
						e.Renderer.DrawLine(source, target.Position, e.Camera, new Color4(1,0,1, wanderSafeArea_));
				}
			}
		}
	}
}
