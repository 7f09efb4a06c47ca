// Stand-in for the native core library (core.dll): the sound-system type ids as SoundPlayer names them.
namespace Engine.Audio
{
	/// <summary>
	/// The values of <see cref="TypeId.GetSoundSystemTypeId"/>.
	/// </summary>
	internal static class SoundSystemTypeIds
	{
		internal enum Type
		{
			SoundSystem = 1,
			ALSoundSystem = 2,
		}
	}
}
