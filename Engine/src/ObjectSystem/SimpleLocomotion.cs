using System;
using System.ComponentModel;

using Engine.Framework;
using Engine.Math;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Moves its game object as a simple vehicle: a steering force, limited to MaxForce and
	/// smoothed, accelerates the mass; the speed is limited to MaxSpeed, and the object turns to
	/// face where it goes.
	/// </summary>
	public class SimpleLocomotion : Locomotion
	{
		#region Properties (public)

		[Category("Motion")]
		public override float Mass
		{
			get { return mass_; }
			set { mass_ = value; }
		}

		[Browsable(false)]
		public override float Radius
		{
			get { return radius_; }
			set { radius_ = value; }
		}

		[Browsable(false)]
		[NonSerializable]
		public override Vector3 Velocity
		{
			get { return Forward * speed_; }
		}

		[Browsable(false)]
		[NonSerializable]
		public override float Speed
		{
			get { return speed_; }
			set { speed_ = value; }
		}

		[Category("Motion")]
		public override float MaxForce
		{
			get { return maxForce_; }
			set { maxForce_ = value; }
		}

		[Category("Motion")]
		public override float MaxSpeed
		{
			get { return maxSpeed_; }
			set { maxSpeed_ = value; }
		}

		/// <summary>
		/// Gets the curvature of the path, smoothed over recent updates; positive when turning
		/// right.
		/// </summary>
		[Browsable(false)]
		[NonSerializable]
		public float SmoothedCurvature
		{
			get { return smoothedCurvature_; }
		}

		/// <summary>
		/// Gets the turning radius of the smoothed curvature; infinite on a straight path.
		/// </summary>
		[Browsable(false)]
		[NonSerializable]
		public float SmoothedTurningRadius
		{
			get { return smoothedCurvature_ != 0f ? 1f / smoothedCurvature_ : float.PositiveInfinity; }
		}

		#endregion

		#region Methods (public)

		/// <summary>
		/// Applies a steering force over a time: adjusts and limits the force, smooths the
		/// acceleration, integrates velocity and position, and turns the object.
		/// </summary>
		public override void ApplySteeringForce(Vector3 force, float elapsedTime)
		{
			Vector3 clippedForce = Truncate(AdjustSteeringForce(force), maxForce_);
			Vector3 acceleration = mass_ != 0f ? clippedForce / mass_ : Vector3.Zero;
			if (elapsedTime > 0f)
			{
				float smoothRate = System.Math.Max(0.15f, System.Math.Min(0.4f, 9f * elapsedTime));
				smoothedAcceleration_ = smoothedAcceleration_ + (acceleration - smoothedAcceleration_) * smoothRate;
			}
			Vector3 velocity = Truncate(Velocity + smoothedAcceleration_ * elapsedTime, maxSpeed_);
			speed_ = velocity.Magnitude;
			Position = Position + velocity * elapsedTime;
			Orientation = RegenerateOrthonormalBasis(velocity, elapsedTime);
			MeasurePathCurvature(elapsedTime);
		}

		public override void Reset()
		{
			speed_ = 0f;
			smoothedAcceleration_ = Vector3.Zero;
			curvature_ = 0f;
			smoothedCurvature_ = 0f;
			lastPosition_ = Position;
			lastForward_ = Forward;
		}

		#endregion

		#region Methods (protected)

		/// <summary>
		/// Returns the steering force to apply for a raw force; the force itself by default.
		/// </summary>
		protected virtual Vector3 AdjustSteeringForce(Vector3 force)
		{
			return force;
		}

		/// <summary>
		/// Returns the orientation after moving with a velocity: facing the velocity, or the
		/// current orientation when standing still.
		/// </summary>
		protected virtual Matrix3 RegenerateOrthonormalBasis(Vector3 velocity, float elapsedTime)
		{
			return velocity.Magnitude > 0f ? Matrix3.FromForward(velocity) : Orientation;
		}

		/// <summary>
		/// Below maxAdjustedSpeedFactor times MaxSpeed, keeps a force inside a cone around the
		/// forward direction, so that a slow agent cannot steer backward; the cone narrows as the
		/// speed drops (faster for a higher exponent).
		/// </summary>
		protected Vector3 DisallowBackwardSteeringAtLowSpeed(Vector3 force, float maxAdjustedSpeedFactor, float exponent)
		{
			float maxAdjustedSpeed = maxAdjustedSpeedFactor * maxSpeed_;
			float length = force.Magnitude;
			if (speed_ > maxAdjustedSpeed || length == 0f)
				return force;

			float range = maxAdjustedSpeed > 0f ? speed_ / maxAdjustedSpeed : 0f;
			float cosine = 1f - 2f * (float)System.Math.Pow(range, exponent);
			Vector3 forward = Forward;
			if (Vector3.Dot(force / length, forward) >= cosine)
				return force;

			Vector3 perpendicular = force - forward * Vector3.Dot(force, forward);
			float perpendicularLength = perpendicular.Magnitude;
			Vector3 unitPerpendicular = perpendicularLength > 0f ? perpendicular / perpendicularLength : Vector3.Zero;
			float sine = (float)System.Math.Sqrt(System.Math.Max(0f, 1f - cosine * cosine));
			return (forward * cosine + unitPerpendicular * sine) * length;
		}

		protected override void OnGameObjectChanged(EventArgs e)
		{
			base.OnGameObjectChanged(e);
			Reset();
		}

		#endregion

		#region Implementation

		private static Vector3 Truncate(Vector3 vector, float maxLength)
		{
			float length = vector.Magnitude;
			return length > maxLength && length > 0f ? vector * (maxLength / length) : vector;
		}

		/// <summary>
		/// Measures the curvature from the change of direction over the distance moved.
		/// </summary>
		private void MeasurePathCurvature(float elapsedTime)
		{
			if (elapsedTime <= 0f)
				return;
			float distance = Vector3.Distance(lastPosition_, Position);
			Vector3 forward = Forward;
			if (distance > 0f)
			{
				Vector3 change = (lastForward_ - forward) / distance;
				Vector3 lateral = change - forward * Vector3.Dot(change, forward);
				float sign = Vector3.Dot(lateral, Right) < 0f ? 1f : -1f;
				curvature_ = lateral.Magnitude * sign;
				float rate = System.Math.Min(1f, elapsedTime * 4f);
				smoothedCurvature_ += (curvature_ - smoothedCurvature_) * rate;
			}
			lastForward_ = forward;
			lastPosition_ = Position;
		}

		private float mass_ = 1f;
		private float radius_ = 0.5f;
		private float speed_;
		private float maxForce_ = 0.1f;
		private float maxSpeed_ = 1f;
		private Vector3 smoothedAcceleration_;
		private Vector3 lastPosition_;
		private Vector3 lastForward_;
		private float curvature_;
		private float smoothedCurvature_;

		#endregion
	}
}
