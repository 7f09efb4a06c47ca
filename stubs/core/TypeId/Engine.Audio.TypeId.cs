// Stand-in for the native core library (core.dll): the type ids the Engine.Audio wrappers ask for
// to build the wrapper of an object's real class.
namespace Engine.Audio
{
	using System;
	using Engine.CoreStandIn;

	/// <summary>
	/// Type ids of sound systems and filters.
	/// </summary>
	internal static class TypeId
	{
		private static readonly TypeIds soundSystems_ = new TypeIds(1, "SoundSystem", "ALSoundSystem");
		private static readonly TypeIds filters_ = new TypeIds(1, "Filter", "LowPassFilter");

		/// <summary>
		/// Unsigned: VideoPlayer keeps the answer in a uint.
		/// </summary>
		internal static uint GetSoundSystemTypeId(IntPtr handle)
		{
			return (uint)soundSystems_.Of(handle);
		}

		internal static int GetFilterTypeId(IntPtr handle)
		{
			return filters_.Of(handle);
		}
	}
}
