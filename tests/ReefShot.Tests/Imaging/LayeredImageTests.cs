/*
 * Writes small layered Photoshop files with PsdWriter and reads them back in two ways: as
 * rectangles and visibility through LayeredGeometry.Import, which Button.FromGeometryLayers turns
 * into a button, and as pixels through LayeredImage.Load, which TextureAtlas.FromLayeredImage
 * packs into a page. Every test uses the one temporary path, and Dispose removes that file
 * afterward.
 */
using System;
using System.IO;
using Engine.Graphics;
using Engine.Imaging;
using Engine.UserInterface;
using Xunit;

namespace ReefShot.Tests.Imaging
{
    // The pages take their widgets' rectangles from the named layers of a Photoshop file
    // (LayeredGeometry.Import); the on-screen display and the cursor load layered images and pack
    // their layers into a texture atlas.
    public class LayeredImageTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so a fresh Guid gives each test its own file
        /// name and no two tests share a file.
        /// </summary>
        readonly string path_ = Path.Combine(Path.GetTempPath(), "ReefShot.Tests." + Guid.NewGuid().ToString("N") + ".psd");

        public void Dispose()
        {
            // File.Delete does not throw when the file is absent, which matters for the test that
            // never writes one.
            File.Delete(path_);
        }

        [Fact]
        public void ImportedLayersGiveButtonsTheirRectangles()
        {
            new PsdWriter()
                .Layer("Background", 0, 0, 800, 600)
                .Layer("PlayButtonNormal", 120, 300, 200, 50)
                .Layer("PlayButtonHover", 118, 298, 204, 54, visible: false)
                .Save(path_, 800, 600);

            using (LayeredGeometry geometry = LayeredGeometry.Import(path_))
            {
                Assert.Equal(3, geometry.Layers.Count);
                Assert.Equal("Background", geometry.Layers[0].Name);
                GeometryLayer hover = geometry.Layers["PlayButtonHover"];
                Assert.Equal(new[] { 118, 298, 204, 54 }, new[] { hover.X, hover.Y, hover.Width, hover.Height });
                Assert.False(hover.Visible);

                // The button takes its rectangle from the normal layer, not from the hover layer,
                // which is 2 pixels larger on each side.
                Button play = Button.FromGeometryLayers(geometry.Layers["PlayButtonNormal"], hover);
                Assert.Equal(new[] { 120, 300, 200, 50 }, new[] { play.X, play.Y, play.Width, play.Height });
            }
        }

        [Fact]
        public void MissingFileIsReportedAsNotFound()
        {
            Assert.Throws<FileNotFoundException>(() => LayeredGeometry.Import(path_));
        }

        [Fact]
        public void LoadedLayersKeepTheirPixelsInTheAtlas()
        {
            // unchecked is needed because both constants exceed int.MaxValue as unsigned values;
            // red is fully opaque and blue has alpha 0x80, so partial alpha must survive the load
            // and the packing.
            int red = unchecked((int)0xFFFF0000), blue = unchecked((int)0x800000FF);
            new PsdWriter()
                .Layer("Frame", 0, 0, 40, 30)
                .Layer("Marker", 10, 5, 3, 2, argb: new[] { red, red, blue, 0, blue, red })
                .Save(path_, 40, 30);

            using (LayeredImage image = LayeredImage.Load(path_))
            {
                ImageLayer marker = image.Layers["Marker"];
                Assert.Equal(new[] { 10, 5, 3, 2 }, new[] { marker.X, marker.Y, marker.Width, marker.Height });
                // Pixels are row-major, so (2, 0) is argb[0 * 3 + 2], the blue entry.
                Assert.Equal(blue, marker.GetPixelArgb(2, 0));

                using (TextureAtlas atlas = TextureAtlas.FromLayeredImage(image, true, 1, PixelFormat.Argb))
                {
                    SubImage packed = atlas.SubImages["Marker"];
                    Image page = atlas.Images[0];
                    // x & (x - 1) is zero only for a power of two or zero, so the atlas width must
                    // be a power of two.
                    Assert.Equal(0, atlas.Width & (atlas.Width - 1));
                    Assert.Equal(red, page.GetPixelArgb(packed.X, packed.Y));
                    // On the page, (packed.X + 1, packed.Y + 1) is the layer's pixel (1, 1),
                    // argb[4], which is blue; Right - 1 and Bottom - 1 then reach (2, 1), argb[5],
                    // which is red, so Right and Bottom lie one past the last pixel.
                    Assert.Equal(blue, page.GetPixelArgb(packed.X + 1, packed.Y + 1));
                    Assert.Equal(red, page.GetPixelArgb(packed.Right - 1, packed.Bottom - 1));
                }
            }
        }
    }
}
