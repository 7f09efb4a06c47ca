// Stand-in for the native core library (core.dll): the Engine.Video functions written by hand. No
// video is decoded, so a video that is played has no frames to show and ends at once. A video
// encoder hands its frames to Debian's ffmpeg (see Runtime/VideoEncoderProcess.cs).
namespace Engine.Video
{
	using System;
	using System.ComponentModel;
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

		/// <summary>
		/// A new encoder starts the ffmpeg process writing the named file. When ffmpeg cannot be
		/// started, no encoder is made and the failure is left pending.
		/// </summary>
		public static IntPtr new_VideoEncoder__SWIG_3(string name, int frameWidth, int frameHeight, double pixelAspectRatio, double frameRate, float quality)
		{
			VideoEncoderProcess encoder;
			try
			{
				encoder = new VideoEncoderProcess(name, frameWidth, frameHeight, pixelAspectRatio, frameRate, quality, Native.Get(Native.Static("VideoEncoder"), "Codec", (string)null));
			}
			catch(Win32Exception exception)
			{
				SWIGPendingException.Set(new InvalidOperationException("ffmpeg could not be started to write " + name + ": " + exception.Message, exception));
				return IntPtr.Zero;
			}

			IntPtr result = Native.New("VideoEncoder", "Name", name, "FrameWidth", frameWidth, "FrameHeight", frameHeight, "PixelAspectRatio", pixelAspectRatio, "FrameRate", frameRate, "Quality", quality);
			Native.Find(result).Payload = encoder;
			return result;
		}

		// Left out, these are the values Debug.ToggleVideo passes: square pixels, 30 frames a
		// second, quality 0.75.
		public static IntPtr new_VideoEncoder__SWIG_2(string name, int frameWidth, int frameHeight, double pixelAspectRatio, double frameRate)
		{
			return new_VideoEncoder__SWIG_3(name, frameWidth, frameHeight, pixelAspectRatio, frameRate, 0.75f);
		}

		public static IntPtr new_VideoEncoder__SWIG_1(string name, int frameWidth, int frameHeight, double pixelAspectRatio)
		{
			return new_VideoEncoder__SWIG_3(name, frameWidth, frameHeight, pixelAspectRatio, 30, 0.75f);
		}

		public static IntPtr new_VideoEncoder__SWIG_0(string name, int frameWidth, int frameHeight)
		{
			return new_VideoEncoder__SWIG_3(name, frameWidth, frameHeight, 1, 30, 0.75f);
		}

		/// <summary>
		/// Writes the image's pixels as one frame, scaled to the frame size.
		/// </summary>
		public static bool VideoEncoder_EncodeFrame(HandleRef self, HandleRef image)
		{
			VideoEncoderProcess encoder;
			lock(Native.Sync)
			{
				NativeObject target = Native.Find(self);
				encoder = target == null ? null : target.Payload as VideoEncoderProcess;
			}

			Pixels pixels = ImageObjects.PixelsOf(image);
			return encoder != null && pixels != null && encoder.Write(pixels);
		}
	}
}
