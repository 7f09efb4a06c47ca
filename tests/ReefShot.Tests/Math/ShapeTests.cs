using Engine.Math;
using Xunit;

namespace ReefShot.Tests.Math
{
    // Visibility and shadow code keep or drop objects by half-space, box and sphere tests (ViewFrustum,
    // OpenCone.TestIntersection); colliders and helpers draw the boxes that Capsule and Cylinder
    // circumscribe with Matrix3.FromForward.
    public class ShapeTests
    {
        [Fact]
        public void HalfSpaceKeepsTheSideOppositeItsNormal()
        {
            // The plane y = 2, facing up: everything below it is inside.
            var below = new HalfSpace(Vector3.UnitY, new Vector3(0, 2, 0));
            Assert.True(below.Contains(new Vector3(5, 1.9f, -3)));
            Assert.False(below.Contains(new Vector3(0, 2.1f, 0)));

            // Outward normals follow the winding (b - a) × (c - a), as ViewFrustum builds its sides.
            var fromTriangle = HalfSpace.FromTriangle(Vector3.Zero, new Vector3(0, 0, 1), new Vector3(1, 0, 0));
            Assert.True(fromTriangle.Contains(new Vector3(0.2f, -1, 0.2f)));
            Assert.False(fromTriangle.Contains(new Vector3(0.2f, 1, 0.2f)));

            // A box or sphere meets the half space while some part of it reaches below the plane.
            Assert.True(new AxisAlignedBox(new Vector3(0, 1.5f, 0), new Vector3(1, 4, 1)).TestIntersection(below));
            Assert.False(new AxisAlignedBox(new Vector3(0, 2.5f, 0), new Vector3(1, 4, 1)).TestIntersection(below));
            var tilted = new Box(new Vector3(0, 3, 0), Matrix3.Rotation(Axis.Z, Functions.Radians(45f)), new Vector3(1, 1, 1));
            Assert.True(tilted.TestIntersection(below));
            tilted = new Box(new Vector3(0, 3.5f, 0), tilted.Basis, tilted.HalfDimensions);
            Assert.False(tilted.TestIntersection(below));
            Assert.True(new Sphere(new Vector3(0, 2.9f, 0), 1).TestIntersection(below));
            Assert.False(new Sphere(new Vector3(0, 3.1f, 0), 1).TestIntersection(below));
        }

        [Fact]
        public void BoxesOverlapOnlyWithoutASeparatingAxis()
        {
            var unit = new Box(Vector3.Zero, Matrix3.Identity, new Vector3(1, 1, 1));
            var turned = Matrix3.Rotation(Axis.Z, Functions.Radians(45f));

            // A diamond whose corner reaches into the unit box, and one pushed just past it along X.
            Assert.True(unit.TestIntersection(new Box(new Vector3(2.3f, 0, 0), turned, new Vector3(1, 1, 1))));
            Assert.False(unit.TestIntersection(new Box(new Vector3(2.5f, 0, 0), turned, new Vector3(1, 1, 1))));
            // Near the unit box's Z edge, a small turned box is apart only along an edge-edge axis:
            // every face normal of both boxes still sees overlapping shadows.
            var edge = Matrix3.Concat(Matrix3.Rotation(Axis.X, Functions.Radians(45f)), Matrix3.Rotation(Axis.Y, Functions.Radians(45f)));
            var half = new Vector3(0.5f, 0.5f, 0.5f);
            Assert.True(unit.TestIntersection(new Box(new Vector3(1.45f, 1.45f, 0), edge, half)));
            Assert.False(unit.TestIntersection(new Box(new Vector3(1.6f, 1.6f, 0), edge, half)));

            Assert.True(unit.TestIntersection(new AxisAlignedBox(new Vector3(0.9f, 0.9f, 0.9f), new Vector3(3, 3, 3))));
            Assert.True(new Sphere(new Vector3(1.5f, 1.5f, 0), 0.75f).TestIntersection(unit));
            Assert.False(new Sphere(new Vector3(1.5f, 1.5f, 0), 0.7f).TestIntersection(unit));
        }

        [Fact]
        public void TransformedBoxesStayAroundTheirPoints()
        {
            // GameObject's bounds: a local box carried into the world, and the axis-aligned box around it.
            var local = new AxisAlignedBox(new Vector3(-1, 0, -2), new Vector3(1, 2, 2));
            var world = new AffineTransform(Matrix3.Concat(Matrix3.Scaling(new Vector3(2, 1, 1)), Matrix3.Rotation(Axis.Y, 0.5f)), new Vector3(4, 0, 1));
            var box = Box.FromAxisAlignedBox(local, world);
            var aabb = AxisAlignedBox.Transform(local, world);

            for (int i = 0; i < 8; ++i)
            {
                var corner = Vector3.Transform(new Vector3((i & 1) != 0 ? 1 : -1, (i & 2) != 0 ? 2 : 0, (i & 4) != 0 ? 2 : -2), world);
                // Pulled a hair toward the center so rounding cannot put it outside.
                Assert.True(box.Contains(Vector3.Lerp(corner, box.Center, 1e-4f)));
                Assert.True(corner.X >= aabb.Minimum.X - 1e-4f && corner.X <= aabb.Maximum.X + 1e-4f);
                Assert.True(corner.Z >= aabb.Minimum.Z - 1e-4f && corner.Z <= aabb.Maximum.Z + 1e-4f);
            }
            Assert.Equal(aabb.Minimum.X, AxisAlignedBox.FromBox(box).Minimum.X, 4);
            Assert.False(box.Contains(Vector3.Transform(new Vector3(0, 1, 2.1f), world)));

            var bounds = AxisAlignedBox.Empty;
            Assert.True(bounds.IsEmpty);
            bounds.ExtendBy(local);
            bounds.ExtendBy(AxisAlignedBox.Empty);
            Assert.Equal(local.Minimum, bounds.Minimum);
            Assert.Equal(local.Maximum, bounds.Maximum);
        }

        [Fact]
        public void CircumscribedBoxesHoldTheirShapes()
        {
            var axis = Vector3.Normalize(new Vector3(1, 2, -1));
            var cylinder = new Cylinder(new Vector3(1, 1, 1), axis, 4, 0.5f);
            var capsule = new Capsule(new Vector3(1, 1, 1), axis, 4, 0.5f);
            var cylinderBox = cylinder.GetCircumscribedBox();
            var capsuleBox = capsule.GetCircumscribedBox();

            var side = Vector3.Perpendicular(axis);
            foreach (float along in new[] { -1.999f, 0f, 1.999f })
            {
                var rim = cylinder.Center + along * axis + 0.499f * side;
                Assert.True(cylinder.Contains(rim));
                Assert.True(cylinderBox.Contains(rim));
            }
            // The capsule's caps reach half the height plus the radius along the axis; the cylinder's do not.
            var tip = capsule.Center + 2.499f * axis;
            Assert.True(capsuleBox.Contains(tip));
            Assert.False(cylinderBox.Contains(tip));
            Assert.False(capsuleBox.Contains(capsule.Center + 2.6f * axis));
        }

        [Fact]
        public void OpenConeMeetsSpheresInsideItsBaseOnly()
        {
            // Apex at the origin, opening along +Y, height 4, half angle 45°.
            var cone = new OpenCone(Vector3.Zero, Vector3.UnitY, 4, Functions.Radians(45f));

            Assert.True(cone.TestIntersection(new Sphere(new Vector3(0, 2, 0), 0.5f)));
            Assert.True(cone.TestIntersection(new Sphere(new Vector3(2.5f, 2, 0), 0.5f)));
            Assert.False(cone.TestIntersection(new Sphere(new Vector3(3, 2, 0), 0.5f)));
            // Beyond the base plane.
            Assert.False(cone.TestIntersection(new Sphere(new Vector3(0, 4.6f, 0), 0.5f)));
            Assert.True(cone.TestIntersection(new Sphere(new Vector3(0, 4.4f, 0), 0.5f)));
        }
    }
}
