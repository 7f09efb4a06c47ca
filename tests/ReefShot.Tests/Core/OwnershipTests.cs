/*
 * Checks who deletes a native image layer. Layers.Add makes the layered image the layer's owner,
 * Remove clears the owner and hands the layer back, and disposing the image deletes only the
 * layers it still owns. Disposing a wrapper whose object has an owner leaves the object alive, and
 * Clone gives the copy layers of its own.
 */
using Engine.Imaging;
using Xunit;

namespace ReefShot.Tests.Core
{
    // The on-screen display and the menus build layered images and clone them; what a native
    // object owns goes with it, and the wrappers hand ownership over on Add and take it back on Remove.
    public class OwnershipTests
    {
        static ImageLayer Layer(string name)
        {
            // An 8×8 ARGB layer at the origin, enough to add, own and name.
            return new ImageLayer(name, 0, 0, 8, 8, PixelFormat.Argb);
        }

        [Fact]
        public void AddedObjectsAreOwnedRemovedOnesHandedBackAndTheRestDeletedWithTheirOwner()
        {
            var image = new LayeredImage(64, 64);
            ImageLayer kept = Layer("Kept");
            ImageLayer left = Layer("Left");
            image.Layers.Add(kept);
            image.Layers.Add(left);

            Assert.True(kept.HasOwner);
            Assert.Equal(image, kept.Owner);

            Assert.True(image.Layers.Remove(kept));
            Assert.False(kept.HasOwner);
            Assert.Single(image.Layers);

            // kept was removed first, so it survives with its name; left was deleted with the
            // image, and its wrapper now reads an empty name.
            image.Dispose();
            Assert.Equal("Kept", kept.Name);
            Assert.Equal("", left.Name);
            // After Remove the test owns kept again, so it disposes it.
            kept.Dispose();
        }

        [Fact]
        public void DisposingAWrapperAfterTheHandOverLeavesTheObjectToItsNewOwner()
        {
            var image = new LayeredImage(64, 64);
            ImageLayer layer = Layer("Fish");
            image.Layers.Add(layer);

            layer.Dispose();
            Assert.Equal("Fish", image.Layers[0].Name);
            image.Dispose();
        }

        [Fact]
        public void CloneCopiesTheObjectsItOwns()
        {
            var image = new LayeredImage(32, 32);
            image.Layers.Add(Layer("Fish"));

            LayeredImage copy = image.Clone();
            ImageLayer copied = copy.Layers["Fish"];

            // The copy's layer is a different object owned by the copy, so renaming it leaves the
            // original layer named "Fish".
            Assert.NotEqual(image.Layers["Fish"], copied);
            Assert.Equal(copy, copied.Owner);
            copied.Name = "Shark";
            Assert.Equal("Fish", image.Layers[0].Name);
            Assert.True(copy.Layers.ContainsNamedItem("Shark"));

            copy.Dispose();
            image.Dispose();
        }
    }
}
