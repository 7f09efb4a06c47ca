// Stand-in for the native core library (core.dll): the playing state of a voice or sound player,
// its length read from the sound file, and its position, which moves while the clock of its sound
// system ticks. Nothing is heard.
namespace Engine.CoreStandIn
{
	using System;
	using System.IO;
	using System.Text;

	/// <summary>
	/// The playback of one sound, kept as the payload of a Voice or SoundPlayer. A sound whose
	/// file is missing or unreadable has length 0: its length is unknown, so it plays until it is
	/// stopped. A sound of known length stops at its end, or starts over when looping.
	/// </summary>
	internal sealed class SoundPlayback : IDisposable, ICloneable
	{
		private readonly int samples_;
		private readonly int rate_;
		private SoundClock clock_;
		private double position_;
		private double stamp_;
		private bool playing_;

		private SoundPlayback(int samples, int rate, SoundClock clock)
		{
			samples_ = samples;
			rate_ = rate;
			clock_ = clock;
		}

		/// <summary>
		/// The object this is the payload of; its bag holds the pitch, looping and suspended flags.
		/// </summary>
		internal NativeObject Object { get; set; }

		internal int SampleLength
		{
			get { return samples_; }
		}

		internal float TimeLength
		{
			get { return rate_ > 0 ? samples_ / (float)rate_ : 0f; }
		}

		internal bool Playing
		{
			get { return playing_; }
		}

		internal float TimePosition
		{
			get { return (float)position_; }
		}

		internal int SamplePosition
		{
			get { return (int)(position_ * rate_); }
		}

		/// <summary>
		/// The clock the sound moves with.
		/// </summary>
		internal SoundClock Clock
		{
			get { return clock_; }
		}

		/// <summary>
		/// The playback of a sound file found through the file systems, moving with a clock (none:
		/// it never moves).
		/// </summary>
		internal static SoundPlayback Open(string path, SoundClock clock)
		{
			int samples = 0, rate = 0;
			try
			{
				if(FileSystems.Exists(path))
					using(Stream stream = FileSystems.OpenStream(path, FileAccess.Read))
						ReadLength(stream, out samples, out rate);
			}
			catch(IOException)
			{
			}
			catch(UnauthorizedAccessException)
			{
			}

			return new SoundPlayback(samples, rate, clock);
		}

		/// <summary>
		/// The length of a RIFF wave or Ogg Vorbis stream in samples, and its sample rate; zero
		/// for other data.
		/// </summary>
		private static void ReadLength(Stream stream, out int samples, out int rate)
		{
			samples = rate = 0;
			BinaryReader reader = new BinaryReader(stream, Encoding.ASCII);
			string magic = new string(reader.ReadChars(4));

			if(magic == "RIFF")
			{
				reader.ReadInt32();
				if(new string(reader.ReadChars(4)) != "WAVE")
					return;

				int blockAlign = 0;
				while(stream.Position + 8 <= stream.Length)
				{
					string chunk = new string(reader.ReadChars(4));
					int size = reader.ReadInt32();
					long next = stream.Position + size + (size & 1);

					if(chunk == "fmt ")
					{
						reader.ReadInt16();
						reader.ReadInt16();
						rate = reader.ReadInt32();
						reader.ReadInt32();
						blockAlign = reader.ReadInt16();
					}
					else if(chunk == "data" && blockAlign > 0)
					{
						samples = size / blockAlign;
						return;
					}

					stream.Position = next;
				}
			}
			else if(magic == "OggS")
			{
				// The first page holds the identification header: "\x01vorbis", version, channels,
				// sample rate. The last page's granule position is the number of samples.
				stream.Position = 26;
				int segments = reader.ReadByte();
				stream.Position = 27 + segments + 12;
				rate = reader.ReadInt32();

				int tail = (int)System.Math.Min(stream.Length, 65536);
				stream.Position = stream.Length - tail;
				byte[] bytes = reader.ReadBytes(tail);
				for(int index = bytes.Length - 27; index >= 0; --index)
				{
					if(bytes[index] == 'O' && bytes[index + 1] == 'g' && bytes[index + 2] == 'g' && bytes[index + 3] == 'S')
					{
						samples = (int)BitConverter.ToInt64(bytes, index + 6);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Starts or resumes playing where the sound was.
		/// </summary>
		internal void Play()
		{
			lock(Native.Sync)
			{
				if(playing_)
					return;

				playing_ = true;
				if(clock_ != null)
				{
					stamp_ = clock_.Now;
					clock_.Playing.Add(this);
				}
			}
		}

		/// <summary>
		/// Stops playing and keeps the position.
		/// </summary>
		internal void Pause()
		{
			lock(Native.Sync)
			{
				playing_ = false;
				if(clock_ != null)
					clock_.Playing.Remove(this);
			}
		}

		/// <summary>
		/// Stops playing and goes back to the start.
		/// </summary>
		internal void Stop()
		{
			Pause();
			position_ = 0;
		}

		internal void Rewind()
		{
			position_ = 0;
		}

		/// <summary>
		/// Moves the position on to the clock's time, at the voice's pitch. A suspended sound or
		/// system keeps its position. At the end of a sound of known length it starts over when
		/// looping and stops otherwise.
		/// </summary>
		internal void Advance(double now, bool suspended)
		{
			double step = now - stamp_;
			stamp_ = now;

			if(suspended || Object == null || Bag<bool>("Suspended", false))
				return;

			position_ += step * Bag("Pitch", 1f);

			double length = TimeLength;
			if(length > 0 && position_ >= length)
			{
				if(Bag("Looping", false))
					position_ %= length;
				else
					Stop();
			}
		}

		private T Bag<T>(string key, T defaultValue)
		{
			object value;
			return Object.Bag.TryGetValue(key, out value) ? Native.Convert(value, defaultValue) : defaultValue;
		}

		/// <summary>
		/// A copy stands at the start, not playing, on the same clock.
		/// </summary>
		public object Clone()
		{
			return new SoundPlayback(samples_, rate_, clock_);
		}

		/// <summary>
		/// A deleted sound stops.
		/// </summary>
		public void Dispose()
		{
			Pause();
		}
	}
}
