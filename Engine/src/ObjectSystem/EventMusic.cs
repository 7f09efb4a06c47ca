/*
 * Plays a piece of event music through its own SoundPlayer and swaps it with any BackgroundMusic
 * sibling. Playing or fading in the event music pauses or fades out the background music, and
 * pausing, stopping or fading out resumes it or fades it back in. Looping, loop range and gain are
 * kept in fields, so they survive when MusicPath replaces the player and are copied onto each new
 * one. Fades use a CosineFader held in fader_, which OnUpdate advances with world time until its
 * Update returns false, and then clears it.
 */
using System;
using System.ComponentModel;
using Engine.FileSystem;
using Engine.Framework;
using Engine.Math;

namespace Engine.ObjectSystem
{
    [Category("Audio")]
    public class EventMusic : Component
    {
        private const float bufferLength_ = 2.0f;

        private string musicPath_ = null;
        private bool looping_ = true;
        private int loopStart_ = 0;
        /// <summary>
        /// The LoopEnd setter allows nothing below -1. Every new player is given this -1 default
        /// unless it is changed.
        /// </summary>
        private int loopEnd_ = -1;
        private float gain_ = 1.0f;

        private Audio.SoundPlayer player_ = null;
        private BackgroundMusic.Fader fader_ = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The player is released only on managed disposal. The fader is simply dropped.
                if (player_ != null)
                {
                    player_.Dispose();
                    player_ = null;
                }
                musicPath_ = null;
                fader_ = null;
            }

            base.Dispose(disposing);
        }

        [Category("Audio"), DisplayName("Music")]
        [Editor("Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [AudioPath()]
        public string MusicPath
        {
            get { return musicPath_; }
            set
            {
                musicPath_ = value;

                // The old player is disposed before the new path is checked. Setting null or an
                // empty string therefore leaves no player, and Play, Pause and the fades then
                // affect only the background sibling.
                if (player_ != null)
                {
                    player_.Dispose();
                    player_ = null;
                }

                if (musicPath_ != null && musicPath_.Length > 0)
                {
                    // The new player is created but not started. Call Play or FadeIn after
                    // changing the path.
                    player_ = new Audio.SoundPlayer(musicPath_, bufferLength_);
                    player_.Category = Audio.SoundCategory.Music;
                    player_.Looping = looping_;
                    player_.LoopStart = loopStart_;
                    player_.LoopEnd = loopEnd_;
                    player_.Gain = gain_;
                }
            }
        }

        [Browsable(false)]
        [NonSerializable()]
        public Audio.SoundPlayer SoundPlayer
        {
            get { return player_; }
        }

        [Category("Audio")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool Looping
        {
            get
            {
                // While a player exists, its Looping value wins and is written back into the
                // field. A later path change then carries over whatever the player reported.
                if (player_ != null)
                {
                    looping_ = player_.Looping;
                }

                return looping_;
            }
            set
            {
                looping_ = value;

                if (player_ != null)
                {
                    player_.Looping = looping_;
                }
            }
        }

        [Category("Audio")]
        public int LoopStart
        {
            get
            {
                if (player_ != null)
                {
                    loopStart_ = player_.LoopStart;
                }

                return loopStart_;
            }
            set
            {
                // Clamped to 0 or more, e.g. -5 is stored as 0.
                loopStart_ = System.Math.Max(value, 0);

                if (player_ != null)
                {
                    player_.LoopStart = loopStart_;
                }
            }
        }

        [Category("Audio")]
        public int LoopEnd
        {
            get
            {
                if (player_ != null)
                {
                    loopEnd_ = player_.LoopEnd;
                }

                return loopEnd_;
            }
            set
            {
                // Clamped to -1 or more, e.g. -10 becomes -1.
                loopEnd_ = System.Math.Max(value, -1);

                if (player_ != null)
                {
                    player_.LoopEnd = loopEnd_;
                }
            }
        }

        [Category("Audio"), Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), Percentage(), TypeConverter(typeof(PercentageConverter))]
        public float Gain
        {
            get
            {
                return gain_;
            }
            set
            {
                // Clamped into 0..1, e.g. 1.5 becomes 1. gain_ is also passed to every fader
                // update, so it is the level that fades work against.
                gain_ = Functions.Clamp(value, 0.0f, 1.0f);

                if (player_ != null)
                {
                    player_.Gain = gain_;
                }
            }
        }

        [Browsable(false), NonSerializable()]
        public bool Playing
        {
            get
            {
                if (player_ != null)
                {
                    return player_.Playing;
                }
                return false;
            }
            set
            {
                // Setting false calls Pause, not Stop.
                if (value)
                {
                    Play();
                }
                else
                {
                    Pause();
                }
            }
        }

        [Browsable(false), NonSerializable()]
        public bool IsFading
        {
            get { return fader_ != null; }
        }

        [Browsable(false)]
        public void Play()
        {
            if (player_ != null)
            {
                player_.Play();
            }

            // If Siblings is null or holds no BackgroundMusic, the background music is left
            // untouched and only this player is affected.
            BackgroundMusic backgroundMusic = (Siblings == null) ? null : Siblings.TryGetItemOfType<BackgroundMusic>();
            if (backgroundMusic != null) backgroundMusic.Pause();
        }

        [Browsable(false)]
        public void Pause()
        {
            if (player_ != null)
            {
                player_.Pause();
            }

            BackgroundMusic backgroundMusic = (Siblings == null) ? null : Siblings.TryGetItemOfType<BackgroundMusic>();
            if (backgroundMusic != null) backgroundMusic.Play();
        }

        [Browsable(false)]
        public void Stop()
        {
            if (player_ != null)
            {
                player_.Stop();
            }

            BackgroundMusic backgroundMusic = (Siblings == null) ? null : Siblings.TryGetItemOfType<BackgroundMusic>();
            if (backgroundMusic != null) backgroundMusic.Play();
        }

        public void FadeIn(float duration)
        {
            // The fade start time is taken from world time, or 0 when there is no world. OnUpdate
            // later compares it with e.Time.
            float elapsed = (GameWorld != null) ? GameWorld.Time : 0.0f;
            fader_ = new BackgroundMusic.CosineFader((float)System.Math.PI, elapsed, duration, false);

            // The fader is applied once right away, before playback starts. If it already reports
            // finished, it is dropped and IsFading stays false.
            if (!fader_.Update(player_, gain_, elapsed))
            {
                fader_ = null;
            }

            if (player_ != null)
            {
                player_.Play();
            }

            BackgroundMusic backgroundMusic = (Siblings == null) ? null : Siblings.TryGetItemOfType<BackgroundMusic>();
            if (backgroundMusic != null) backgroundMusic.FadeOut(duration);
        }

        public void FadeOut(float duration)
        {
            // This overload always pauses the event music when the fade ends.
            FadeOut(duration, true);
        }

        public void FadeOut(float duration, bool pauseOnEnd)
        {
            float elapsed = (GameWorld != null) ? GameWorld.Time : 0.0f;
            // pauseOnEnd is stored on the fader so that OnUpdate can pause the player if the fade
            // completes on a later frame.
            fader_ = new BackgroundMusic.CosineFader(0.0f, elapsed, duration, pauseOnEnd);

            if (!fader_.Update(player_, gain_, elapsed))
            {
                // When the fade is already finished on its first step, the pause happens here
                // instead of in OnUpdate.
                if (pauseOnEnd && player_ != null)
                {
                    player_.Pause();
                }

                fader_ = null;
            }

            BackgroundMusic backgroundMusic = (Siblings == null) ? null : Siblings.TryGetItemOfType<BackgroundMusic>();
            // The background sibling fades in over the same duration, so the two pieces
            // cross-fade.
            if (backgroundMusic != null) backgroundMusic.FadeIn(duration);
        }

        protected override void OnUpdate(UpdateEventArgs e)
        {
            base.OnUpdate(e);

            // Update returning false marks the end of the fade. The player is then paused only if
            // the fader asks for it, and clearing fader_ turns IsFading false.
            if (fader_ != null && !fader_.Update(player_, gain_, e.Time))
            {
                if (fader_.PauseOnEnd && player_ != null)
                {
                    player_.Pause();
                }

                fader_ = null;
            }
        }
    }
}
