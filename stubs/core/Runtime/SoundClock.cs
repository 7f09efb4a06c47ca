// Stand-in for the native core library (core.dll): the time of a sound system, which moves on when
// the sound system is processed and carries its playing sounds along.
namespace Engine.CoreStandIn
{
	using System.Collections.Generic;
	using System.Diagnostics;

	/// <summary>
	/// The clock of a sound system (or of a standalone sound player). Each <see cref="Tick"/>
	/// advances the sounds playing on it.
	/// </summary>
	internal sealed class SoundClock
	{
		private readonly Stopwatch watch_ = Stopwatch.StartNew();
		private readonly List<SoundPlayback> playing_ = new List<SoundPlayback>();

		/// <summary>
		/// The clock's time in seconds.
		/// </summary>
		internal double Now
		{
			get { return watch_.Elapsed.TotalSeconds; }
		}

		/// <summary>
		/// The sounds playing on this clock.
		/// </summary>
		internal List<SoundPlayback> Playing
		{
			get { return playing_; }
		}

		/// <summary>
		/// Advances each playing sound by the time since it last moved; a suspended clock lets the
		/// time pass without them.
		/// </summary>
		internal void Tick(bool suspended)
		{
			lock(Native.Sync)
			{
				double now = Now;
				foreach(SoundPlayback playback in playing_.ToArray())
					playback.Advance(now, suspended);
			}
		}
	}
}
