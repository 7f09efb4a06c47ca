using System.Collections.Generic;
using Engine.Framework;
using Engine.Graphics;
using Engine.Math;
using Engine.ObjectSystem;
using Engine.Physics;
using Xunit;

namespace ReefShot.Tests.ObjectSystem
{
    // GameWorld.Update advances its dynamics world, which steps at a fixed rate and raises
    // FixedUpdate once per step (the diving physics integrates there); rigid bodies move between
    // steps by what acts on them.
    public class SimulationTests
    {
        private sealed class Counter : Component
        {
            public readonly List<float> Steps = new List<float>();

            protected override void OnFixedUpdate(UpdateEventArgs e) { Steps.Add(e.TimeStep); }
        }

        [Fact]
        public void FixedUpdateRunsOncePerSimulationPeriodAndAtMostMaxNumberOfIterationsPerUpdate()
        {
            using (var world = new GameWorld("reef"))
            {
                var counter = new Counter();
                world.GameObjects.Add(new GameObject("diver", counter));
                world.RaiseLoadEvent(new LoadEventArgs(false, false));
                double period = world.DynamicsWorld.SimulationPeriod;

                // 0.11 s holds 6.6 periods of 1/60 s: six steps, the rest is kept for later.
                world.Update(0.11f, 0.11f);
                Assert.Equal(6, counter.Steps.Count);
                Assert.Equal((float)period, counter.Steps[0]);

                world.Update(0.13f, 0.02f);
                Assert.Equal(7, counter.Steps.Count);

                // A long frame is cut at MaxNumberOfIterations steps.
                world.Update(1.13f, 1f);
                Assert.Equal(7 + world.DynamicsWorld.MaxNumberOfIterations, counter.Steps.Count);
            }
        }

        [Fact]
        public void ADynamicBodyMovesByItsVelocityAndGravityAndTheLinkedObjectFollows()
        {
            using (var world = new GameWorld("reef"))
            {
                var marker = new NullObject("marker");
                world.Scene.Objects.Add(marker);
                var body = new RigidBody("fish", RigidBodyType.Dynamic, new Shape(new Sphere(Vector3.Zero, 1)));
                var rock = new RigidBody("rock", RigidBodyType.Static, new Shape(new Sphere(Vector3.Zero, 1)));
                world.DynamicsWorld.Gravity = new Vector3(0, -10, 0);
                world.DynamicsWorld.RigidBodies.Add(body);
                world.DynamicsWorld.RigidBodies.Add(rock);
                body.Position = new Vector3(1, 0, 0);
                body.LinearVelocity = new Vector3(2, 0, 0);
                body.Link(marker, false);

                // Six steps of 1/60 s: x gains 2 * 0.1; y falls 10 * (1 + 2 + ... + 6) / 60².
                world.Update(0.11f, 0.11f);

                Assert.Equal(1.2f, body.Position.X, 4);
                Assert.Equal(-10f * 21 / 3600, body.Position.Y, 4);
                Assert.Equal(-1f, body.LinearVelocity.Y, 4);
                Assert.True(marker.WorldPosition.ApproxEquals(body.Position));
                Assert.Equal(Vector3.Zero, rock.Position);
            }
        }
    }
}
