using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Engine.Math;
using Engine.Framework;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Provides the ability to listen to sounds in the environment.
	/// </summary>
	[GameObjectComponent]
	[Category( "Audio" )]
	public class AudioListener : Component
	{
		private Engine.Audio.Listener listener_;

		#region Properties

		/// <summary>
		/// Gets the audio listener.
		/// </summary>
		[Browsable( false )]
		[NonSerializable]
		public Engine.Audio.Listener Listener
		{
			get { return listener_; }
		}

		bool active_ = true;
		/// <summary>
		/// Gets or sets whether the listener is the desired listener.
		/// </summary>
		[Category( "Activation" )]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool Active
		{
			get
			{
				// While attached, the environment decides which listener is active, so the cached
				// flag is refreshed from it; detached, the last requested value is returned.
				if( GameWorld != null )
					active_ = ( GameWorld.Environment.ActiveListener == listener_ );

				return active_;
			}
			set
			{
				active_ = value;

				// Setting false never clears the environment's active listener; only setting true
				// takes effect, and only while attached.
				if( GameWorld != null && active_ == true )
					GameWorld.Environment.ActiveListener = listener_;
			}
		}


		#endregion

		#region Construction

		/// <summary>
		/// Constructor.
		/// </summary>
		public AudioListener()
		{
			listener_ = new Engine.Audio.Listener( "AudioListener.Listener" );
		}

		#endregion

		#region Disposable

		/// <summary>
		/// Releases resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && listener_ != null )
			{
				if( GameWorld != null )
				{
					GameWorld.Environment.Listeners.Remove( listener_ );
					if( GameWorld.Environment.ActiveListener == listener_ )
						GameWorld.Environment.ActiveListener = null;
				}

				listener_.Dispose();
				listener_ = null;
			}

			base.Dispose( disposing );
		}

		#endregion

		#region Methods

		/// <summary>
		/// Makes this listener active.
		/// </summary>
		public void Activate()
		{
			this.Active = true;
		}

		#endregion

		#region Events

		/// <summary>
		/// Called when the component's <see cref="Component.GameObject"/> has change.
		/// </summary>
		protected override void OnGameObjectChanged( EventArgs e )
		{
			base.OnGameObjectChanged( e );

			if( GameObject != null )
			{
				// Copies name, transform and velocity at once so the listener is correct before
				// the first late update.
				listener_.Name = GameObject.Name;
				listener_.Transformation = GameObject.Transformation;
				listener_.Velocity = GameObject.Velocity;
			}
		}

		/// <summary>
		/// Called when the component's <see cref="Component.GameWorld"/> is changing.
		/// </summary>
		protected override void OnGameWorldChanging( EventArgs e )
		{
			base.OnGameWorldChanging( e );

			// Remove listener from the old environment
			if( GameWorld != null )
			{
				// GameWorld still refers to the old world here, so the listener leaves the old
				// environment.
				GameWorld.Environment.Listeners.Remove( listener_ );
			}
		}

		/// <summary>
		/// Called when the component's <see cref="Component.GameWorld"/> has change.
		/// </summary>
		protected override void OnGameWorldChanged( EventArgs e )
		{
			// When re-attached, a listener that was requested active claims the active slot in the
			// new environment.
			if( GameWorld != null )
			{
				// Add listener to the new environment
				GameWorld.Environment.Listeners.Add( listener_ );

				// Make this listener active
				if( active_ == true )
					GameWorld.Environment.ActiveListener = listener_;
			}

			base.OnGameWorldChanged( e );
		}

		/// <summary>
		/// Called when the component's <see cref="Component.GameObject"/>'s name has changed.
		/// </summary>
		protected override void OnGameObjectNameChanged( NameChangeEventArgs e )
		{
			base.OnGameObjectNameChanged( e );

			if( GameObject != null )
			{
				listener_.Name = GameObject.Name;
			}
		}

		/// <summary>
		/// Called when the component's <see cref="Component.GameWorld"/> is updated.
		/// </summary>
		protected override void OnLateUpdate( Framework.UpdateEventArgs e )
		{
			base.OnLateUpdate( e );

			if( GameObject != null )
			{
				// Synced in late update so the listener picks up the object's final transform and
				// velocity for the frame.
				listener_.Transformation = GameObject.Transformation;
				listener_.Velocity = GameObject.Velocity;
			}
		}

		#endregion
	}
}
