/*
 * Plays this event music only while the player is deep below a set height. On each update where no
 * fade is running, it finds the object carrying PlayerControl and compares its Y position to a
 * band around TriggerLevel. Music that is playing fades out above the band, and silent music fades
 * in below it, so small moves near the level do not switch it back and forth.
 */
using System;
using System.ComponentModel;
using Engine.Framework;
using Engine.FileSystem;
using Engine.Graphics;
using Engine.Math;
using Engine.Physics;
using Engine.Audio;
using Engine.ObjectSystem;
using System.Drawing.Design;

namespace ReefShot.ObjectSystem
{
	public class AbyssMusic : EventMusic
	{
		#region Public Properties

		[Category( "Trigger" )]
		public float TriggerLevel
		{
			get { return triggerLevel_; }
			set { triggerLevel_ = value; }
		}

		[DefaultValue( 1.0f )]
		[ReadOnly( true )]
		[Category( "Trigger" )]
		public float TriggerMargin
		{
			get { return triggerMargin_; }
			set { triggerMargin_ = Math.Max( value, 0.0f ); }
		}

		[DefaultValue( 5.0f )]
		[Category( "Fade" )]
		[ReadOnly( true )]
		public float FadeDuration
		{
			get { return fadeDuration_; }
			set { fadeDuration_ = Math.Max( value, 0.0f ); }
		}

		#endregion

		#region Protected Methods

		protected override void OnUpdate( UpdateEventArgs e )
		{
			base.OnUpdate( e );
			if ( !IsFading )
			{
				GameObject player = this.GameWorld.GameObjects.FindByComponentType<PlayerControl>();
				if ( player != null )
				{
					if ( Playing )
					{
						Vector3 playerPosition = player.Position;
						// With the defaults (level -8, margin 1), music fades in once Y drops
						// below -9 and fades out once Y rises above -7.
						if ( playerPosition.Y > ( triggerLevel_ + triggerMargin_ ) )
						{
							FadeOut( fadeDuration_ );
						}
					}
					else
					{
						Vector3 playerPosition = player.Position;
						if ( playerPosition.Y < ( triggerLevel_ - triggerMargin_ ) )
						{
							FadeIn( fadeDuration_ );
						}
					}
				}
			}
		}

		#endregion

		float triggerLevel_ = -8.0f;
		float triggerMargin_ = 1.0f;
		float fadeDuration_ = 5.0f;
	}
}
