namespace Engine.Physics
{
	/// <summary>
	/// Defines a method to be called on collisions of physical objects.
	/// </summary>
	/// <param name="colliderA">The first collider.</param>
	/// <param name="colliderB">The second collider.</param>
	/// <param name="contactPoints">The list of all collision contact points.</param>
	/// <remarks>
	/// The method must have the same shape as the <see cref="Engine.Physics.CollisionDelegate" /> delegate.
	/// It is of the shape of the <see cref="Engine.Physics.CollisionDelegate" /> delegate.
	/// </remarks>
	public delegate void CollisionDelegate( Collider colliderA, Collider colliderB, ContactPoint[] contactPoints );
}
