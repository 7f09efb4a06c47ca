/*
 * Tests how components attach to game objects and worlds and which callbacks they receive. A Probe
 * component appends one string per callback, so comparing its whole list checks both which
 * callbacks ran and in what order. The tests drive a world or an object directly: loading and
 * updating with a component added late, removing an object from a world that does not hold it,
 * finding components by type and keeping them on one owner, and painting with a layer mask.
 */
using System;
using System.Collections.Generic;
using Engine.Framework;
using Engine.Graphics;
using Engine.ObjectSystem;
using Xunit;

namespace ReefShot.Tests.ObjectSystem
{
    // The game's components live on game objects in a world (GameWorldState loads and updates it);
    // they find each other through their owner's component collection.
    public class ComponentLifecycleTests
    {
        /// <summary>
        /// Each override records its callback as a string, so a missing, repeated or out-of-order
        /// callback changes the list and fails the equality checks.
        /// </summary>
        private sealed class Probe : Component
        {
            /// <summary>
            /// Public so the tests can read the sequence and clear it before the part they compare.
            /// </summary>
            public readonly List<string> Calls = new List<string>();

            /// <summary>
            /// Records the world's name, or "none" when the component has no world, so attaching
            /// shows up as "world reef".
            /// </summary>
            protected override void OnGameWorldChanged(EventArgs e) { Calls.Add("world " + (GameWorld != null ? GameWorld.Name : "none")); }
            protected override void OnLoad(LoadEventArgs e) { Calls.Add("load"); }
            protected override void OnStart(EventArgs e) { Calls.Add("start"); }
            /// <summary>
            /// e.Time is the first argument to GameWorld.Update, the total time, so Update(3f, 1f)
            /// records "update 3" and not the step.
            /// </summary>
            protected override void OnUpdate(UpdateEventArgs e) { Calls.Add("update " + e.Time); }
            /// <summary>
            /// The layer is cast to int so the expected strings can be built from RenderLayers
            /// values in the same way.
            /// </summary>
            protected override void OnRenderLayer(RenderEventArgs e) { Calls.Add("layer " + (int)e.Layer); }
        }

        [Fact]
        public void ComponentsOfAnObjectInAWorldAreLoadedStartedAndUpdated()
        {
            using (var world = new GameWorld("reef"))
            {
                var probe = new Probe();
                var fish = new GameObject("fish", probe);
                // The expected list begins with "world reef", so adding the object to the world
                // reaches its component before anything is loaded.
                world.GameObjects.Add(fish);
                world.RaiseLoadEvent(new LoadEventArgs(false, false));
                // The first argument is the running time and the second the step; here both steps
                // are 1 s, so the times are 1, 2 and 3.
                world.Update(1f, 1f);
                world.Update(2f, 1f);

                // A component attached after the start is loaded at once and started before its first update.
                var late = new Probe();
                // The late probe must record "world reef", "load" and "start" before "update 3",
                // with no update of its own for the earlier times.
                fish.Components.Add(late);
                world.Update(3f, 1f);

                // The first probe gets no second load or start when a sibling arrives, and only
                // one update per Update call.
                Assert.Equal(new[] { "world reef", "load", "start", "update 1", "update 2", "update 3" }, probe.Calls);
                Assert.Equal(new[] { "world reef", "load", "start", "update 3" }, late.Calls);
                Assert.Same(fish, probe.GameObject);
                Assert.Same(world, probe.GameWorld);
            }
        }

        [Fact]
        public void RemovingAnObjectFromAWorldItIsNotInChangesNeitherWorld()
        {
            using (var reef = new GameWorld("reef"))
            using (var wreck = new GameWorld("wreck"))
            {
                var fish = new GameObject("fish");
                reef.GameObjects.Add(fish);
                // An object with the same name sits in the other world, so the check below shows
                // that Remove matches this instance and not its name.
                wreck.GameObjects.Add(new GameObject("fish"));

                // Remove returns false because fish belongs to reef; fish keeps reef as its world
                // and wreck keeps its own "fish".
                Assert.False(wreck.GameObjects.Remove(fish));
                Assert.Same(reef, fish.GameWorld);
                Assert.NotNull(wreck.GameObjects.TryGetNamedItem("fish"));
            }
        }

        [Fact]
        public void ComponentsAreFoundByTypeAmongSiblings()
        {
            var probe = new Probe();
            var marker = new Marker();
            var diver = new GameObject("diver", probe, marker);

            // Siblings is the owner's component collection, so the probe can find the marker
            // through it.
            Assert.Same(marker, probe.Siblings.TryGetItemOfType<Marker>());
            Assert.Same(marker, diver.Marker);
            // Both components derive from Component, and the indexer for that type is expected to
            // return the probe, the first one listed.
            Assert.Same(probe, diver.Components[typeof(Component)]);
            // When no component matches, TryGetItemOfType returns null while OfType throws
            // KeyNotFoundException.
            Assert.Null(diver.Components.TryGetItemOfType<SphericalObstacle>());
            Assert.Throws<KeyNotFoundException>(() => diver.Components.OfType<SphericalObstacle>());

            // A component belongs to one object at a time.
            Assert.Throws<InvalidOperationException>(() => new GameObject("other", marker));

            // Removing the marker clears its owner, the object's Marker shortcut and the type
            // lookup.
            diver.Components.Remove(marker);
            Assert.Null(marker.GameObject);
            Assert.Null(diver.Marker);
            Assert.False(diver.Components.ContainsItemOfType(typeof(Marker)));
        }

        [Fact]
        public void PaintingAWorldGivesItsComponentsEachRenderLayerInTurn()
        {
            // Paint needs a renderer; this one is created with a zero handle and a zero size.
            using (var renderer = new GLRenderer(IntPtr.Zero, global::Engine.Imaging.PixelFormat.R8G8B8, DepthStencilFormat.Depth24Stencil8, 0, 0))
            using (var world = new GameWorld("reef"))
            {
                var probe = new Probe();
                // Adding the component to the world already records a "world reef" entry, which
                // the next line clears so that only layer calls are compared.
                world.Components.Add(probe);
                probe.Calls.Clear();

                var options = RenderOptions.Default;
                // Only Opaque and GUI are in the mask, so the probe should see exactly those two
                // layers, Opaque first.
                options.LayerMask = RenderLayers.Opaque | RenderLayers.GUI;
                world.Paint(renderer, options);

                // The on-screen display and the screen effects draw from the GUI layer.
                Assert.Equal(new[] { "layer " + (int)RenderLayers.Opaque, "layer " + (int)RenderLayers.GUI }, probe.Calls);
            }
        }
    }
}
