using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A rotation as angles in radians: roll about Z, then pitch about X, then yaw about Y.
	/// The forward direction (+Z) of a rotated frame is (cos p · sin y, -sin p, cos p · cos y):
	/// positive yaw turns it toward +X, positive pitch turns it down.
	/// </summary>
	[TypeConverter(typeof(ValueTypeConverter))]
	[StructLayout(LayoutKind.Sequential)]
	public struct YawPitchRoll
	{
		internal float yaw_, pitch_, roll_;

		/// <summary>
		/// Creates a rotation from its angles in radians.
		/// </summary>
		public YawPitchRoll(float yaw, float pitch, float roll)
		{
			yaw_ = yaw;
			pitch_ = pitch;
			roll_ = roll;
		}

		/// <summary>
		/// Gets or sets the angle about Y.
		/// </summary>
		public float Yaw { get { return yaw_; } set { yaw_ = value; } }

		/// <summary>
		/// Gets or sets the angle about X.
		/// </summary>
		public float Pitch { get { return pitch_; } set { pitch_ = value; } }

		/// <summary>
		/// Gets or sets the angle about Z.
		/// </summary>
		public float Roll { get { return roll_; } set { roll_ = value; } }

		/// <summary>
		/// Returns the yaw and pitch that turn +Z to the given direction, with no roll.
		/// </summary>
		public static YawPitchRoll FromForward(Vector3 forward)
		{
			float horizontal = (float)System.Math.Sqrt(forward.x_ * forward.x_ + forward.z_ * forward.z_);
			return new YawPitchRoll((float)System.Math.Atan2(forward.x_, forward.z_), (float)System.Math.Atan2(-forward.y_, horizontal), 0);
		}

		/// <summary>
		/// Returns the unit direction that this rotation turns +Z to.
		/// </summary>
		public Vector3 ToForward()
		{
			float cp = (float)System.Math.Cos(pitch_);
			return new Vector3(cp * (float)System.Math.Sin(yaw_), -(float)System.Math.Sin(pitch_), cp * (float)System.Math.Cos(yaw_));
		}

		/// <summary>
		/// Tells whether the two values are equal, comparing exactly.
		/// </summary>
		public static bool operator ==(YawPitchRoll a, YawPitchRoll b)
		{
			return a.yaw_ == b.yaw_ && a.pitch_ == b.pitch_ && a.roll_ == b.roll_;
		}

		/// <summary>
		/// Tells whether the two values differ.
		/// </summary>
		public static bool operator !=(YawPitchRoll a, YawPitchRoll b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Tells whether obj is a YawPitchRoll equal to this one.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is YawPitchRoll && this == (YawPitchRoll)obj;
		}

		/// <summary>
		/// Returns a hash code that agrees with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return yaw_.GetHashCode() ^ (pitch_.GetHashCode() << 7) ^ (roll_.GetHashCode() << 14);
		}

		/// <summary>
		/// Returns yaw, pitch and roll separated by single spaces.
		/// </summary>
		public override string ToString()
		{
			return yaw_ + " " + pitch_ + " " + roll_;
		}
	}
}
