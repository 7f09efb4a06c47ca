namespace Engine.Audio
{
	/// <summary>
	/// Values of <see cref="SoundPlayer.Category"/>: the gain channel a sound is played on (0 is
	/// sound, see <see cref="SoundSystem.SetGain"/>).
	/// </summary>
	public static class SoundCategory
	{
		/// <summary>
		/// Speech.
		/// </summary>
		public const int Speech = 1;

		/// <summary>
		/// Music.
		/// </summary>
		public const int Music = 2;
	}
}
