using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

using Engine;
using Engine.Framework;
using Engine.Graphics;
using Engine.Math;
using Engine.ObjectSystem;
using Engine.Physics;
using Category = Engine.Framework.DebugCategory;

namespace ReefShot.ObjectSystem
{
	/// <summary>
	/// Physics for human diving in water.
	/// </summary>
	[GameObjectComponent()]
	public class DivingPhysics : Locomotion
	{
		private const float gravityOfEarth_ = 9.80665f;
		private const float waterDensity_ = 998.2071f;
		private const float humanBodyDensity_ = 1010f;
		private const float dragCoefficientForward_ = 1f;
		private const float dragCoefficientBackward_ = 2.5f;
		private const float angularDragCoefficient_ = 2f;
		private const float standardAtmosphericPressure_ = 1.01325f;
		private const CollisionCategories collisionCategory_ = CollisionCategories.Player;
		private const CollisionCategories collisionMask_ = ~CollisionCategories.Projectile;
		private const float simulationThreshold_ = 0.1f;
		private const int nPenetrationLoopsMax_ = 5;

		private Ghost ghost_;
		private float width_ = 0.5f;
		private float height_ = 2f;
		private float weight_ = 100f;
		private Vector3 velocity_;
		private float speed_;
		private float maxForce_ = 700f;
		private float maxSpeed_ = 2.5f;
		private float pitchLimit_ = 80 * MathHelper.Pi / 180f;
		private YawPitchRoll rotation_;
		private Vector2 angularVelocity_;
		private float cylinderVolume_ = 48f;
		private float nominalCylinderPressure_ = 220f;
		private float availableCylinderPressure_ = 220f;


		/// <summary>
		/// Initializes a new instance of the <see cref="DivingPhysics"/> class.
		/// </summary>
		public DivingPhysics() : base()
		{
			// The collision sphere's radius is half the height, set once here; later changes to
			// Height or Radius do not resize it.
			Shape shape = new Shape(new Sphere(Vector3.Zero, height_ * 0.5f));
			ghost_ = new Ghost("ReefShot.ObjectSystem.DivingPhysics.Ghost", shape);
			ghost_.CollisionCategory = (int)collisionCategory_;
			ghost_.CollisionMask = (int)collisionMask_;
			// The ghost only reports contacts; RecoverFromPenetration moves it out of other
			// colliders instead of the dynamics world.
			ghost_.CollisionResponse = false;
			// The shape is released here after the ghost is built.
			shape.Dispose();
		}

		/// <summary>
		/// Releases unmanaged and optionally managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && ghost_ != null)
			{
				// Owner
				if (ghost_.HasOwner)
				{
					// The ghost is taken out of its owning collider list before it is disposed, so
					// that list holds no disposed ghost.
					ghost_.Owner.Colliders.Remove(ghost_);
				}
				// Dispose
				ghost_.Dispose();
				ghost_ = null;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Gets the ghost.
		/// </summary>
		/// <value>
		/// The ghost.
		/// </value>
		[Browsable(false)]
		[NonSerializable()]
		public Ghost Ghost
		{
			get { return ghost_; }
		}

		/// <summary>
		/// Gets or sets the width in meters of the human body approximation.
		/// </summary>
		/// <value>
		/// The width.
		/// </value>
		[DefaultValue(0.5f)]
		[Category("Human Body")]
		[ReadOnly(true)]
		public float Width
		{
			get { return width_; }
			set { width_ = Math.Max(value, 0f); }
		}

		/// <summary>
		/// Gets or sets the height in meters of the human body approximation.
		/// </summary>
		/// <value>
		/// The height.
		/// </value>
		[Category("Human Body")]
		[DefaultValue(2f)]
		[ReadOnly(true)]
		public float Height
		{
			get { return height_; }
			set { height_ = Math.Max(value, 0f); }
		}

		/// <summary>
		/// Gets or sets the weight in kilogrammes.
		/// </summary>
		/// <value>
		/// The weight.
		/// </value>
		[Category("Human Body")]
		[ReadOnly(true)]
		[DefaultValue(100f)]
		public override float Mass
		{
			get { return weight_; }
			set { weight_ = Math.Max(value, 0f); }
		}

		/// <summary>
		/// Gets or sets the radius in meters of the bounding cylinder.
		/// </summary>
		/// <value>
		/// The radius.
		/// </value>
		[Browsable(false)]
		[NonSerializable()]
		public override float Radius
		{
			get { return height_ * 0.5f; }
			set { height_ = Math.Max(value * 2f, 0f); }
		}

		/// <summary>
		/// Gets the velocity in meters a second.
		/// </summary>
		/// <value>
		/// The velocity.
		/// </value>
		[Browsable(false)]
		[NonSerializable()]
		public override Vector3 Velocity
		{
			get { return velocity_; }
		}

		/// <summary>
		/// Gets or sets the speed in meters a second.
		/// </summary>
		/// <value>
		/// The speed.
		/// </value>
		[Browsable(false)]
		[NonSerializable()]
		public override float Speed
		{
			get { return speed_; }
			set
			{
				// The velocity is rescaled and its direction kept; with zero velocity there is no
				// direction to keep.
				velocity_.Length = value;
				speed_ = value;
			}
		}

		/// <summary>
		/// Gets or sets the maximum force in newtons.
		/// </summary>
		/// <value>
		/// The maximum force.
		/// </value>
		[Browsable(false)]
		[NonSerializable()]
		public override float MaxForce
		{
			get { return maxForce_; }
			set { maxForce_ = value; }
		}

		/// <summary>
		/// Gets or sets the maximum speed in meters a second.
		/// </summary>
		/// <value>
		/// The maximum speed.
		/// </value>
		[Browsable(false)]
		[NonSerializable()]
		public override float MaxSpeed
		{
			get { return maxSpeed_; }
			set { maxSpeed_ = value; }
		}

		/// <summary>
		/// Gets the gravity force in newtons.
		/// </summary>
		/// <value>
		/// The gravity force.
		/// </value>
		[Browsable(false)]
		[NonSerializable()]
		public Vector3 GravityForce
		{
			get { return Project.Configuration.Gravity * Mass; }
		}

		/// <summary>
		/// Gets the buoyancy force in newtons.
		/// </summary>
		/// <value>
		/// The buoyancy force.
		/// </value>
		[Browsable(false)]
		[NonSerializable()]
		public Vector3 BuoyancyForce
		{
			// Mass scaled by the water to body density ratio gives the mass of displaced water, so
			// buoyancy is slightly below gravity; with 100 kg, 998.2071 / 1010 gives about 98.83
			// kg of lift, leaving a net sink of about 1.17 kg.
			get { return -Project.Configuration.Gravity * (Mass * waterDensity_ / humanBodyDensity_); }
		}

		/// <summary>
		/// Gets the drag force in newtons.
		/// </summary>
		/// <value>
		/// The drag force.
		/// </value>
		[Browsable(false)]
		[NonSerializable()]
		public Vector3 DragForce
		{
			get
			{
				if (speed_ == 0f)
				{
					return Vector3.Zero;
				}
				// Angle
				Vector3 axis = Vector3.Normalize(Velocity);
				// The dot product is clamped before Acos because rounding can push it just outside
				// [-1, 1], which would make Acos return NaN.
				float angle = (float)Math.Acos(Functions.Clamp(Vector3.Dot(Forward, axis), -1f, 1f));
				// Within 54 degrees of facing, the body meets the water head first with the
				// width-by-width cross section; otherwise it presents the width-by-height side
				// with the higher coefficient.
				bool front = (angle <= 0.9424779f); // 54 degrees, back or front
				// Drag
				float area = front ? width_ * width_ : width_ * height_;
				float cDrag = front ? dragCoefficientForward_ : dragCoefficientBackward_;
				// Quadratic drag 0.5 * rho * v^2 * Cd * A, pointing against the motion; at 2.5 m/s
				// head first this is 0.5 * 998.2 * 6.25 * 1 * 0.25, about 780 N.
				return -axis * (0.5f * waterDensity_ * speed_ * speed_ * cDrag * area);
			}
		}

		/// <summary>
		/// Gets the pitch limit in radians.
		/// </summary>
		/// <value>
		/// The pitch limit.
		/// </value>
		[RightAngle()]
		[TypeConverter(typeof(DegreeConverter))]
		[Category("Angle Limit")]
		[ReadOnly(true)]
		[DefaultValue(80 * MathHelper.Pi / 180f)]
		[Editor(@"Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", typeof(UITypeEditor))]
		public float PitchLimit
		{
			get { return pitchLimit_; }
			set { pitchLimit_ = value; }
		}

		/// <summary>
		/// Gets the rotation in radians.
		/// </summary>
		/// <value>
		/// The rotation.
		/// </value>
		[Browsable(false)]
		[NonSerializable()]
		public YawPitchRoll Rotation
		{
			get { return rotation_; }
		}

		/// <summary>
		/// Gets the depth in meters.
		/// </summary>
		/// <value>
		/// The depth.
		/// </value>
		[Browsable(false)]
		[NonSerializable()]
		public float Depth
		{
			get
			{
				float seaLevel = 0f;
				LevelManager levelManager = GameWorld != null ? GameWorld.Components.TryGetItemOfType<LevelManager>() : null;
				if (levelManager != null)
				{
					seaLevel = levelManager.SeaLevel;
				}
				if (GameObject != null)
				{
					// Depth is measured down from sea level and is zero at or above the surface,
					// so ambient pressure never drops below atmospheric.
					seaLevel = Math.Max(seaLevel - GameObject.Position.Y, 0f);
				}
				return seaLevel;
			}
		}

		/// <summary>
		/// Gets the ambient pressure in bars.
		/// </summary>
		/// <value>
		/// The ambient pressure.
		/// </value>
		/// <remarks>
		/// 1 bar = unit of pressure = 100 kPa
		/// </remarks>
		[Browsable(false)]
		[NonSerializable()]
		public float AmbientPressure
		{
			// Hydrostatic pressure rho * g * depth in pascals, times 0.00001 to give bars, plus
			// surface pressure; 10 m gives about 0.98 + 1.01 = 1.99 bar.
			get { return Depth * gravityOfEarth_ * waterDensity_ * 0.00001f + standardAtmosphericPressure_; }
		}

		/// <summary>
		/// Gets or sets the cylinder's volume in litres.
		/// </summary>
		/// <value>
		/// The cylinder volume.
		/// </value>
		[Category("Cylinder")]
		public float CylinderVolume
		{
			get { return cylinderVolume_; }
			set { cylinderVolume_ = Math.Max(value, 0f); }
		}

		/// <summary>
		/// Gets or sets the cylinder's nominal pressure in bars.
		/// </summary>
		/// <value>
		/// The cylinder nominal pressure.
		/// </value>
		[Category("Cylinder")]
		[DefaultValue(220f)]
		[ReadOnly(true)]
		public float NominalCylinderPressure
		{
			get { return nominalCylinderPressure_; }
			set { nominalCylinderPressure_ = Math.Max(value, 0f); }
		}

		/// <summary>
		/// Gets or sets the cylinder's available pressure in bars.
		/// </summary>
		/// <value>
		/// The cylinder available pressure.
		/// </value>
		[Browsable(false)]
		[NonSerializable()]
		public float AvailableCylinderPressure
		{
			get { return availableCylinderPressure_; }
			set { availableCylinderPressure_ = Math.Max(value, 0f); }
		}

		/// <summary>
		/// Resets the physics to the initial state.
		/// </summary>
		public override void Reset()
		{
			velocity_ = Vector3.Zero;
			speed_ = 0f;
		}

		/// <summary>
		/// Applies the steering force.
		/// </summary>
		/// <param name="force">The force in newtons.</param>
		/// <param name="elapsedTime">The elapsed time, in seconds.</param>
		public override void ApplySteeringForce(Vector3 force, float elapsedTime)
		{
			// The step is split into sub-steps of at most simulationThreshold_ seconds so the drag
			// and buoyancy terms stay stable; for example 0.25 s gives Ceiling(2.5) = 3 steps of
			// 0.1, 0.1 and 0.05 s. At least one step always runs, even for zero elapsed time.
			int iterations = (int)Math.Ceiling(elapsedTime / simulationThreshold_);
			iterations = Math.Max(iterations, 1);
			for (int i = 0; i < iterations; i++)
			{
				// Velocity verlet
				float deltaTime = Math.Min(elapsedTime, simulationThreshold_);
				// After the last sub-step this goes negative, and that value is what
				// RecoverFromPenetration receives.
				elapsedTime -= simulationThreshold_;
				// Acceleration
				Vector3 a = (force + GravityForce + BuoyancyForce + DragForce) / Mass;
				// Velocity is advanced first and the new velocity moves the position, so a change
				// in force shows in position within the same step.
				Vector3 v1 = Velocity + a * deltaTime;
				Vector3 p1 = Position + v1 * deltaTime;
				// The position is clamped to the level before the ghost is moved, so penetration
				// recovery starts from a point inside the bounds.
				ClampToLevelLimits(ref p1, ref v1);
				if (Debug.Category == Category.Player)
				{
					Debug.WriteLine("Force={0:0.00} Speed={1:0.00}", force.Length, v1.Length);
				}
				// Update ghost
				ghost_.Position = p1;
				int nPenetrationLoops = 0;
				// Each pass pushes the ghost out along the contact normals; the loop is capped at
				// nPenetrationLoopsMax_ passes so a wedged diver cannot stall the frame, and
				// whatever position is reached is then kept.
				while (RecoverFromPenetration(elapsedTime))
				{
					if (++nPenetrationLoops >= nPenetrationLoopsMax_)
					{
						break;
					}
				}
				// Update object
				Position = ghost_.Position;
				// The velocity kept is the one before penetration recovery; only the position is
				// changed by collisions.
				velocity_ = v1;
				speed_ = v1.Length;
				if (Debug.Category == Category.Player && nPenetrationLoops > 0)
				{
					Debug.WriteLine("PenetrationLoops={0}{1}", nPenetrationLoops, nPenetrationLoops >= nPenetrationLoopsMax_ ? " (could not recover)" : string.Empty);
				}
			}
		}

		/// <summary>
		/// Applies the angular force.
		/// </summary>
		/// <param name="force">The force in radians a second squared.</param>
		/// <param name="elapsedTime">The elapsed time, in seconds.</param>
		public void ApplyAngularForce(Vector2 force, float elapsedTime)
		{
			// Angular drag is linear in angular velocity, so it slows turning without ever
			// reversing it.
			float angularSpeed = angularVelocity_.Magnitude;
			Vector2 drag = angularSpeed > 0f ? -Vector2.Normalize(angularVelocity_) * (angularSpeed * angularDragCoefficient_) : Vector2.Zero;
			// Angular acceleration, X = Yaw, Y = Pitch
			Vector2 a = force + drag;
			// Angular velocity
			Vector2 v1 = angularVelocity_;
			v1 += a * elapsedTime;
			// Angle
			YawPitchRoll r1 = rotation_;
			r1.Yaw += v1.X * elapsedTime;
			r1.Pitch += v1.Y * elapsedTime;
			// Clamp
			YawPitchRoll r2 = r1;
			r2.Pitch = Functions.Clamp(r2.Pitch, -pitchLimit_, pitchLimit_);
			// When pitch hits the limit, the angular velocity is rebuilt from the angle actually
			// moved, so the diver does not keep turning into the limit; a zero elapsed time stops
			// it instead of dividing by zero.
			if (r2 != r1)
			{
				v1.X = elapsedTime > 0f ? (r2.Yaw - rotation_.Yaw) / elapsedTime : 0f;
				v1.Y = elapsedTime > 0f ? (r2.Pitch - rotation_.Pitch) / elapsedTime : 0f;
			}
			// Update
			rotation_ = r2;
			angularVelocity_ = v1;
			// Update object
			GameObject.Rotation = rotation_;
		}

		/// <summary>
		/// Applies the gas consumption.
		/// </summary>
		/// <param name="rate">The breathing rate in litres a second (at ambient pressure).</param>
		/// <param name="elapsedTime">The elapsed time, in seconds.</param>
		public void ApplyGasConsumption(float rate, float elapsedTime)
		{
			// Surface-equivalent gas use grows with ambient pressure; dividing by the cylinder
			// volume turns it into a pressure drop. The setter stops the result at zero, while a
			// cylinder volume of zero gives an infinite drop.
			float gasConsumed = rate * elapsedTime * AmbientPressure;
			AvailableCylinderPressure -= gasConsumed / cylinderVolume_;
			if (Debug.Category == Category.Player)
			{
				Debug.WriteLine("BreathingRate={0:0.00} Depth={1:0.00} AmbientPressure={2:0.00} AvailableCylinderPressure={3:0.00}", rate, Depth, AmbientPressure, AvailableCylinderPressure);
			}
		}

		/// <summary>
		/// Regenerates the cylinder.
		/// </summary>
		public void FillUpCylinder()
		{
			AvailableCylinderPressure = NominalCylinderPressure;
		}

		/// <summary>
		/// Raises the <see cref="OnGameWorldChanging"/> event.
		/// </summary>
		/// <param name="e">Event data.</param>
		protected override void OnGameWorldChanging(EventArgs e)
		{
			base.OnGameWorldChanging(e);
			// Remove from game
			if (GameWorld != null)
			{
				// Ghost
				GameWorld.DynamicsWorld.Colliders.Remove(ghost_);
			}
		}

		/// <summary>
		/// Raises the <see cref="OnGameWorldChanged"/> event.
		/// </summary>
		/// <param name="e">Event data.</param>
		protected override void OnGameWorldChanged(EventArgs e)
		{
			base.OnGameWorldChanged(e);
			// Add to game
			if (GameWorld != null)
			{
				// Ghost
				GameWorld.DynamicsWorld.Colliders.Add(ghost_);
			}
		}

		/// <summary>
		/// Raises the <see cref="Load"/> event.
		/// </summary>
		/// <param name="e">An <see cref="LoadEventArgs"/> that contains the event data.</param>
		protected override void OnLoad(LoadEventArgs e)
		{
			base.OnLoad(e);
			ghost_.Position = GameObject.Position;
			rotation_ = GameObject.Rotation;
			// The loaded rotation is brought within the pitch limit with roll removed, because
			// ApplyAngularForce only ever changes yaw and pitch.
			if (rotation_.Pitch < -pitchLimit_ || rotation_.Pitch > pitchLimit_ || rotation_.Roll != 0f)
			{
				rotation_.Pitch = Functions.Clamp(rotation_.Pitch, -pitchLimit_, pitchLimit_);
				rotation_.Roll = 0f;
				GameObject.Rotation = rotation_;
			}
		}

		/// <summary>
		/// Raises the <see cref="Start"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnStart(EventArgs e)
		{
			base.OnStart(e);
		}

		/// <summary>
		/// Clamps the specified vector to level limits.
		/// </summary>
		/// <param name="newPosition">The new position in meters.</param>
		/// <param name="newVelocity">The new velocity in meters a second.</param>
		private void ClampToLevelLimits(ref Vector3 newPosition, ref Vector3 newVelocity)
		{
			Vector3 position = Position;
			LevelManager levelManager;
			// Clamping is skipped when the position has not moved or when the world has no
			// LevelManager. Only the top edge of Y is limited, held half a body height below the
			// top of the bounds, and there is no floor.
			if (position != newPosition && GameWorld != null && (levelManager = GameWorld.Components.TryGetItemOfType<LevelManager>()) != null)
			{
				AxisAlignedBox bounds = levelManager.Bounds;
				float maxY = bounds.Maximum.Y - height_ * 0.5f;
				if (Debug.Category == Category.Player)
				{
					if (newPosition.X < bounds.Minimum.X || newPosition.X > bounds.Maximum.X || newPosition.Y > maxY || newPosition.Z < bounds.Minimum.Z || newPosition.Z > bounds.Maximum.Z)
					{
						Debug.WriteLine("Level limit");
					}
				}
				// X
				if (newPosition.X < bounds.Minimum.X)
				{
					newPosition.X = bounds.Minimum.X;
					// Velocity on a clamped axis is zeroed so the next step does not push against
					// the wall again.
					newVelocity.X = 0f;
				}
				else if (newPosition.X > bounds.Maximum.X)
				{
					newPosition.X = bounds.Maximum.X;
					newVelocity.X = 0f;
				}
				// Y
				if (newPosition.Y > maxY)
				{
					newPosition.Y = maxY;
					newVelocity.Y = 0f;
				}
				// Z
				if (newPosition.Z < bounds.Minimum.Z)
				{
					newPosition.Z = bounds.Minimum.Z;
					newVelocity.Z = 0f;
				}
				else if (newPosition.Z > bounds.Maximum.Z)
				{
					newPosition.Z = bounds.Maximum.Z;
					newVelocity.Z = 0f;
				}
			}
		}

		/// <summary>
		/// Determines whether this instance is penetrating.
		/// </summary>
		/// <param name="elapsedTime">The elapsed time, in seconds.</param>
		/// <returns>
		///   <c>true</c> if this instance is penetrating; otherwise, <c>false</c>.
		/// </returns>
		private bool RecoverFromPenetration(float elapsedTime)
		{
			Vector3 position = ghost_.Position;
			bool penetration = false;
			// Offsets
			List<Vector3> offsets = null;
			List<float> weights = null;
			ghost_.DispatchCollisions(delegate(Collider colliderA, Collider colliderB, ContactPoint[] contactPoints)
			{
				foreach (ContactPoint contactPoint in contactPoints)
				{
					if (Debug.Category == Category.Player)
					{
						Debug.WriteLine("ContactPoint {0} distance={1:0.00000} normal={2:0.00}", colliderB.Name, contactPoint.Distance, contactPoint.WorldNormal);
					}
					float distance = contactPoint.Distance;
					// Penetration
					if (distance < -0.000001f)
					{
						float weight = -distance;
						penetration = true;
						if (offsets == null)
						{
							offsets = new List<Vector3>();
						}
						if (weights == null)
						{
							weights = new List<float>();
						}
						offsets.Add(contactPoint.WorldNormal);
						weights.Add(weight);
					}
				}
			});
			// Recover
			if (penetration)
			{
				for (int i = 0; i < offsets.Count; i++)
				{
					// Each normal is weighted by its depth divided by the number of contacts, so
					// several contacts share a single push instead of stacking up.
					position += offsets[i] * (weights[i] / weights.Count);
				}
				ghost_.Position = position;
			}
			return penetration;
		}
	}
}
