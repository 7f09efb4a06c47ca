// Stand-in for the native core library (core.dll): the Engine.Audio functions written by hand. The
// first sound system made is the current one; voices and sound players keep their playing state
// and position, which moves when their sound system is processed (a standalone player when it is
// updated). Nothing is heard.
namespace Engine.Audio
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		/// <summary>
		/// Gives a new sound system its clock and makes it current when none is.
		/// </summary>
		private static IntPtr NewSoundSystem(IntPtr handle)
		{
			Native.Find(handle).Payload = new SoundClock();
			if(SoundSystem_GetCurrent() == IntPtr.Zero)
				SoundSystem_MakeCurrent(new HandleRef(null, handle));

			return handle;
		}

		public static IntPtr new_SoundSystem()
		{
			return NewSoundSystem(Native.New("SoundSystem"));
		}

		public static IntPtr new_ALSoundSystem__SWIG_0()
		{
			return NewSoundSystem(Native.New("ALSoundSystem"));
		}

		public static IntPtr new_ALSoundSystem__SWIG_1(int nVoicesMax)
		{
			return NewSoundSystem(Native.New("ALSoundSystem", "NVoicesMax", nVoicesMax));
		}

		public static IntPtr new_ALSoundSystem__SWIG_2(int nVoicesMax, int nVoicesReserved)
		{
			return NewSoundSystem(Native.New("ALSoundSystem", "NVoicesMax", nVoicesMax, "NVoicesReserved", nVoicesReserved));
		}

		public static IntPtr new_ALSoundSystem__SWIG_3(int nVoicesMax, int nVoicesReserved, int frequency)
		{
			return NewSoundSystem(Native.New("ALSoundSystem", "NVoicesMax", nVoicesMax, "NVoicesReserved", nVoicesReserved, "Frequency", frequency));
		}

		public static IntPtr new_ALSoundSystem__SWIG_4(int nVoicesMax, int nVoicesReserved, int frequency, int refreshFrequency)
		{
			return NewSoundSystem(Native.New("ALSoundSystem", "NVoicesMax", nVoicesMax, "NVoicesReserved", nVoicesReserved, "Frequency", frequency, "RefreshFrequency", refreshFrequency));
		}

		public static IntPtr new_ALSoundSystem__SWIG_5(int nVoicesMax, int nVoicesReserved, int frequency, int refreshFrequency, int extensions)
		{
			return NewSoundSystem(Native.New("ALSoundSystem", "NVoicesMax", nVoicesMax, "NVoicesReserved", nVoicesReserved, "Frequency", frequency, "RefreshFrequency", refreshFrequency, "Extensions", extensions));
		}

		/// <summary>
		/// Moves the sounds of the system on by the time since they last moved.
		/// </summary>
		public static void SoundSystem_Process(HandleRef self)
		{
			NativeObject system = Native.Find(self);
			SoundClock clock = system == null ? null : system.Payload as SoundClock;
			if(clock != null)
				clock.Tick(Native.Get(self, "Suspended", false));
		}

		public static IntPtr new_Environment__SWIG_0(string name)
		{
			return OfCurrentSystem(Native.New("Environment", "Name", name));
		}

		public static IntPtr new_Environment__SWIG_1()
		{
			return OfCurrentSystem(Native.New("Environment"));
		}

		public static IntPtr new_Listener(string name)
		{
			return OfCurrentSystem(Native.New("Listener", "Name", name));
		}

		public static IntPtr new_Filter()
		{
			return OfCurrentSystem(Native.New("Filter"));
		}

		public static IntPtr new_LowPassFilter()
		{
			return OfCurrentSystem(Native.New("LowPassFilter"));
		}

		/// <summary>
		/// Environments, listeners and filters belong to the sound system current when they are
		/// made, as sounds do; the environment's lists accept only voices and listeners of its own
		/// system.
		/// </summary>
		private static IntPtr OfCurrentSystem(IntPtr handle)
		{
			NativeObject system = Native.Find(SoundSystem_GetCurrent());
			if(system != null)
				Native.Find(handle).Bag["SoundSystem"] = system;
			return handle;
		}

		/// <summary>
		/// A sound of the current sound system (or a standalone one with its own clock), with the
		/// length of its file; a missing file gives a sound of length 0.
		/// </summary>
		private static IntPtr NewSound(IntPtr handle, string name, bool standalone)
		{
			IntPtr system = SoundSystem_GetCurrent();
			NativeObject sound = Native.Find(handle);
			NativeObject owner = Native.Find(system);
			SoundClock clock = standalone ? new SoundClock() : owner == null ? null : owner.Payload as SoundClock;

			if(owner != null)
				sound.Bag["SoundSystem"] = owner;

			SoundPlayback playback = SoundPlayback.Open(name, clock);
			playback.Object = sound;
			sound.Payload = playback;
			return handle;
		}

		/// <summary>
		/// The playback of a sound; a copy made by Clone learns its object here.
		/// </summary>
		private static SoundPlayback PlaybackOf(HandleRef self)
		{
			NativeObject sound = Native.Find(self);
			SoundPlayback playback = sound == null ? null : sound.Payload as SoundPlayback;
			if(playback != null)
				playback.Object = sound;

			return playback;
		}

		public static IntPtr new_Voice__SWIG_0(string name, bool positional)
		{
			return NewSound(Native.New("Voice", "Name", name, "Positional", positional), name, false);
		}

		public static IntPtr new_Voice__SWIG_1(string name)
		{
			return NewSound(Native.New("Voice", "Name", name), name, false);
		}

		public static bool Voice_IsPlaying(HandleRef self)
		{
			SoundPlayback playback = PlaybackOf(self);
			return playback != null && playback.Playing;
		}

		public static void Voice_Play(HandleRef self)
		{
			SoundPlayback playback = PlaybackOf(self);
			if(playback != null)
				playback.Play();
		}

		public static void Voice_Stop(HandleRef self)
		{
			SoundPlayback playback = PlaybackOf(self);
			if(playback != null)
				playback.Stop();
		}

		public static int Voice_GetSamplePosition(HandleRef self)
		{
			SoundPlayback playback = PlaybackOf(self);
			return playback == null ? 0 : playback.SamplePosition;
		}

		public static float Voice_GetTimePosition(HandleRef self)
		{
			SoundPlayback playback = PlaybackOf(self);
			return playback == null ? 0f : playback.TimePosition;
		}

		public static int Voice_GetSampleLength(HandleRef self)
		{
			SoundPlayback playback = PlaybackOf(self);
			return playback == null ? 0 : playback.SampleLength;
		}

		public static float Voice_GetTimeLength(HandleRef self)
		{
			SoundPlayback playback = PlaybackOf(self);
			return playback == null ? 0f : playback.TimeLength;
		}

		public static IntPtr new_SoundPlayer__SWIG_0(string name, float bufferLength, bool standalone)
		{
			return NewSound(Native.New("SoundPlayer", "Name", name, "BufferLength", bufferLength, "Standalone", standalone), name, standalone);
		}

		public static IntPtr new_SoundPlayer__SWIG_1(string name, float bufferLength)
		{
			return new_SoundPlayer__SWIG_0(name, bufferLength, false);
		}

		public static IntPtr new_SoundPlayer__SWIG_2(string name)
		{
			return new_SoundPlayer__SWIG_0(name, 0f, false);
		}

		public static int SoundPlayer_GetSampleLength(HandleRef self)
		{
			SoundPlayback playback = PlaybackOf(self);
			return playback == null ? 0 : playback.SampleLength;
		}

		public static float SoundPlayer_GetTimeLength(HandleRef self)
		{
			SoundPlayback playback = PlaybackOf(self);
			return playback == null ? 0f : playback.TimeLength;
		}

		public static bool SoundPlayer_IsPlaying(HandleRef self)
		{
			SoundPlayback playback = PlaybackOf(self);
			return playback != null && playback.Playing;
		}

		public static void SoundPlayer_Play(HandleRef self)
		{
			SoundPlayback playback = PlaybackOf(self);
			if(playback != null)
				playback.Play();
		}

		public static void SoundPlayer_Pause(HandleRef self)
		{
			SoundPlayback playback = PlaybackOf(self);
			if(playback != null)
				playback.Pause();
		}

		public static void SoundPlayer_Stop(HandleRef self)
		{
			SoundPlayback playback = PlaybackOf(self);
			if(playback != null)
				playback.Stop();
		}

		public static void SoundPlayer_Rewind(HandleRef self)
		{
			SoundPlayback playback = PlaybackOf(self);
			if(playback != null)
				playback.Rewind();
		}

		/// <summary>
		/// Moves a standalone player on by the time since its last update; true while it plays.
		/// </summary>
		public static bool SoundPlayer_Update(HandleRef self)
		{
			SoundPlayback playback = PlaybackOf(self);
			if(playback == null)
				return false;

			if(Native.Get(self, "Standalone", false) && playback.Clock != null)
				playback.Clock.Tick(false);

			return playback.Playing;
		}
	}
}
