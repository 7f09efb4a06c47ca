/*
 * Draws timed on-screen text with a typewriter reveal. TextEffect only advances its clock in
 * Update. Render works out from that clock how many characters to show and draws the newest one as
 * a separate cursor that fades in. After the reveal it holds the text for Duration, then fades it
 * out over FadeOutTime. MessageEffect adds a spoken clip: it starts the clip on the first update,
 * sizes the reveal to the clip's length, and stops and disposes it once the effect is finished.
 */
using System;
using Engine;
using Engine.Audio;
using Engine.Graphics;
using Engine.Imaging;
using Engine.ObjectSystem;
using Engine.Math;
using Engine.Physics;
using Engine.Framework;
using Engine.FileSystem;
using ReefShot.ObjectSystem;
using ReefShot.ObjectSystem.ScreenEffects;

namespace ReefShot.ObjectSystem.ScreenEffects
{
	public class TextEffect : IScreenEffect
	{
		private int x_;
		private int y_;
		private Color4 color_ = Color4.White;
		private RenderableFont font_;
		private string text_;
		private float fadeInTime_;
		private float fadeOutTime_;
		private float time_;
		/// <summary>
		/// Infinite by default, so Finished stays false until Duration is given a finite value.
		/// </summary>
		private float duration_ = float.PositiveInfinity;

		public TextEffect()
		{
		}

		public TextEffect( int x, int y, RenderableFont font, string text )
		{
			x_ = x;
			y_ = y;
			font_ = font;
			text_ = text;
		}

		public TextEffect( int x, int y, RenderableFont font, string text, Color4 color )
			: this( x, y, font, text )
		{
			color_ = color;
		}

		public int X
		{
			get { return x_; }
			set { x_ = value; }
		}

		public int Y
		{
			get { return y_; }
			set { y_ = value; }
		}

		public RenderableFont Font
		{
			get { return font_; }
			set { font_ = value; }
		}

		public string Text
		{
			get { return text_; }
			set { text_ = value; }
		}

		public Color4 Color
		{
			get { return color_; }
			set { color_ = value; }
		}

		public float Duration
		{
			get { return duration_; }
			set { duration_ = value; }
		}

		public float FadeInTime
		{
			get { return fadeInTime_; }
			set { fadeInTime_ = value; }
		}

		public float FadeOutTime
		{
			get { return fadeOutTime_; }
			set { fadeOutTime_ = value; }
		}

		public float Time
		{
			get { return time_; }
		}

		public bool Finished
		{
			// The effect's total life is reveal, then hold, then fade-out.
			get { return ( time_ >= ( fadeInTime_ + duration_ + fadeOutTime_ ) ); }
		}

		public virtual void Update( float time, float timeStep )
		{
			time_ += timeStep;
		}

		public virtual void Render( Renderer renderer, Camera camera )
		{
			if ( time_ >= 0.0f && font_ != null && !string.IsNullOrEmpty( text_ ) )
			{
				// Left-aligned glyphs make the cursor offset, measured from the text width, line
				// up with the drawn text. The previous origin is restored at the end because the
				// font object may be shared.
				GlyphOrigin lastGlyphOrigin = font_.GlyphOrigin;
				font_.GlyphOrigin = GlyphOrigin.Left;
				string renderedText = text_;
				string cursor = null;
				float cursorAlpha = 1.0f;
				// A zero fade-in makes this zero, but the reveal branch is then skipped because
				// time_ is not below zero here.
				float timePerCharacter = fadeInTime_ / text_.Length;
				if ( time_ < fadeInTime_ )
				{
					// Example: "Hello" with a 1 s fade-in gives 0.2 s per character. At 0.5 s the
					// count is 2.5, ceiling 3, so "Hel" is cut. "He" is drawn fully and "l"
					// becomes the cursor.
					float characterCount = time_ / timePerCharacter;
					renderedText = renderedText.Substring( 0, (int)Math.Ceiling( characterCount ) );
					if ( renderedText.Length > 0 )
					{
						cursor = new string( renderedText[ renderedText.Length - 1 ], 1 );
						renderedText = renderedText.Substring( 0, renderedText.Length - 1 );
					}
					// The fractional part of the count fades the cursor in; 2.5 gives alpha 0.5.
					cursorAlpha = characterCount - (float)Math.Floor( characterCount );
				}
				float alpha = 1.0f;
				if ( time_ > ( fadeInTime_ + duration_ ) )
				{
					// Example: with a 2 s fade-out, 0.5 s past the hold gives alpha 0.75. A zero
					// fade-out makes the text vanish as soon as the hold ends.
					alpha = ( fadeOutTime_ > 0.0f ) ? Math.Max( 1.0f - ( ( time_ - ( fadeInTime_ + duration_ ) ) / fadeOutTime_ ), 0.0f ) : 0.0f;
				}
				font_.Type( renderedText, x_, y_, new Color4( color_.R, color_.G, color_.B, color_.A * alpha ) );
				if ( cursor != null )
				{
					int cursorX = 0;
					int cursorY = 0;
					// For multi-line text, the cursor goes after the last line: x is that line's
					// width and y is the full height minus one line.
					int i = renderedText.LastIndexOf( '\n' );
					if ( i >= 0 )
					{
						cursorX = font_.GetTextWidth( renderedText.Substring( i + 1 ) );
						cursorY = font_.GetTextHeight( renderedText ) - font_.LineHeight;
					}
					else
					{
						cursorX = font_.GetTextWidth( renderedText );
						cursorY = 0;
					}
					font_.Type( cursor, x_ + cursorX, y_ + cursorY, new Color4( color_.R, color_.G, color_.B, color_.A * alpha * cursorAlpha ) );
				}
				font_.GlyphOrigin = lastGlyphOrigin;
			}
		}
	}

	public class MessageEffect : TextEffect
	{
		SoundPlayer player_;
		bool speechStarted_;

		public MessageEffect( int x, int y, RenderableFont font, string text, Color4 color, string id )
			: base( x, y, font, text, color )
		{
			// The clip path is id plus ".wav" under the language-suffixed voices folder.
			player_ = new SoundPlayer( System.IO.Path.Combine( Project.AppendLanguageCodeSuffix( "voices" ), id + ".wav" ), 0.0f );
			player_.Category = SoundCategory.Speech;
			Duration = 4.0f;
			// Example: a 3 s clip gives a 2 s reveal, and any clip of 2 s or less gives 1 s. With
			// no clip length, the reveal is 0.02 s per character, so 50 characters take 1 s.
			FadeInTime = ( player_.TimeLength > 0.0f ) ? Math.Max( player_.TimeLength - 1.0f, 1.0f ) : 0.02f * text.Length;
			FadeOutTime = 0.0f;
		}

		public SoundPlayer SpeechPlayer
		{
			get { return player_; }
		}

		public bool SpeechStarted
		{
			get { return speechStarted_; }
		}

		public override void Update( float time, float timeStep )
		{
			base.Update( time, timeStep );
			// Speech starts only once. The flag stays set so that Suspend and Resume know the clip
			// has begun.
			if ( player_ != null && !speechStarted_ )
			{
				player_.Play();
				speechStarted_ = true;
			}
			// Once finished, the player is released and nulled, so later Suspend, Resume and
			// Update calls leave the sound alone.
			if ( Finished && player_ != null )
			{
				player_.Stop();
				player_.Dispose();
				player_ = null;
			}
		}

		public void Suspend()
		{
			if ( player_ != null && speechStarted_ )
			{
				player_.Pause();
			}
		}

		public void Resume()
		{
			if ( player_ != null && speechStarted_ )
			{
				player_.Play();
			}
		}
	}
}
