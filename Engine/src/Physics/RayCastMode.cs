namespace Engine.Physics
{
	/// <summary>
	/// Enumerates modes of a ray cast.
	/// </summary>
	public enum RayCastMode : int
	{
		/// <summary>
		/// Any hit.
		/// </summary>
		AnyHit			= 0,

		/// <summary>
		/// Closest hit.
		/// </summary>
		ClosestHit		= 1
	}
}
