namespace Engine.Framework
{
	/// <summary>
	/// Values of <see cref="Debug.Category"/> that select which debugging output is written.
	/// The value -1 selects profiling output.
	/// </summary>
	public static class DebugCategory
	{
		/// <summary>
		/// Detailed output of behaviours.
		/// </summary>
		public const int Verbose = 1;

		/// <summary>
		/// Output of ratings and scores.
		/// </summary>
		public const int Rating = 2;

		/// <summary>
		/// Output of the particle renderer.
		/// </summary>
		public const int ParticleRenderer = 3;

		/// <summary>
		/// Output of the player's diving physics.
		/// </summary>
		public const int Player = 4;

		/// <summary>
		/// Output of the creatures' locomotion physics.
		/// </summary>
		public const int Physics = 5;
	}
}
