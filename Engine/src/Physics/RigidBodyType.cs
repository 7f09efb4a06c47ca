namespace Engine.Physics
{
	/// <summary>
	/// Specifies type of a rigid body.
	/// </summary>
	public enum RigidBodyType
	{
		/// <summary>
		/// Static body.
		/// </summary>
		Static		= 0,

		/// <summary>
		/// Kinematic body.
		/// </summary>
		Kinematic	= 1,

		/// <summary>
		/// Dynamic body.
		/// </summary>
		Dynamic		= 2
	}
}
