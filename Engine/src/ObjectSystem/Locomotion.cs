/*
 * Sets out what a steering component on a GameObject must provide. Derived classes supply mass,
 * radius, velocity, speed and the force and speed limits, and apply a steering force on each step.
 * This base class forwards position and orientation to the owning GameObject. Each transform
 * getter has a fallback for a detached component: identity, a unit axis or zero. Each setter does
 * nothing until a GameObject is present. PredictFuturePosition joins the two halves by
 * extrapolating from the forwarded position with the derived velocity.
 */
using System.ComponentModel;

using Engine.Framework;
using Engine.Math;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Base class for <see cref="GameObject"/> components that provide 
	/// "Craig Reynold" Steering behaviors to a <see cref="GameObject"/>.
	/// </summary>
	[GameObjectComponent]
	[Category( "Steering" )]
	public abstract class Locomotion : Component
	{
		#region Public Properties
		#region Steering Properties

		[Category( "Motion" )]
		public abstract float Mass
		{
			get;
			set;
		}

		[Browsable( false )]
		public abstract float Radius
		{
			get;
			set;
		}

		/// <summary>
		/// Velocity is read-only in this contract, so callers change motion through
		/// ApplySteeringForce or Speed rather than by assigning it.
		/// </summary>
		[Browsable( false )]
		[NonSerializable]
		public abstract Vector3 Velocity
		{
			get;
		}

		[Browsable( false )]
		[NonSerializable]
		public abstract float Speed
		{
			get;
			set;
		}

		[Category( "Motion" )]
		public abstract float MaxForce
		{
			get;
			set;
		}

		[Category( "Motion" )]
		public abstract float MaxSpeed
		{
			get;
			set;
		}

		#endregion
		#region Transformational Properties

		/// <summary>
		/// While detached, this returns identity and drops writes, so a transformation assigned
		/// before attachment is lost.
		/// </summary>
		[Browsable( false )]
		[NonSerializable]
		public AffineTransform Transformation
		{
			get
			{
				return GameObject != null ? GameObject.Transformation : AffineTransform.Identity;
			}
			set
			{
				if ( GameObject != null )
				{
					GameObject.Transformation = value;
				}
			}
		}

		[Browsable( false )]
		[NonSerializable]
		public Matrix3 Orientation
		{
			get
			{
				return GameObject != null ? GameObject.Orientation : Matrix3.Identity;
			}
			set
			{
				if ( GameObject != null )
				{
					GameObject.Orientation = value;
				}
			}
		}

		/// <summary>
		/// Right, Up and Forward fall back to +X, +Y and +Z, the axes of the identity orientation
		/// that Orientation returns when detached, so both views agree.
		/// </summary>
		[Browsable( false )]
		[NonSerializable]
		public Vector3 Right
		{
			get
			{
				return GameObject != null ? GameObject.Right : Vector3.UnitX;
			}
		}

		[Browsable( false )]
		[NonSerializable]
		public Vector3 Up
		{
			get
			{
				return GameObject != null ? GameObject.Up : Vector3.UnitY;
			}
		}

		[Browsable( false )]
		[NonSerializable]
		public Vector3 Forward
		{
			get
			{
				return GameObject != null ? GameObject.Forward : Vector3.UnitZ;
			}
		}

		[Browsable( false )]
		[NonSerializable]
		public Vector3 Position
		{
			get
			{
				return GameObject != null ? GameObject.Position : Vector3.Zero;
			}
			set
			{
				if ( GameObject != null )
				{
					GameObject.Position = value;
				}
			}
		}

		#endregion
		#endregion
		#region Public Methods
		#region Steering Methods

		/// <summary>
		/// Implementations receive the force and the length of the step. How Mass, MaxForce and
		/// MaxSpeed limit the result is left to them.
		/// </summary>
		public abstract void ApplySteeringForce( Vector3 force, float elapsedTime );

		/// <summary>
		/// The default does nothing. Override it to clear whatever motion state a derived class
		/// keeps.
		/// </summary>
		public virtual void Reset()
		{ }

		public virtual Vector3 PredictFuturePosition( float predictionTime )
		{
			// This is linear extrapolation at constant velocity. For example, position (0,0,0) and
			// velocity (2,0,0) with predictionTime 1.5 give (3,0,0). A detached component starts
			// from Vector3.Zero.
			return Position + Velocity * predictionTime;
		}

		#endregion
		#endregion
	}
}
