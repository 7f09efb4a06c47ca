using System;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Names the game object that was added to or removed from a game world.
	/// </summary>
	public sealed class GameObjectEventArgs : EventArgs
	{
		private GameObject gameObject_;

		public GameObjectEventArgs( GameObject gameObject )
		{
			this.gameObject_ = gameObject;
		}

		public GameObject GameObject
		{
			get { return gameObject_; }
		}
	}
}
