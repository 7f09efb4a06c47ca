using System;
using System.ComponentModel;
using Engine.Graphics;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Audio voice.
	/// </summary>
	/// <altmember cref="Engine.Audio.Voice"/>
	[Category("Audio")]
	public class SoundSource : Component
	{
		/// <summary>
		/// The cached settings below are pushed onto every new voice and read back from the current
		/// voice, so they carry over when the voice is replaced.
		/// </summary>
		string audioPath_;
		Audio.Voice voice_;

		bool positional_ = true;
		float pitch_ = 1f;
		float gain_ = 1f;
		float referenceDistance_ = 1f;
		float priority_ = 0.5f;

		bool playOnStart_ = true;

		/// <summary>
		/// Releases the unmanaged resources used by the Component and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Goes through the Voice setter, which unregisters the voice from the world and
				// disposes it.
				Voice = null;
				audioPath_ = null;
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Gets or sets audio file path.
		/// </summary>
		/// <value>Audio file path. The default value is <b>null</b>.</value>
		/// <seealso cref="Engine.FileSystem.AudioPathAttribute"/>
		[FileSystem.AudioPath]
		[Category( "Audio" )]
		[DisplayName( "Audio" )]
		[Editor( "Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public string AudioPath
		{
			get { return audioPath_; }
			set
			{
				// Any non-empty path builds a new voice, even when it equals the current path; the
				// Voice setter disposes the previous one.
				audioPath_ = value;

				if( audioPath_ != null && audioPath_.Length > 0 )
				{
					Voice = new Audio.Voice( audioPath_ );
				}
				else
				{
					Voice = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets the voice.
		/// </summary>
		/// <value>Voice. The default value is <b>null</b>.</value>
		[Browsable( false )]
		[Framework.NonSerializable]
		public Audio.Voice Voice
		{
			get { return voice_; }
			set
			{
				if( voice_ != value )
				{
					// A voice that already has an owner is rejected before the current voice is
					// touched, so a failed assignment leaves the component unchanged.
					if( value != null && value.HasOwner )
						throw new InvalidOperationException();

					//cleanup
					if( voice_ != null )
					{
						// The voice is removed from the environment before it is disposed, so the
						// environment never holds a disposed voice.
						if( GameWorld != null )
							GameWorld.Environment.Voices.Remove( voice_ );
						voice_.Dispose();
						voice_ = null;
					}

					//set
					voice_ = value;

					//initialize
					if( voice_ != null )
					{
						voice_.Positional = positional_;
						// Looping is always on; no property exposes it.
						voice_.Looping = true;
						voice_.Pitch = pitch_;
						voice_.Gain = gain_;
						voice_.AttenuationDistance = referenceDistance_;
						voice_.Priority = priority_;

						// The position is copied now so the voice does not start from a stale
						// place before the next late update.
						if( GameObject != null )
						{
							voice_.Transformation = GameObject.Transformation;
							voice_.Velocity = GameObject.Velocity;
						}

						if( GameWorld != null )
						{
							GameWorld.Environment.Voices.Add( voice_ );

							// Plays only if the component has already started; before that,
							// OnStart starts playback.
							if( playOnStart_ && IsStarted )
								voice_.Play();
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this sound is positional.
		/// </summary>
		/// <value><b>true</b> if the sound is positional; otherwise, <b>false</b>. The default value is <b>true</b>.</value>
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Category( "Audio" )]
		public bool Positional
		{
			get
			{
				// The getter refreshes the cache from the voice so that a later replacement voice
				// inherits the current value.
				if( voice_ != null )
					positional_ = voice_.Positional;
				return positional_;
			}
			set
			{
				positional_ = value;
				if( voice_ != null )
					voice_.Positional = positional_;
			}
		}

		/// <summary>
		/// Gets or sets pitch speed multiplier.
		/// </summary>
		/// <value>Pitch multiplier. The default value is <b>1</b>. Value below 1 slowdowns the speed.</value>
		[Category( "Audio" )]
		public float Pitch
		{
			get
			{
				if( voice_ != null )
					pitch_ = voice_.Pitch;
				return pitch_;
			}
			set
			{
				pitch_ = value;
				if( voice_ != null )
					voice_.Pitch = pitch_;
			}
		}

		/// <summary>
		/// Gets or sets amplitude gain multiplier.
		/// </summary>
		/// <value>Gain multiplier. The default value is <b>1</b>.</value>
		[Category( "Audio" )]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Percentage]
		[TypeConverter( typeof( PercentageConverter ) )]
		public float Gain
		{
			get { return gain_; }
			set
			{
				// Clamped to [0, 1], e.g. 1.5 is stored as 1. Unlike the other settings, the
				// getter does not read back from the voice.
				gain_ = Math.Functions.Clamp( value, 0f, 1f );
				if( voice_ != null )
					voice_.Gain = gain_;
			}
		}

		/// <summary>
		/// Gets or sets attenuation distance at which listener observes a sound at reference distance.
		/// </summary>
		/// <value>Distance. The default value is <b>1</b>.</value>
		[Category( "Audio" )]
		public float AttenuationDistance
		{
			get
			{
				if( voice_ != null )
					referenceDistance_ = voice_.AttenuationDistance;
				return referenceDistance_;
			}
			set
			{
				referenceDistance_ = value;
				if( voice_ != null )
					voice_.AttenuationDistance = referenceDistance_;
			}
		}

		/// <summary>
		/// Gets or sets priority for global shared voice pool. 
		/// </summary>
		/// <value>Priority. Range is [0;1]. The default value is <b>0.5</b>.</value>
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[ValueRange( 0f, 1f )]
		[Category( "Audio" )]
		public float Priority
		{
			get
			{
				if( voice_ != null )
					priority_ = voice_.Priority;
				return priority_;
			}
			set
			{
				priority_ = value;
				if( voice_ != null )
					voice_.Priority = priority_;
			}
		}

		/// <summary>
		/// Specifies whether sound is played on start.
		/// </summary>
		/// <value><b>true</b> if sound is played on start; otherwise, <b>false</b>. The default value is <b>true</b>.</value>
		[Category( "Audio" )]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool PlayOnStart
		{
			get { return playOnStart_; }
			// Affects only OnStart and voices assigned after start; it neither starts nor stops
			// current playback.
			set { playOnStart_ = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the sound is playing.
		/// </summary>
		/// <value><b>true</b> if playing; otherwise, <b>false</b>.</value>
		[Framework.NonSerializable]
		[Browsable( false )]
		public bool Playing
		{
			get
			{
				if( voice_ == null )
					return false;
				return voice_.Playing;
			}
			set
			{
				// Both branches do nothing when there is no voice, and Play also needs a world.
				if( value )
					Play();
				else
					Stop();
			}
		}

		/// <summary>
		/// Starts sound playback.
		/// </summary>
		[Browsable( false )]
		public void Play()
		{
			// Without a world the voice is not registered with the environment, so playback is not
			// started.
			if( voice_ != null && GameWorld != null )
			{
				if( GameObject != null )
				{
					// The position is refreshed here because OnLateUpdate moves the voice only
					// while it is playing.
					voice_.Transformation = GameObject.Transformation;
					voice_.Velocity = GameObject.Velocity;
				}

				voice_.Play();
			}
		}

		/// <summary>
		/// Stops sound playback.
		/// </summary>
		[Browsable( false )]
		public void Stop()
		{
			if( voice_ != null )
				voice_.Stop();
		}

		/// <summary>
		/// Called when the value of the <see cref="P:Engine.ObjectSystem.Component.GameObject"/> property was changed.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
		protected override void OnGameObjectChanged( EventArgs e )
		{
			base.OnGameObjectChanged( e );

			//update transformation and velocity
			if( voice_ != null && GameObject != null )
			{
				voice_.Transformation = GameObject.Transformation;
				voice_.Velocity = GameObject.Velocity;
			}
		}

		/// <summary>
		/// Called when the value of the <see cref="P:Engine.ObjectSystem.Component.GameWorld"/> property is about to be changed.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
		protected override void OnGameWorldChanging( EventArgs e )
		{
			// GameWorld still refers to the old world here, so the voice is removed from that
			// world's environment.
			base.OnGameWorldChanging( e );

			//unregister voice
			if( voice_ != null && GameWorld != null )
				GameWorld.Environment.Voices.Remove( voice_ );
		}

		/// <summary>
		/// Called when the value of the <see cref="P:Engine.ObjectSystem.Component.GameWorld"/> property was changed.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
		protected override void OnGameWorldChanged( EventArgs e )
		{
			//register voice
			if( voice_ != null && GameWorld != null )
				GameWorld.Environment.Voices.Add( voice_ );

			base.OnGameWorldChanged( e );
		}

		/// <summary>
		/// Called when the component is loaded.
		/// </summary>
		/// <param name="e">A <see cref="Engine.ObjectSystem.LoadEventArgs"/> that contains the event data.</param>
		protected override void OnLoad( LoadEventArgs e )
		{
			base.OnLoad( e );

			//preload sound
			if( e.PreloadResources && Audio.SoundSystem.Current != null )
			{
				// Nothing is preloaded for a null or empty path.
				if( !string.IsNullOrEmpty( audioPath_ ) )
					Audio.SoundSystem.Current.PreloadSound( audioPath_ );
			}
		}

		/// <summary>
		/// Called when the component has started execution.
		/// </summary>
		/// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void OnStart( EventArgs e )
		{
			base.OnStart( e );

			if( playOnStart_ )
				Play();
		}

		/// <summary>
		/// Called after all components of the <see cref="Engine.ObjectSystem.GameObject"/> have been updated.
		/// </summary>
		/// <param name="e">An <see cref="Engine.Framework.UpdateEventArgs"/> that contains the event data.</param>
		protected override void OnLateUpdate( Framework.UpdateEventArgs e )
		{
			base.OnLateUpdate( e );

			//update transformation and velocity
			if( voice_ != null && GameObject != null && Playing )
			{
				// A stopped voice is not moved; Play gives it the object's current position when
				// playback resumes.
				voice_.Transformation = GameObject.Transformation;
				voice_.Velocity = GameObject.Velocity;
			}
		}
	}
}
