using System;

namespace Engine.Math
{
	/// <summary>
	/// A seeded pseudo-random number generator (xorshift); the same seed gives the same
	/// sequence on every platform.
	/// </summary>
	public class Random
	{
		private uint state_;

		/// <summary>
		/// Creates a generator from a seed.
		/// </summary>
		public Random(int seed)
		{
			// The seed is scrambled (MurmurHash3's finalizer) so that nearby seeds start far apart;
			// a zero state would stay zero forever.
			uint z = (uint)seed + 0x9E3779B9u;
			z = (z ^ (z >> 16)) * 0x85EBCA6Bu;
			z = (z ^ (z >> 13)) * 0xC2B2AE35u;
			z ^= z >> 16;
			state_ = z != 0 ? z : 1;
		}

		private uint Next()
		{
			uint x = state_;
			x ^= x << 13;
			x ^= x >> 17;
			x ^= x << 5;
			state_ = x;
			return x;
		}

		/// <summary>
		/// Returns a number from 0 to 1, both included.
		/// </summary>
		public float GetNextSingle()
		{
			return (Next() >> 8) / 16777215.0f;
		}

		/// <summary>
		/// Returns a number from 0 included to 1 excluded.
		/// </summary>
		public float GetNextSingleRightOpen()
		{
			return (Next() >> 8) / 16777216.0f;
		}

		/// <summary>
		/// Returns a number from min to max, both included.
		/// </summary>
		public float GetNext(float min, float max)
		{
			return min + (max - min) * GetNextSingle();
		}
	}
}
