/*
 * Exposes one wheel of a Vehicle as an object whose properties and methods all forward to the
 * owning Vehicle with the wheel's index, so the wheel data lives in the owner and this class keeps
 * no copy. Traction limit, centre, radius and suspension settings show in property grids.
 * Browsable(false) hides the transformation, orientation and position getters and the motor, brake
 * and steering inputs. A wheel is attached to a SpatialObject through LinkedObject or the Link
 * overloads and detached with Unlink.
 */
#region Using directives

using System.ComponentModel;
using Engine.Graphics;
using Engine.Math;
using Engine.ObjectModel;

using TypeConverter = System.ComponentModel.TypeConverter;

#endregion

namespace Engine.Physics
{
	public class VehicleWheel
	{
		private Vehicle owner_;
		private int index_;

		/// <summary>
		/// Internal, so only engine code creates wheel handles; the index is not checked here.
		/// </summary>
		internal VehicleWheel(Vehicle owner, int index)
		{
			owner_ = owner;
			index_ = index;
		}

		public float TractionLimit
		{
			get { return owner_.GetWheelTractionLimit(index_); }
			set { owner_.SetWheelTractionLimit(index_, value); }
		}

		public Vector3 Center
		{
			get { return owner_.GetWheelCenter(index_); }
			set { owner_.SetWheelCenter(index_, value); }
		}

		public float Radius
		{
			get { return owner_.GetWheelRadius(index_); }
			set { owner_.SetWheelRadius(index_, value); }
		}


		/// <summary>
		/// Transformation, orientation and position are read from the owner and have no setter
		/// here.
		/// </summary>
		[Browsable(false)]
		public AffineTransform Transformation { get { return owner_.GetWheelTransformation(index_); } }

		[Browsable(false)]
		public Matrix3 Orientation { get { return owner_.GetWheelOrientation(index_); } }

		[Browsable(false)]
		public Vector3 Position { get { return owner_.GetWheelPosition(index_); } }


		[Browsable(false)]
		public SpatialObject LinkedObject
		{
			get { return owner_.GetWheelLink(index_); }
			// Assigning this property does the same as calling Link with only the object, since
			// both use the owner's two-argument LinkWheel.
			set { owner_.LinkWheel(index_, value); }
		}

		public void Link(SpatialObject spatialObject)
		{ owner_.LinkWheel(index_, spatialObject); }
		/// <summary>
		/// The flags are passed on as given; whether centre and radius are taken from the linked
		/// object is decided by the owner.
		/// </summary>
		public void Link(SpatialObject spatialObject, bool obtainCenter)
		{ owner_.LinkWheel(index_, spatialObject, obtainCenter); }
		public void Link(SpatialObject spatialObject, bool obtainCenter, bool obtainRadius)
		{ owner_.LinkWheel(index_, spatialObject, obtainCenter, obtainRadius); }
		public void Unlink() { owner_.UnlinkWheel(index_); }


		public float SuspensionRestLength
		{
			get { return owner_.GetSuspensionRestLength(index_); }
			set { owner_.SetSuspensionRestLength(index_, value); }
		}

		public float SuspensionTravel
		{
			get { return owner_.GetSuspensionTravel(index_); }
			set { owner_.SetSuspensionTravel(index_, value); }
		}

		public float SuspensionSpringStiffness
		{
			get { return owner_.GetSuspensionSpringStiffness(index_); }
			set { owner_.SetSuspensionSpringStiffness(index_, value); }
		}

		public float SuspensionDamperCompression
		{
			get { return owner_.GetSuspensionDamperCompression(index_); }
			set { owner_.SetSuspensionDamperCompression(index_, value); }
		}

		public float SuspensionDamperRelaxation
		{
			get { return owner_.GetSuspensionDamperRelaxation(index_); }
			set { owner_.SetSuspensionDamperRelaxation(index_, value); }
		}


		/// <summary>
		/// Motor, brake and steering values are hidden from property grids but can still be set
		/// from code.
		/// </summary>
		[Browsable(false)]
		public float MotorForce
		{
			get { return owner_.GetMotorForce(index_); }
			set { owner_.SetMotorForce(index_, value); }
		}

		[Browsable(false)]
		public float BrakeForce
		{
			get { return owner_.GetBrakeForce(index_); }
			set { owner_.SetBrakeForce(index_, value); }
		}

		[Browsable(false)]
		public float SteeringAngle
		{
			get { return owner_.GetSteeringAngle(index_); }
			set { owner_.SetSteeringAngle(index_, value); }
		}
	}
}
