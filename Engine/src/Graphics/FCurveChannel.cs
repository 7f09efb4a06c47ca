namespace Engine.Graphics
{
	/// <summary>
	/// Identifies the channel a function curve animates.
	/// </summary>
	public enum FCurveChannel : int
	{
		/// <summary>Rotation as Euler angles.</summary>
		RotationEuler = 0,

		/// <summary>Rotation as yaw, pitch and roll.</summary>
		RotationYawPitchRoll = 1,

		/// <summary>Rotation as a quaternion.</summary>
		RotationQuaternion = 2
	}
}
