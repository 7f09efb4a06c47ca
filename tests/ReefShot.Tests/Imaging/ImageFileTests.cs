/*
 * Checks that an ARGB image saved as a PNG file loads back with the same width, height and colour
 * in every pixel.
 */
using System;
using System.IO;
using Engine.Imaging;
using Xunit;
using Image = Engine.Imaging.Image;

namespace ReefShot.Tests.Imaging
{
    // Photos, screenshots and built textures are images written to files and read back.
    public class ImageFileTests
    {
        [Fact]
        public void PixelsSurviveSavingAndLoadingAsPng()
        {
            string path = Path.Combine(Path.GetTempPath(), "ReefShot.Tests." + Guid.NewGuid().ToString("N") + ".png");
            // The unchecked casts let ARGB values above int.MaxValue, each with alpha 0xFF, be
            // held as the ints that GetPixelArgb is compared with.
            int[] colors = { unchecked((int)0xFF102030), unchecked((int)0xFFFF0000), unchecked((int)0xFF00FF00), unchecked((int)0xFFFFFFFF), unchecked((int)0xFF000000), unchecked((int)0xFF0000FF) };
            try
            {
                using (var image = new Image(3, 2, PixelFormat.Argb))
                {
                    for (int index = 0; index < colors.Length; ++index)
                        image.SetPixelArgb(index % 3, index / 3, colors[index]);
                    image.Save(path);
                }

                using (Image loaded = Image.Load(path))
                {
                    Assert.Equal(3, loaded.Width);
                    Assert.Equal(2, loaded.Height);
                    for (int index = 0; index < colors.Length; ++index)
                        Assert.Equal(colors[index], loaded.GetPixelArgb(index % 3, index / 3));
                }
            }
            finally
            {
                // In finally, so the temporary PNG is deleted even when an assertion fails.
                File.Delete(path);
            }
        }
    }
}
