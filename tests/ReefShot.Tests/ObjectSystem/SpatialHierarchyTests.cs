/*
 * Tests where objects end up in the world scene when they are parented, moved, turned, animated
 * and seen by a camera. Each game object carries a spatial component, here a PointLight or a
 * PerspectiveCamera, and is placed and turned through the GameObject. The test then reads back the
 * world position, the local position, the scene time a light received, or whether a camera's
 * frustum contains a point. Positions are compared with a tolerance because rotations by π/2 and π
 * leave small float errors.
 */
using System;
using Engine.Graphics;
using Engine.Math;
using Engine.ObjectSystem;
using Xunit;

namespace ReefShot.Tests.ObjectSystem
{
    // Game objects place their spatial objects in the world scene: a child object is given relative
    // to its parent, the world reads back where it is, the scene's time reaches animated objects,
    // and a camera sees what lies in front of it (the photo rating rests on that).
    public class SpatialHierarchyTests
    {
        /// <summary>
        /// Compares the length of the difference against 1e-4 rather than the components exactly,
        /// and prints both vectors on failure.
        /// </summary>
        static void AssertNear(Vector3 expected, Vector3 actual)
        {
            Assert.True((expected - actual).Magnitude < 1e-4f, "expected " + expected + ", got " + actual);
        }

        [Fact]
        public void AChildFollowsItsMovedAndTurnedParentAndAWorldPositionBecomesALocalOne()
        {
            using (var world = new GameWorld("reef"))
            {
                var boat = new GameObject("boat", new PointLight());
                var diver = new GameObject("diver", new PointLight());
                world.GameObjects.Add(boat);
                world.GameObjects.Add(diver);
                // The parent is set after both objects are in the world, and from then on the
                // diver's LocalPosition is read in the boat's frame.
                diver.Parent = boat;

                // A quarter turn about Y takes the parent's Z axis to the world's X axis.
                boat.Position = new Vector3(10, 0, 0);
                boat.Orientation = Matrix3.Rotation(Axis.Y, (float)System.Math.PI / 2);
                // Local (0, 0, 5) turns to (5, 0, 0) and is added to the boat's (10, 0, 0), which
                // gives world (15, 0, 0).
                diver.LocalPosition = new Vector3(0, 0, 5);
                AssertNear(new Vector3(15, 0, 0), diver.Position);

                // Only the parent moves; the child keeps its local offset, so its world y follows
                // to 2.
                boat.Position = new Vector3(10, 2, 0);
                AssertNear(new Vector3(15, 2, 0), diver.Position);

                // Setting the world position works backwards: (20, 2, 0) minus the boat's (10, 2,
                // 0) is (10, 0, 0), and turning that back into the boat's frame gives local (0, 0,
                // 10), which SpatialObject.Position reports.
                diver.Position = new Vector3(20, 2, 0);
                AssertNear(new Vector3(0, 0, 10), diver.SpatialObject.Position);
                // The inverse world transformation carries the object's own world position to the
                // origin.
                AssertNear(Vector3.Zero, Vector3.Transform(diver.Position, diver.SpatialObject.InverseWorldTransformation));
                AssertNear(new Vector3(20, 2, 0), diver.SpatialObject.GetPosition(ReferenceFrame.World));
            }
        }

        [Fact]
        public void TheSceneTimeReachesAnimatedObjectsShiftedAndScaledDownTheHierarchy()
        {
            using (var world = new GameWorld("reef"))
            {
                // The boat's light shifts the scene time and then scales it: (3 − 1) × 2 = 4 at
                // Update(3f, …).
                var boatLight = new PointLight { Animated = true, TimeOffset = -1, TimeScaleFactor = 2 };
                // With the default offset and scale, the diver's light takes the time its parent
                // passes down, so it is 4 and not the scene's 3.
                var diverLight = new PointLight { Animated = true };
                // Not animated, so this light keeps time 0 although it is in the same world.
                var buoyLight = new PointLight();
                var boat = new GameObject("boat", boatLight);
                var diver = new GameObject("diver", diverLight);
                world.GameObjects.Add(boat);
                world.GameObjects.Add(diver);
                world.GameObjects.Add(new GameObject("buoy", buoyLight));
                diver.Parent = boat;

                world.Update(3f, 1f);

                Assert.Equal(4f, boatLight.Light.Time);
                Assert.Equal(4f, diverLight.Light.Time);
                Assert.Equal(0f, buoyLight.Light.Time);
            }
        }

        [Fact]
        public void ACameraSeesWhatIsInFrontOfItAndNotWhatIsBehind()
        {
            using (var world = new GameWorld("reef"))
            {
                var camera = new PerspectiveCamera();
                var diver = new GameObject("diver", camera);
                world.GameObjects.Add(diver);
                // With the default orientation the camera looks along +Z: the origin lies 10 m
                // ahead, (0, 0, −20) lies 10 m behind, and (0, 50, 0) lies far outside the field
                // of view.
                diver.Position = new Vector3(0, 0, -10);

                Assert.True(camera.ViewFrustum.Contains(Vector3.Zero));
                Assert.False(camera.ViewFrustum.Contains(new Vector3(0, 0, -20)));
                Assert.False(camera.ViewFrustum.Contains(new Vector3(0, 50, 0)));

                // A half turn about Y reverses the view, so the point behind and the origin swap
                // roles.
                diver.Orientation = Matrix3.Rotation(Axis.Y, (float)System.Math.PI);
                Assert.True(camera.Camera.Frustum.Contains(new Vector3(0, 0, -20)));
                Assert.False(camera.Camera.Frustum.Contains(Vector3.Zero));
            }
        }
    }
}
