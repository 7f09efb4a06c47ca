using System;
using System.Diagnostics;
using System.IO;
using Engine.Imaging;
using Engine.Video;
using Xunit;
using Image = Engine.Imaging.Image;

namespace ReefShot.Tests.Video
{
    // A video capture (Ctrl+V) hands its frames to an encoder, which writes them through ffmpeg.
    public class VideoEncoderTests
    {
        [Fact]
        public void FramesAreWrittenAsTheoraVideoOfTheFrameSize()
        {
            string path = Path.Combine(Path.GetTempPath(), "ReefShot.Tests." + Guid.NewGuid().ToString("N") + ".ogv");
            try
            {
                using (var encoder = new VideoEncoder(path, 64, 48, 1, 30, 0.75f))
                {
                    // Each frame has its own colour, so none is stored as a repeat; the last is
                    // smaller than the frame and is scaled to it.
                    int[] colors = { unchecked((int)0xFF000000), unchecked((int)0xFFFF0000), unchecked((int)0xFF00FF00), unchecked((int)0xFF0000FF) };
                    for (int index = 0; index < colors.Length; ++index)
                        using (var image = index < 3 ? new Image(64, 48, PixelFormat.Argb) : new Image(32, 24, PixelFormat.Argb))
                        {
                            image.Fill(colors[index]);
                            Assert.True(encoder.EncodeFrame(image));
                        }
                }

                var info = new ProcessStartInfo("ffprobe", "-v error -select_streams v:0 -count_frames -show_entries stream=codec_name,width,height,nb_read_frames -of csv=p=0 \"" + path + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                };
                using (Process probe = Process.Start(info))
                {
                    string answer = probe.StandardOutput.ReadToEnd().Trim();
                    probe.WaitForExit();
                    Assert.Equal("theora,64,48,4", answer);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
