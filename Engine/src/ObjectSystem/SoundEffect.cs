/*
 * Wraps one audio voice for a game object. Settings are kept in fields, copied onto each voice
 * when it is attached, and forwarded to it while it exists. Setting the audio path creates or
 * discards the voice, and the Voice setter registers it in the game world's voice list and
 * disposes the voice it replaces. The world-change hooks unregister the voice from the old world
 * and register it with the new one. While the voice plays, late updates keep its position and
 * velocity in step with the object when following is on.
 */
using System;
using System.ComponentModel;
using Engine.Audio;
using Engine.FileSystem;
using Engine.Framework;
using Engine.Physics;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// <see cref="GameObject"/> component which plays sound.
	/// </summary>
	[Category( "Audio" )]
	public class SoundEffect : Component
	{
		/// <summary>
		/// Cached settings; Positional, Pitch, AttenuationDistance and Priority refresh them from
		/// the live voice when read.
		/// </summary>
		private bool positional_ = true;
		private bool followGameObject_ = true;
		private float pitch_ = 1.0f;
		private float gain_ = 1.0f;
		private float referenceDistance_ = 1.0f;
		private float priority_ = 0.5f;
		private string audioPath_;
		private Voice voice_;
		private bool playOnStart_;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Going through the Voice setter unregisters and disposes the voice before base
				// cleanup runs.
				Voice = null;
				audioPath_ = null;
			}
			base.Dispose( disposing );
		}

		[Category( "Audio" )]
		[AudioPath]
		[Editor( "Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[DisplayName( "Audio" )]
		public string AudioPath
		{
			get { return audioPath_; }
			set
			{
				audioPath_ = value;
				// A null or empty path discards the voice. Any other path builds a new Voice even
				// if the path is unchanged, so the old voice is disposed.
				if( audioPath_ != null && audioPath_.Length > 0 )
					Voice = new Voice( audioPath_ );
				else
					Voice = null;
			}
		}

		[NonSerializable]
		[Browsable( false )]
		public Voice Voice
		{
			get { return voice_; }
			set
			{
				// Compared by reference: assigning the current voice again does nothing, so it is
				// not disposed or added twice.
				if( voice_ != value )
				{
					// Rejected before the old voice is touched, so a failed assignment leaves the
					// current voice in place.
					if( value != null && value.HasOwner )
						throw new InvalidOperationException();
					if( voice_ != null )
					{
						if( GameWorld != null )
							GameWorld.Environment.Voices.Remove( voice_ );
						voice_.Dispose();
						voice_ = null;
					}

					voice_ = value;
					if( voice_ != null )
					{
						voice_.Positional = positional_;
						// Looping is forced off because this component has no looping setting.
						voice_.Looping = false;
						voice_.Pitch = pitch_;
						voice_.Gain = gain_;
						voice_.AttenuationDistance = referenceDistance_;
						voice_.Priority = priority_;

						if( GameObject != null )
						{
							voice_.Transformation = GameObject.Transformation;
							voice_.Velocity = GameObject.Velocity;
						}
						if( GameWorld != null )
						{
							GameWorld.Environment.Voices.Add( voice_ );
							// OnStart has already run by this point, so a voice attached later
							// honours PlayOnStart here.
							if( playOnStart_ && IsStarted )
								voice_.Play();
						}
					}
				}
			}
		}

		[Category( "Audio" )]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool Positional
		{
			get
			{
				// Reading back from the voice keeps changes made directly on it, so a replacement
				// voice inherits them.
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

		[Category( "Audio" )]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool FollowGameObject
		{
			get { return followGameObject_; }
			set
			{
				if( followGameObject_ != value )
				{
					followGameObject_ = value;
					// Turning following on moves the voice to the object's pose at once instead of
					// waiting for the next late update.
					if( followGameObject_ && voice_ != null && GameObject != null )
					{
						voice_.Transformation = GameObject.Transformation;
						voice_.Velocity = GameObject.Velocity;
					}
				}
			}
		}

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

		[Category( "Audio" )]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Percentage()]
		public float Gain
		{
			get
			{
				return gain_;
			}
			set
			{
				// For example, 1.5 becomes 1 and -0.2 becomes 0. Unlike the neighbouring getters,
				// Gain is not read back from the voice.
				gain_ = Math.Functions.Clamp( value, 0, 1 );
				if( voice_ != null )
					voice_.Gain = gain_;
			}
		}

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

		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Category( "Audio" )]
		[ValueRange( 0, 1 )]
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

		[Category( "Audio" )]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool PlayOnStart
		{
			get { return playOnStart_; }
			set { playOnStart_ = value; }
		}

		[NonSerializable]
		[Browsable( false )]
		public bool Playing
		{
			get { return voice_ != null ? voice_.Playing : false; }
			set
			{
				if( value )
					Play();
				else
					Stop();
			}
		}

		[Browsable( false )]
		public void Play()
		{
			// Ignored until the component belongs to a world, where the voice is registered. The
			// pose is copied first so playback starts at the object's current position.
			if( voice_ != null && GameWorld != null )
			{
				if( GameObject != null )
				{
					voice_.Transformation = GameObject.Transformation;
					voice_.Velocity = GameObject.Velocity;
				}
				voice_.Play();
			}
		}

		[Browsable( false )]
		public void Stop()
		{
			if( voice_ != null )
				voice_.Stop();
		}

		protected override void OnGameObjectChanged( EventArgs e )
		{
			base.OnGameObjectChanged( e );
			// Moves the voice to the new object's pose even when FollowGameObject is off.
			if( voice_ != null && GameObject != null )
			{
				voice_.Transformation = GameObject.Transformation;
				voice_.Velocity = GameObject.Velocity;
			}
		}

		protected override void OnGameWorldChanging( EventArgs e )
		{
			base.OnGameWorldChanging( e );
			// GameWorld still refers to the old world here, so the voice leaves that world's list.
			if( voice_ != null && GameWorld != null )
				GameWorld.Environment.Voices.Remove( voice_ );
		}

		protected override void OnGameWorldChanged( EventArgs e )
		{
			// GameWorld now refers to the new world, and the voice is registered there before the
			// base handlers run.
			if( voice_ != null && GameWorld != null )
				GameWorld.Environment.Voices.Add( voice_ );
			base.OnGameWorldChanged( e );
		}

		protected override void OnLoad( LoadEventArgs e )
		{
			base.OnLoad( e );
			if( e.PreloadResources && Audio.SoundSystem.Current != null && !string.IsNullOrEmpty( audioPath_ ) )
				Audio.SoundSystem.Current.PreloadSound( audioPath_ );
		}

		protected override void OnStart( EventArgs e )
		{
			base.OnStart( e );
			if( playOnStart_ )
				Play();
		}

		protected override void OnLateUpdate( Framework.UpdateEventArgs e )
		{
			base.OnLateUpdate( e );
			// Idle voices are skipped; Play copies the pose itself when playback begins.
			if( followGameObject_ && voice_ != null && GameObject != null && Playing )
			{
				voice_.Transformation = GameObject.Transformation;
				voice_.Velocity = GameObject.Velocity;
			}
		}
	}
}
