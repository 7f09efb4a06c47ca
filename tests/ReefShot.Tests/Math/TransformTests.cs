using Engine.Graphics;
using Engine.Math;
using Xunit;

namespace ReefShot.Tests.Math
{
    // GameObject composes world = Concat(local, parentWorld) and turns a world transform back into
    // a local one with Concat(world, Inverse(parentWorld)); ViewFrustum maps view space with p · basis.
    public class TransformTests
    {
        static void Near(Vector3 expected, Vector3 actual)
        {
            Assert.True(expected.ApproxEquals(actual), $"expected {expected}, got {actual}");
        }

        [Fact]
        public void ChildFollowsMovedAndTurnedParent()
        {
            // The parent stands at (10, 0, 0), turned a quarter turn about Y: its +Z faces +X.
            var parent = AffineTransform.Concat(
                AffineTransform.Rotation(Axis.Y, Functions.Radians(90f)), AffineTransform.Translation(new Vector3(10, 0, 0)));
            // The child sits one unit in front of the parent, scaled by 2.
            var local = AffineTransform.Concat(AffineTransform.Scaling(2, 2, 2), AffineTransform.Translation(0, 0, 1));

            var world = AffineTransform.Concat(local, parent);

            Near(new Vector3(11, 0, 0), world.Origin);
            // 1.5 ahead of the child: scaled to 3, plus the child's 1, turned to +X, plus the parent's 10.
            Near(new Vector3(14, 0, 0), Vector3.Transform(new Vector3(0, 0, 1.5f), world));
            Near(new Vector3(2, 0, 0), world.Basis[2]);

            // Back to the parent's frame, as GameObject does when a spatial parent is attached.
            Assert.True(AffineTransform.Concat(world, AffineTransform.Inverse(parent)).ApproxEquals(local));
        }

        [Fact]
        public void InverseUndoesScaleRotationAndTranslation()
        {
            var t = new AffineTransform(
                Matrix3.ScalingRotation(new Vector3(1, 2, 0.5f), new Euler(0.3f, -1.1f, 0.7f, EulerOrder.ZXY)),
                new Vector3(3, -4, 5));
            var p = new Vector3(-2, 7, 1);

            Near(p, Vector3.Transform(Vector3.Transform(p, t), AffineTransform.Inverse(t)));
            Assert.True(AffineTransform.Concat(t, AffineTransform.Inverse(t)).ApproxEquals(AffineTransform.Identity));
            Assert.True(AffineTransform.Concat(AffineTransform.Inverse(t), t).ApproxEquals(AffineTransform.Identity));
        }

        [Fact]
        public void ConcatOfThreeAppliesLeftToRight()
        {
            // OnScreenDisplay stretches a layer about its top edge: move the edge to 0, scale, move back.
            var stretch = AffineTransform.Concat(
                AffineTransform.Translation(0, -5, 0), AffineTransform.Scaling(1, 3, 1), AffineTransform.Translation(0, 5, 0));

            Near(new Vector3(4, 5, 0), Vector3.Transform(new Vector3(4, 5, 0), stretch));
            Near(new Vector3(4, 11, 0), Vector3.Transform(new Vector3(4, 7, 0), stretch));
        }

        [Fact]
        public void AFlippedFullscreenQuadShowsItsImageUpsideDownInPlace()
        {
            var quad = RenderableQuad.Flip(RenderableQuad.Fullscreen);

            // The top-left corner stays where it was and now shows the image's bottom-left texel.
            Assert.Equal(new Vector4(-1, 1, 0, 1), quad.Vertex0);
            Assert.Equal(new Vector2(0, 1), quad.MapCoord0);
        }
    }
}
