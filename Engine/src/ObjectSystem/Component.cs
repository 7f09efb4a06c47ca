using System;
using System.ComponentModel;

using Engine.Framework;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents the base class of the components that are attached to a game object or to a
	/// game world.
	/// </summary>
	[SerializableType]
	public abstract class Component : ComponentBase
	{
		#region Properties (public)

		/// <summary>
		/// Gets the game object or game world this component is attached to, or null.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public ComponentObject Owner
		{
			get { return owner_; }
		}

		/// <summary>
		/// Gets the game object this component is attached to, or null when the component is
		/// attached to a game world or to nothing.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public GameObject GameObject
		{
			get { return owner_ as GameObject; }
		}

		/// <summary>
		/// Gets the game world this component belongs to: the world it is attached to, or the
		/// world of its game object.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public GameWorld GameWorld
		{
			get
			{
				GameObject gameObject = owner_ as GameObject;
				return gameObject != null ? gameObject.GameWorld : owner_ as GameWorld;
			}
		}

		/// <summary>
		/// Gets the components attached to the same owner, this one included, or null when the
		/// component has no owner.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public ComponentObject.ComponentCollection Siblings
		{
			get { return owner_ != null ? owner_.Components : null; }
		}

		#endregion

		#region Background methods (internal)

		/// <summary>
		/// Sets the owner; called by the owner's component collection.
		/// </summary>
		internal void SetOwner(ComponentObject owner)
		{
			owner_ = owner;
			if (!IsDisposed)
				OnGameObjectChanged(EventArgs.Empty);
		}

		internal void RaiseGameWorldChangingEvent()
		{
			if (!IsDisposed)
				OnGameWorldChanging(EventArgs.Empty);
		}

		internal void RaiseGameWorldChangedEvent()
		{
			if (!IsDisposed)
				OnGameWorldChanged(EventArgs.Empty);
		}

		internal void RaiseGameObjectNameChangedEvent(NameChangeEventArgs e)
		{
			if (!IsDisposed)
				OnGameObjectNameChanged(e);
		}

		internal void RaiseGameObjectSpatialObjectChangedEvent()
		{
			if (!IsDisposed)
				OnGameObjectSpatialObjectChanged(EventArgs.Empty);
		}

		internal void RaiseGameObjectModelChangedEvent()
		{
			if (!IsDisposed)
				OnGameObjectModelChanged(EventArgs.Empty);
		}

		internal void RaiseGameObjectColliderChangedEvent()
		{
			if (!IsDisposed)
				OnGameObjectColliderChanged(EventArgs.Empty);
		}

		internal void RaiseCollisionEvent(CollisionEventArgs e)
		{
			if (!IsDisposed && !Disposing)
				OnCollision(e);
		}

		#endregion

		#region Event handlers (protected)

		/// <summary>
		/// Passes the start event on to <see cref="OnStart(EventArgs)"/>, the form components
		/// override.
		/// </summary>
		protected sealed override void OnStart(StartEventArgs e)
		{
			OnStart((EventArgs)e);
		}

		/// <summary>
		/// Event handler for the OnStart event.
		/// </summary>
		protected virtual void OnStart(EventArgs e) { }

		/// <summary>
		/// Passes the draw helper event on to <see cref="OnDrawHelper(RenderEventArgs)"/> with the
		/// renderer and camera it draws with.
		/// </summary>
		protected override void OnDrawHelper(DebugDrawEventArgs e)
		{
			OnDrawHelper(new RenderEventArgs(e.Renderer, e.Projector as Graphics.Camera));
		}

		/// <summary>
		/// Event handler for the OnDrawHelper event, drawing with a renderer and a camera.
		/// </summary>
		protected virtual void OnDrawHelper(RenderEventArgs e) { }

		/// <summary>
		/// Called after the component has been attached to or detached from an owner.
		/// </summary>
		protected virtual void OnGameObjectChanged(EventArgs e) { }

		/// <summary>
		/// Called before the game world of the component changes.
		/// </summary>
		protected virtual void OnGameWorldChanging(EventArgs e) { }

		/// <summary>
		/// Called after the game world of the component has changed.
		/// </summary>
		protected virtual void OnGameWorldChanged(EventArgs e) { }

		/// <summary>
		/// Called after the game object of the component has been renamed.
		/// </summary>
		protected virtual void OnGameObjectNameChanged(NameChangeEventArgs e) { }

		/// <summary>
		/// Called after the spatial object of the game object has changed.
		/// </summary>
		protected virtual void OnGameObjectSpatialObjectChanged(EventArgs e) { }

		/// <summary>
		/// Called after the model of the game object has changed.
		/// </summary>
		protected virtual void OnGameObjectModelChanged(EventArgs e) { }

		/// <summary>
		/// Called after the collider of the game object has changed.
		/// </summary>
		protected virtual void OnGameObjectColliderChanged(EventArgs e) { }

		/// <summary>
		/// Called when the game object of the component collides.
		/// </summary>
		protected virtual void OnCollision(CollisionEventArgs e) { }

		/// <summary>
		/// Called when the component is suspended.
		/// </summary>
		protected virtual void OnSuspended(EventArgs e) { }

		/// <summary>
		/// Called when the component resumes after a suspension.
		/// </summary>
		protected virtual void OnResume(EventArgs e) { }

		#endregion

		#region Fields

		private ComponentObject owner_;

		#endregion
	}
}
