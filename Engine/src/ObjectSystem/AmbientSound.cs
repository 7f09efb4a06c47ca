using System;
using System.ComponentModel;

using Engine.Audio;
using Engine.FileSystem;
using Engine.Framework;
using Engine.Graphics;
using Engine.Math;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents an ambient sound (looping voice).
	/// </summary>
	[Category( "Audio" )]
	[GameWorldComponent]
	public class AmbientSound : Component
	{
		#region Component Overrides

		/// <summary>
		/// Releases all resources allocated ny the component.
		/// </summary>
		/// <param name="disposing">
		/// True if resources can be disposed; false if resources must be disowed.
		/// </param>
		protected override void Dispose( bool disposing )
		{
			// Dropping the voice here runs the Voice setter, which removes it from the game
			// world's voice list and disposes it, so no separate cleanup of the voice is needed.
			if ( disposing )
			{
				Voice = null;
				audioPath_ = null;
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Properties

		private string audioPath_;
		/// <summary>
		/// Gets or sets the path of the audio file being played.
		/// </summary>
		/// <value>The path of the audio file being played.</value>
		[Category( "Audio" )]
		[Editor( "Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[AudioPath()]
		[DisplayName( "Audio" )]
		public string AudioPath
		{
			get { return audioPath_; }
			set
			{
				audioPath_ = value;
				// An empty path is treated like null: the current voice is disposed and no new one
				// is created.
				if ( audioPath_ != null && audioPath_.Length > 0 )
					Voice = new Voice( audioPath_ );
				else
					Voice = null;
			}
		}

		private Voice voice_;
		/// <summary>
		/// Gets or sets the base voice of the ambient sound.
		/// </summary>
		/// <value>The base voice of the ambient sound. The default value is null.</value>
		/// <exception cref="InvalidOperationException">
		/// <para>The value being assigned to the property already has an owner.</para>
		/// </exception>
		[Browsable( false )]
		[NonSerializable()]
		public Voice Voice
		{
			get { return voice_; }
			set
			{
				// Assigning the current voice again is a no-op; without this check the setter
				// would dispose the voice it is about to keep.
				if ( voice_ != value )
				{
					//make sure this voice doesn't have an owner.
					if ( value != null && value.HasOwner )
						throw new InvalidOperationException();

					//reset old voice.
					if ( voice_ != null )
					{
						// The old voice is only in the environment's list while the component
						// belongs to a game world, so removal is skipped otherwise.
						if ( GameWorld != null )
							GameWorld.Environment.Voices.Remove( voice_ );

						voice_.Dispose();
						voice_ = null;
					}

					//set new voice.
					voice_ = value;
					// Cached pitch, gain and priority are copied onto every new voice, so settings
					// made before a path was assigned still apply.
					if ( voice_ != null )
					{
						voice_.Looping = true;
						voice_.Pitch = pitch_;
						voice_.Gain = gain_;
						voice_.Priority = priority_;

						if ( GameWorld != null )
						{
							GameWorld.Environment.Voices.Add( voice_ );
							// A voice assigned after the component has started only plays at once
							// when PlayOnStart is set; before start, OnStart will play it instead.
							if ( playOnStart_ && IsStarted )
								voice_.Play();
						}
					}
				}
			}
		}

		private float pitch_ = 1;
		/// <summary>
		/// Gets or sets the playback pitch of the ambient sound.
		/// </summary>
		/// <value>The playback pitch of the ambient sound. The default value is 1.</value>
		[Category( "Audio" )]
		public float Pitch
		{
			// While a voice exists its pitch is read back into the cache, so changes made directly
			// on the voice survive a later voice swap.
			get
			{
				if ( voice_ != null )
					pitch_ = voice_.Pitch;
				return pitch_;
			}
			set
			{
				pitch_ = value;
				if ( voice_ != null )
					voice_.Pitch = pitch_;
			}
		}

		private float gain_ = 1;
		/// <summary>
		/// Gets or sets the base volume of the ambient sound.
		/// </summary>
		/// <value>
		/// <para>The base volume of the ambient sound. The units are expressed as:</para>
		/// <para><c>0%</c>: Silence</para>
		/// <para><c>100%</c>: No change to volume</para>
		/// <para>The default value is 1.</para>
		/// </value>
		[Category( "Audio" )]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Percentage()]
		public float Gain
		{
			get { return gain_; }
			set
			{
				// Gain is held in 0..1, for example 1.5 becomes 1 and -0.2 becomes 0; the getter
				// returns this cached value rather than reading the voice.
				gain_ = Functions.Clamp( value, 0f, 1f );
				if ( voice_ != null )
					voice_.Gain = gain_;
			}
		}

		private float priority_ = 0.5f;
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Category( "Audio" )]
		[ValueRange( 0.0f, 1.0f )]
		public float Priority
		{
			get
			{
				// As with pitch, the voice's priority is read back so the cache follows the live
				// voice.
				if ( voice_ != null )
					priority_ = voice_.Priority;
				return priority_;
			}
			set
			{
				priority_ = value;
				if ( voice_ != null )
					voice_.Priority = priority_;
			}
		}

		private bool playOnStart_ = true;
		[Category( "Audio" )]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool PlayOnStart
		{
			get { return playOnStart_; }
			set { playOnStart_ = value; }
		}

		/// <summary>
		/// Gets or sets whether the sound is being played.
		/// </summary>
		/// <seealso cref="Play"/>
		/// <seealso cref="Stop"/>
		[Browsable( false )]
		[NonSerializable()]
		public bool Playing
		{
			get
			{
				if ( voice_ == null )
					return false;
				return voice_.Playing;
			}
			set
			{
				if ( value )
					Play();
				else
					Stop();
			}
		}

		#endregion

		#region Game World Methods

		/// <summary>
		/// Plays the ambient sound within the game environment.
		/// </summary>
		/// <seealso cref="Stop"/>
		[Browsable( false )]
		public void Play()
		{
			// Without a game world the voice is not in any environment list, so playing is
			// skipped.
			if ( voice_ != null && GameWorld != null )
				voice_.Play();
		}

		/// <summary>
		/// Stops the ambient sound within the game environment.
		/// </summary>
		/// <seealso cref="Play"/>
		[Browsable( false )]
		public void Stop()
		{
			if ( voice_ != null )
				voice_.Stop();
		}

		#endregion

		#region Component Overrides

		/// <summary>
		/// Performs processing necessary when a game world is being changed.
		/// </summary>
		/// <param name="e">
		/// A <see cref="EventArgs"/> that contains the event data.
		/// </param>
		protected override void OnGameWorldChanging( EventArgs e )
		{
			base.OnGameWorldChanging( e );

			// This runs while GameWorld still refers to the world being left, so the voice is
			// taken out of that world's list.
			if ( voice_ != null && GameWorld != null )
				GameWorld.Environment.Voices.Remove( voice_ );
		}

		/// <summary>
		/// Performs processing necessary when a game world has been changed.
		/// </summary>
		/// <param name="e">
		/// A <see cref="EventArgs"/> that contains the event data.
		/// </param>
		protected override void OnGameWorldChanged( EventArgs e )
		{
			// GameWorld now refers to the new world, so the voice joins its list here; playback is
			// not restarted.
			if ( voice_ != null && GameWorld != null )
				GameWorld.Environment.Voices.Add( voice_ );

			base.OnGameWorldChanged( e );
		}

		/// <summary>
		/// Raises the <see cref="Object.Load"/> event.
		/// </summary>
		/// <param name="e">
		/// A <see cref="LoadEventArgs"/> that contains the event data.
		/// </param>
		protected override void OnLoad( LoadEventArgs e )
		{
			base.OnLoad( e );

			//if resources should be pre-loaded and sound system is available...
			if ( e.PreloadResources && SoundSystem.Current != null )
			{
				// Preloading only warms the sound system's cache; the voice itself is created when
				// AudioPath is set.
				if ( !string.IsNullOrEmpty( audioPath_ ) )
					SoundSystem.Current.PreloadSound( audioPath_ );
			}
		}

		/// <summary>
		/// Raises the <see cref="Object.Start"/> event.
		/// </summary>
		/// <param name="e">
		/// A <see cref="EventArgs"/> that contains the event data.
		/// </param>
		protected override void OnStart( EventArgs e )
		{
			base.OnStart( e );
			// A missing voice or game world makes this call do nothing.
			if ( playOnStart_ )
				Play();
		}

		#endregion
	}
}
