using System;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A rotation as a unit quaternion w + xi + yj + zk; it turns a vector v to q v q*.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Quaternion
	{
		internal float x_, y_, z_, w_;

		/// <summary>
		/// Creates a quaternion from its components.
		/// </summary>
		private Quaternion(float x, float y, float z, float w)
		{
			x_ = x;
			y_ = y;
			z_ = z;
			w_ = w;
		}

		/// <summary>
		/// Returns the rotation by an angle in radians about a unit axis, turning the same way
		/// as <see cref="Matrix3.Rotation(Vector3, float)"/>.
		/// </summary>
		private static Quaternion FromAxisAngle(Vector3 axis, float angle)
		{
			float s = (float)System.Math.Sin(angle * 0.5f);
			return new Quaternion(axis.x_ * s, axis.y_ * s, axis.z_ * s, (float)System.Math.Cos(angle * 0.5f));
		}

		/// <summary>
		/// Returns the Hamilton product a b: the rotation b, then a.
		/// </summary>
		private static Quaternion Multiply(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w_ * b.x_ + a.x_ * b.w_ + a.y_ * b.z_ - a.z_ * b.y_,
				a.w_ * b.y_ - a.x_ * b.z_ + a.y_ * b.w_ + a.z_ * b.x_,
				a.w_ * b.z_ + a.x_ * b.y_ - a.y_ * b.x_ + a.z_ * b.w_,
				a.w_ * b.w_ - a.x_ * b.x_ - a.y_ * b.y_ - a.z_ * b.z_);
		}

		/// <summary>
		/// Returns the rotation of <see cref="Matrix3.Rotation(YawPitchRoll)"/>: roll, then
		/// pitch, then yaw.
		/// </summary>
		public static Quaternion FromYawPitchRoll(YawPitchRoll rotation)
		{
			return Multiply(FromAxisAngle(Vector3.UnitY, rotation.yaw_),
				Multiply(FromAxisAngle(Vector3.UnitX, rotation.pitch_), FromAxisAngle(Vector3.UnitZ, rotation.roll_)));
		}

		/// <summary>
		/// Returns the rotation given by Euler angles in their order.
		/// </summary>
		public static Quaternion FromEuler(Euler rotation)
		{
			if (rotation.order_ != EulerOrder.ZXY)
				throw new ArgumentOutOfRangeException("rotation");
			return FromYawPitchRoll(new YawPitchRoll(rotation.y_, rotation.x_, rotation.z_));
		}

		/// <summary>
		/// Returns x, y, z and w separated by single spaces.
		/// </summary>
		public override string ToString()
		{
			return x_ + " " + y_ + " " + z_ + " " + w_;
		}
	}
}
