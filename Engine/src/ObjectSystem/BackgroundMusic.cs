/*
 * Wraps a single SoundPlayer that is rebuilt whenever the music path changes, keeping looping,
 * loop points and gain in fields so they survive a rebuild and are copied onto each new player.
 * Fades are driven by a Fader object: FadeIn and FadeOut create a CosineFader and apply it at
 * once, then OnUpdate advances it each frame until it reports completion, pausing the player if
 * asked. With PlayOnStart set, playback begins in OnStart, or on path change if the component has
 * already started.
 */
using System;
using System.ComponentModel;

using Engine.Audio;
using Engine.Framework;
using Engine.FileSystem;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents background music.
	/// </summary>
	[Category("Audio")]
	public class BackgroundMusic : Component
	{
		#region Nested types

		/// <summary>
		/// Holds a fade's start time, duration and whether to pause when it ends; Update applies
		/// the gain and returns whether the fade is still in progress.
		/// </summary>
		internal abstract class Fader
		{
			private float startTime_ = float.PositiveInfinity;
			private float duration_;
			private bool pauseOnEnd_;

			public Fader() { }

			public Fader(float startTime, float duration, bool pauseOnEnd)
			{
				startTime_ = startTime;
				duration_ = duration;
				pauseOnEnd_ = pauseOnEnd;
			}

			public float StartTime { get { return startTime_; } }
			public float Duration { get { return duration_; } }
			public bool PauseOnEnd { get { return pauseOnEnd_; } }

			public abstract bool Update(SoundPlayer player, float currentGain, float time);
		}

		internal class CosineFader : Fader
		{
			private float phaseOffset_;

			public CosineFader(float phaseOffset, float startTime, float duration, bool pauseOnEnd) :
				base(startTime, duration, pauseOnEnd)
			{
				phaseOffset_ = phaseOffset;
			}

			public override bool Update(SoundPlayer player, float currentGain, float time)
			{
				// Normalized progress from 0 to 1; a zero or negative duration jumps straight to
				// 1. Example: start 10, duration 2, time 11 gives t = 0.5.
				float t = Duration > 0 ? Math.Functions.Clamp((time - StartTime) / Duration, 0, 1) : 1;
				// With offset 0 the volume falls from 1 to 0 (cos 0 to cos π); with offset π it
				// rises from 0 to 1 (cos π to cos 2π). At t = 0.5 both give 0.5.
				float volume = (float)((System.Math.Cos(phaseOffset_ + t * System.Math.PI) + 1) * 0.5);
				// The fade curve scales the configured gain rather than replacing it.
				if (player != null) player.Gain = volume * currentGain;

				// False once time passes the end or the duration is not positive; the caller then
				// drops the fader. Past the end, t stays clamped at 1, so the final volume is
				// still applied.
				return Duration > 0 && time >= StartTime && time <= StartTime + Duration;
			}
		}

		#endregion

		#region Properties (public)

		[Category("Audio")]
		[DisplayName("Music")]
		[Editor("Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[AudioPath]
		public string MusicPath
		{
			get { return musicPath_; }
			set
			{
				// Any existing player is disposed first; a null or empty path leaves no player at
				// all.
				musicPath_ = value;

				if (player_ != null)
				{
					player_.Dispose();
					player_ = null;
				}

				if (musicPath_ != null && musicPath_.Length > 0)
				{
					player_ = new SoundPlayer(musicPath_, bufferLength_);
					player_.Category = SoundCategory.Music;
					player_.Looping = looping_;
					player_.LoopStart = loopStart_;
					player_.LoopEnd = loopEnd_;
					player_.Gain = gain_;

					// Before the start event, playback is left to OnStart instead.
					if (playOnStart_ && IsStarted) player_.Play();
				}
			}
		}

		[Browsable(false)]
		[NonSerializable]
		public SoundPlayer SoundPlayer { get { return player_; } }

		[Category("Audio")]
		[Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool Looping
		{
			get
			{
				// Refreshes the cached value from the player so later rebuilds reuse the player's
				// current setting.
				if (player_ != null) looping_ = player_.Looping;
				return looping_;
			}
			set
			{
				looping_ = value;
				if (player_ != null) player_.Looping = looping_;
			}
		}

		[Category("Audio")]
		public int LoopStart
		{
			get
			{
				if (player_ != null)
					loopStart_ = player_.LoopStart;

				return loopStart_;
			}
			set
			{
				// Negative values are raised to 0.
				loopStart_ = System.Math.Max(value, 0);
				if (player_ != null) player_.LoopStart = loopStart_;
			}
		}

		[Category("Audio")]
		public int LoopEnd
		{
			get
			{
				if (player_ != null)
					loopEnd_ = player_.LoopEnd;

				return loopEnd_;
			}
			set
			{
				// Values below -1 are raised to -1, which is also the default.
				loopEnd_ = System.Math.Max(value, -1);
				if (player_ != null) player_.LoopEnd = loopEnd_;
			}
		}

		[Percentage]
		[Category("Audio")]
		[Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[TypeConverter(typeof(PercentageConverter))]
		public float Gain
		{
			get
			{
				return gain_;
			}
			set
			{
				// Clamped to 0..1; fades multiply this value rather than overwrite it.
				gain_ = Math.Functions.Clamp(value, 0, 1);
				if (player_ != null) player_.Gain = gain_;
			}
		}

		[Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[Category("Audio")]
		public bool PlayOnStart
		{
			get { return playOnStart_; }
			set { playOnStart_ = value; }
		}

		[Browsable(false)]
		[NonSerializable]
		public bool Playing
		{
			get { return player_ != null ? player_.Playing : false; }
			set
			{
				if (value) Play();
				else Pause();
			}
		}

		[Browsable(false)]
		[NonSerializable]
		public bool IsFading { get { return fader_ != null; } }

		#endregion
		
		#region Methods (public)

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (player_ != null) {
					player_.Dispose();
					player_ = null;
				}
				musicPath_ = null;
				fader_ = null;
			}

			base.Dispose(disposing);
		}

		[Browsable(false)]
		public void Play() {
			if (player_ != null) player_.Play();
		}

		[Browsable(false)]
		public void Pause() {
			if (player_ != null) player_.Pause();
		}

		[Browsable(false)]
		public void Stop() {
			if (player_ != null) player_.Stop();
		}

		public void FadeIn(float duration)
		{
			// Without a GameWorld, time 0 is used as the fade's start.
			float now = GameWorld != null ? GameWorld.Time : 0;

			// The immediate update sets gain to 0 before Play, so music does not start at full
			// volume; with a non-positive duration it applies full gain and the fader is
			// discarded.
			fader_ = new CosineFader((float)System.Math.PI, now, duration, false);
			if (!fader_.Update(player_, gain_, now))
				fader_ = null;

			if (player_ != null) player_.Play();
		}

		public void FadeOut(float duration)
		{
			FadeOut(duration, true);
		}

		public void FadeOut(float duration, bool pauseOnEnd)
		{
			float now = GameWorld != null ? GameWorld.Time : 0;

			fader_ = new CosineFader(0, now, duration, pauseOnEnd);
			// A zero-length fade-out finishes here at once, pausing immediately if requested.
			if (!fader_.Update(player_, gain_, now)) {
				if (pauseOnEnd && player_ != null)
					player_.Pause();
				fader_ = null;
			}
		}

		#endregion

		#region Event handlers (protected)

		protected override void OnStart(EventArgs e)
		{
			base.OnStart(e);

			if (playOnStart_)
				Play();
		}

		protected override void OnUpdate(UpdateEventArgs e)
		{
			base.OnUpdate(e);

			// When the fader reports completion it is cleared, so IsFading turns false.
			if (fader_ != null && !fader_.Update(player_, gain_, e.Time)) {
				if (fader_.PauseOnEnd && player_ != null)
					player_.Pause();
				fader_ = null;
			}
		}

		#endregion

		#region Fields

		/// <summary>
		/// Buffer length passed to every SoundPlayer this component creates.
		/// </summary>
		private const float bufferLength_ = 2f;

		private string musicPath_;

		private SoundPlayer player_;

		private bool looping_ = true;
		private int loopStart_;
		private int loopEnd_ = -1;
		private float gain_ = 1;
		private bool playOnStart_ = true;
		/// <summary>
		/// Null whenever no fade is running.
		/// </summary>
		private Fader fader_;

		#endregion
	}
}
