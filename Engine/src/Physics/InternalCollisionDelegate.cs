using System;

namespace Engine.Physics
{
	/// <summary>
	/// The collision callback the native dynamics world calls: the two colliders and an array of
	/// <paramref name="nContactPoints"/> contact points.
	/// </summary>
	internal delegate void InternalCollisionDelegate( IntPtr colliderA, IntPtr colliderB, IntPtr contactPoints, int nContactPoints );
}
