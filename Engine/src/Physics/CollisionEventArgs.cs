using System;

namespace Engine.Physics
{

    /// <summary>Provides data used to describe collision events.</summary>
    public sealed class CollisionEventArgs : EventArgs
    {
        #region public methods

        /// <summary>
        /// Initializes a new instance of the <see cref="Engine.Physics.CollisionEventArgs"/> class.
        /// </summary>
        /// <param name="colliderA">The first collider in the collision.</param>
        /// <param name="colliderB">The second collider in the collision.</param>
        /// <param name="contactPoints">The stack of contact points.</param>
        public CollisionEventArgs(Collider colliderA, Collider colliderB, ContactPoint[] contactPoints)
        {
            // The colliders are stored as given, with no null check.
            colliderA_ = colliderA;
            colliderB_ = colliderB;
            // The array is stored by reference and ContactPoints returns that same array. A
            // handler that replaces an element changes what later handlers and the caller see.
            contactPoints_ = contactPoints;
        }
        #endregion

        #region public properties

        /// <summary>
        /// Gets the first collider in the collision.
        /// </summary>
        public Collider ColliderA { get { return colliderA_; } }
        
        /// <summary>
        /// Gets the second collider in the collision.
        /// </summary>
        public Collider ColliderB { get { return colliderB_; } }

        /// <summary>
        /// Gets a collider with the given index.
        /// </summary>
        /// <remarks>
        /// If index is out of range null is returned.
        /// </remarks>
        public Collider GetCollider(int index)
        {
            // Index 0 is ColliderA and index 1 is ColliderB. Any other value, including a negative
            // one, yields null rather than throwing.
            switch (index)
            {
            case 0: return colliderA_;	
            case 1: return colliderB_;	
            default: return null;
            }
        }
        
        /// <summary>
        /// Gets the collection of contact points in this collision.
        /// </summary>
        public ContactPoint[] ContactPoints { get { return contactPoints_; } }

        #endregion

        #region private fields

        Collider colliderA_;

        Collider colliderB_;

        /// <summary>
        /// This array may be null or empty if the caller passes one.
        /// </summary>
        ContactPoint[] contactPoints_;

        #endregion
    }
}
