using System.ComponentModel;
using System.Collections.Generic;
using Engine.Graphics;
using Engine.Math;
using Engine.Framework;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Provides animation blending helpers for objects.
	/// </summary>
	public class AnimationBlender
	{
		/// <summary>
		/// A fader for individual animations.
		/// </summary>
		private sealed class AnimationFader
		{
			private Animation animation_;
			private float startTime_;
			private float endTime_;
			private float startValue_;
			private float endValue_;
			
			/// <summary>
			/// Constructs an animation fader.
			/// </summary>
			/// <param name="animation">Animation to modify.</param>
			/// <param name="startTime">Fading start time.</param>
			/// <param name="endTime">Fading end time.</param>
			/// <param name="startValue">Weight value at <paramref name="startTime"/>.</param>
			/// <param name="endValue">Weight value at <paramref name="endTime"/>.</param>
			public AnimationFader( Animation animation, float startTime, float endTime, float startValue, float endValue )
			{
				animation_ = animation;
				startTime_ = startTime; 
				endTime_ = endTime;
				startValue_ = startValue;
				endValue_ = endValue;
			}
			
			/// <summary>
			/// Updates the animation.
			/// </summary>
			/// <param name="time">Current time.</param>
			/// <returns>Whether this fading operation is still active.</returns>
			public bool Update( float time )
			{
				// A zero or negative span jumps to the end weight once the end time is reached; e.g.,
				// start 2, end 4, time 3 gives factor 0.5, halfway between the two weights.
				float factor = ( endTime_ > startTime_ ) ? Functions.Clamp( ( time - startTime_ ) / ( endTime_ - startTime_ ), 0, 1 ) : ( time >= endTime_ ? 1 : 0 );
				animation_.Weight = Functions.Lerp( startValue_, endValue_, factor );
				// A zero-length fade stays active until its end time is reached, where it is applied
				// and then reports inactive.
				return ( endTime_ > startTime_ ) ? time <= endTime_ : time < endTime_;
			}
		}
		
		private RiggedObject riggedObject_;
		private float time_;
		private Dictionary<Animation, AnimationFader> faders_;

		/// <summary>
		/// Constructs an animation blender.
		/// </summary>
		/// <param name="riggedObject">Rigged object.</param>
		public AnimationBlender( RiggedObject riggedObject )
		{
            riggedObject_ = riggedObject;
		}
		
		/// <summary>
		/// Constructs an animation blender.
		/// </summary>
		/// <param name="riggedObject">Rigged object.</param>
		/// <param name="time">Time.</param>
		public AnimationBlender( RiggedObject riggedObject, float time )
		{
            riggedObject_ = riggedObject;
			time_ = time;
		}

		/// <summary>
		/// Gets rigged object.
		/// </summary>
		[NonSerializable]
        [Browsable( false )]
        public RiggedObject RiggedObject
		{
			get { return riggedObject_; }
		}

		/// <summary>
		/// Gets motion mixer.
		/// </summary>
		[Browsable( false )]
		[NonSerializable]
		public MotionMixer MotionMixer
		{
			get
			{
				if( riggedObject_ != null )
					foreach( Controller controller in riggedObject_.Controllers )
						if( controller is MotionMixer )
							return ( MotionMixer )controller;

				return null;
			}
		}

		/// <summary>
		/// Gets or sets time.
		/// </summary>
		[Browsable( false )]
		[NonSerializable]
		public float Time
		{
			get { return time_; }
			set { SetTime( value ); }
		}

		private void Fade( Animation animation, float duration, float value )
		{
			if( animation != null )
			{
				// The fade starts from the current weight, so a fade interrupted midway continues
				// smoothly from wherever it stopped.
				AnimationFader fader = new AnimationFader( animation, time_, time_ + duration, animation.Weight, value );

				// Applying the fader at once sets the weight for the current time; with zero
				// duration this sets the final weight and drops any earlier fader for the
				// animation.
				if( fader.Update( time_ ) )
				{
					if( faders_ == null )
						faders_ = new Dictionary<Animation, AnimationFader>();

					// Only one fader per animation is kept, so a new fade replaces any pending one
					// on it.
					faders_[ animation ] = fader;
				}
				else
				{
					if( faders_ != null )
						faders_.Remove( animation );
				}
			}
		}

		/// <summary>
		/// Performs animation fade in.
		/// </summary>
		protected void FadeIn( Animation animation, float duration )
		{
			FadeIn( animation, duration, false );
		}

		/// <summary>
		/// Performs animation fade in.
		/// </summary>
		protected void FadeIn( Animation animation, float duration, bool restart )
		{
			Fade( animation, duration, 1 );

			// Setting the offset to minus the current time makes the animation play from its
			// beginning now.
			if( restart && animation != null )
				animation.TimeOffset = -time_;
		}

		/// <summary>
		/// Performs animation fade in.
		/// </summary>
		public void FadeIn( string name, float duration )
		{
			FadeIn( name, duration, false );
		}

		/// <summary>
		/// Performs animation fade in.
		/// </summary>
		public void FadeIn( string name, float duration, bool restart )
		{
			MotionMixer motionMixer = MotionMixer;

			if( motionMixer != null )
				FadeIn( motionMixer.Animations.TryGetNamedItem( name ), duration, restart );
		}

		/// <summary>
		/// Performs animation fade out.
		/// </summary>
		protected void FadeOut( Animation animation, float duration )
		{
			Fade( animation, duration, 0 );
		}

		/// <summary>
		/// Performs animation fade out.
		/// </summary>
		public void FadeOut( string name, float duration )
		{
			MotionMixer motionMixer = MotionMixer;

			if( motionMixer != null )
				FadeOut( motionMixer.Animations.TryGetNamedItem( name ), duration );
		}

		/// <summary>
		/// Performs animation crossfade.
		/// </summary>
		protected void Crossfade( MotionMixer motionMixer, Animation animation, float duration )
		{
			Crossfade( motionMixer, animation, duration, false );
		}

		/// <summary>
		/// Performs animation crossfade.
		/// </summary>
		protected void Crossfade( MotionMixer motionMixer, Animation animation, float duration, bool restart )
		{
			if( animation != null )
			{
				// Only animations on the same layer with nonzero weight are faded out, so other
				// layers keep blending.
				foreach( Animation otherAnimation in motionMixer.Animations )
				{
					if( otherAnimation != animation && otherAnimation.Layer == animation.Layer && otherAnimation.Weight > 0 )
						FadeOut( otherAnimation, duration );
				}
			}

			// Runs even when the animation is null, where it does nothing.
			FadeIn( animation, duration, restart );
		}

		/// <summary>
		/// Performs animation crossfade.
		/// </summary>
		public void CrossfadeTo( string name, float duration )
		{
			CrossfadeTo( name, duration, false );
		}

		/// <summary>
		/// Performs animation crossfade.
		/// </summary>
		public void CrossfadeTo( string name, float duration, bool restart )
		{
			MotionMixer motionMixer = MotionMixer;

			if( motionMixer != null )
				Crossfade( motionMixer, motionMixer.Animations.TryGetNamedItem( name ), duration, restart );
		}

		/// <summary>
		/// Switches animation, switching off all others on its layer and restarting this one at full weight.
		/// </summary>
		public void SwitchTo( string name )
		{
			// Zero duration sets weights immediately: others on the layer drop to 0 and this one
			// jumps to 1 from its start.
			CrossfadeTo( name, 0, true );
		}

		/// <summary>
		/// Performs animation playback for animation duration and fading out.
		/// </summary>
		public void PlayOnce( string name )
		{
			MotionMixer motionMixer = MotionMixer;

			if( motionMixer != null )
			{
				Animation animation = motionMixer.Animations.TryGetNamedItem( name );

				if( animation != null )
				{
					// An animation with no length cannot be played once, so it is switched off
					// instead.
					if( animation.TimeLength > 0 )
					{
						animation.Weight = 1;
						animation.TimeOffset = -time_;

						//add fade out faders
						{
							// E.g. time 10 and length 2.5 give a drop to weight 0 at time 12.5.
							float endTime = time_ + animation.TimeLength;
							// A sum reaching float.MaxValue could never be passed by the clock, so
							// no fader is kept then.
							if( endTime < float.MaxValue )
							{
								// Equal start and end times make the weight stay 1 until the end
								// time, then drop to 0 in one step.
								AnimationFader fader = new AnimationFader( animation, endTime, endTime, 1, 0 );

									if( faders_ == null )
										faders_ = new Dictionary<Animation, AnimationFader>();

								faders_[ animation ] = fader;
							}
							else
							{
								if( faders_ != null )
									faders_.Remove( animation );
							}
						}
					}
					else
					{
						animation.Weight = 0;
						if( faders_ != null )
							faders_.Remove( animation );
					}
				}
			}
		}

		/// <summary>
		/// Sets new time.
		/// </summary>
		public void SetTime( float time )
		{
			time_ = time;

			if( faders_ != null )
			{
				//update faders
				List<Animation> removeList = null;
				foreach( KeyValuePair<Animation, AnimationFader> entry in faders_ )
				{
					// Every fader writes its weight on each time change, even the last one that
					// then ends.
					if( !entry.Value.Update( time ) )
					{
						if( removeList == null )
							removeList = new List<Animation>();
						removeList.Add( entry.Key );
					}
				}

				if( removeList != null )
					foreach( Animation animation in removeList )
						faders_.Remove( animation );
			}
		}
	}
}
