// Stand-in for the native core library (core.dll): the work of a video encoder, handed to Debian's
// ffmpeg. One ffmpeg process per encoder reads raw frames on its standard input and writes the file.
namespace Engine.CoreStandIn
{
	using System;
	using System.Diagnostics;
	using System.Globalization;
	using System.IO;
	using Engine.Imaging;

	/// <summary>
	/// The ffmpeg process of one video encoder, kept as its payload. Frames go to ffmpeg's standard
	/// input as BGRA pixels of the frame size; disposing closes the input and waits for ffmpeg to
	/// finish the file.
	/// </summary>
	/// <remarks>
	/// Without a codec the file is Ogg Theora (libtheora, quality 0..1 as -q:v 0..10). With a codec
	/// (the .avi files of a -codec run), ffmpeg's encoder of that name is used when ffmpeg has one,
	/// else mpeg4, which AVI players read; quality 0..1 is then -q:v 31..2 (the quantizer of
	/// mpeg4 and its kin, lower is better). ffmpeg's messages go to the error console.
	/// </remarks>
	internal sealed class VideoEncoderProcess : IDisposable
	{
		private readonly Process process_;
		private readonly Stream input_;
		private readonly int width_;
		private readonly int height_;
		private readonly byte[] frame_;

		/// <summary>
		/// Starts ffmpeg writing the file at a frame size and rate. Throws Win32Exception when
		/// ffmpeg cannot be started.
		/// </summary>
		internal VideoEncoderProcess(string path, int width, int height, double pixelAspectRatio, double frameRate, float quality, string codec)
		{
			width_ = width;
			height_ = height;
			frame_ = new byte[width * height * 4];

			string encoder = String.IsNullOrEmpty(codec) ? "libtheora" : Encoder(codec);
			double scale = encoder == "libtheora" ? quality * 10 : 31 - quality * 29;
			string arguments = String.Format(CultureInfo.InvariantCulture,
				"-loglevel error -y -f rawvideo -pix_fmt bgra -s {0}x{1} -r {2} -i - -c:v {3} -q:v {4:0.##} -vf setsar={5} \"{6}\"",
				width, height, frameRate, encoder, scale, pixelAspectRatio, path);

			process_ = Start(arguments, false);
			process_.ErrorDataReceived += (sender, e) => { if(e.Data != null) Console.Error.WriteLine("ffmpeg: " + e.Data); };
			process_.BeginErrorReadLine();
			input_ = process_.StandardInput.BaseStream;
		}

		/// <summary>
		/// Writes the pixels as one frame, scaled to the frame size (nearest pixel) when their size
		/// differs. False when ffmpeg no longer reads its input.
		/// </summary>
		internal bool Write(Pixels pixels)
		{
			int[] argb = pixels.ReadArgb();
			if(pixels.Width != width_ || pixels.Height != height_)
				argb = ImageProcessing.Resize(argb, pixels.Width, pixels.Height, width_, height_, ImageFilter.Point);

			// An ARGB value's bytes in memory are blue, green, red, alpha: ffmpeg's bgra.
			Buffer.BlockCopy(argb, 0, frame_, 0, frame_.Length);
			try
			{
				input_.Write(frame_, 0, frame_.Length);
				return true;
			}
			catch(IOException)
			{
				return false;
			}
		}

		/// <summary>
		/// Closes ffmpeg's input and waits until it has finished the file.
		/// </summary>
		public void Dispose()
		{
			try
			{
				input_.Close();
			}
			catch(IOException)
			{
			}

			process_.WaitForExit();
			process_.Dispose();
		}

		/// <summary>
		/// The codec name as an ffmpeg encoder when ffmpeg has one of that name, else mpeg4.
		/// </summary>
		private static string Encoder(string codec)
		{
			string name = codec.Trim().ToLowerInvariant().Replace("\"", "");
			using(Process query = Start("-hide_banner -h encoder=\"" + name + "\"", true))
			{
				string answer = query.StandardOutput.ReadToEnd();
				query.WaitForExit();
				return answer.StartsWith("Encoder ", StringComparison.Ordinal) ? name : "mpeg4";
			}
		}

		private static Process Start(string arguments, bool query)
		{
			ProcessStartInfo info = new ProcessStartInfo("ffmpeg", arguments)
			{
				UseShellExecute = false,
				CreateNoWindow = true,
				RedirectStandardInput = !query,
				RedirectStandardOutput = query,
				RedirectStandardError = !query
			};
			return Process.Start(info);
		}
	}
}
