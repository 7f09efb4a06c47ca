using System;

using Engine.Physics;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Provides data for the collision of a game object with another.
	/// </summary>
	public sealed class CollisionEventArgs : EventArgs
	{
		public CollisionEventArgs(GameObject gameObject, ContactPoint[] contactPoints)
		{
			gameObject_ = gameObject;
			contactPoints_ = contactPoints;
		}

		/// <summary>
		/// Gets the other game object, or null when the other collider belongs to none.
		/// </summary>
		public GameObject GameObject
		{
			get { return gameObject_; }
		}

		/// <summary>
		/// Gets the contact points, seen from the game object that receives the event.
		/// </summary>
		public ContactPoint[] ContactPoints
		{
			get { return contactPoints_; }
		}

		private readonly GameObject gameObject_;
		private readonly ContactPoint[] contactPoints_;
	}
}
