// Stand-in for the native core library (core.dll): the Engine.Video functions written by hand. No
// video is decoded, so a video that is played has no frames to show and ends at once.
namespace Engine.Video
{
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		/// <summary>
		/// The state of playback after a step: a playing video ends (VideoUpdateResult.End) and
		/// stops; one not playing waits (Idle).
		/// </summary>
		public static int VideoPlayer_Update(HandleRef self)
		{
			if(!Native.Get(self, "Playing", false))
				return (int)VideoUpdateResult.Idle;

			Native.Set(self, "Playing", false);
			return (int)VideoUpdateResult.End;
		}
	}
}
