/*
 * Checks scene objects: their names, visibility and parents, and lookup by name from the scene and
 * from a parent's children. It also checks that an object takes a parent only when both belong to
 * the same owner.
 */
using System;
using Engine.Graphics;
using Xunit;

namespace ReefShot.Tests.Core
{
    // The game builds its scenes from named objects under parents and looks them up by name.
    public class SceneGraphTests
    {
        [Fact]
        public void ObjectsOfASceneKeepNamesVisibilityAndHierarchy()
        {
            using (var scene = new Scene("Test.Scene"))
            {
                var root = new NullObject("Root");
                var child = new GeometricObject("Child");
                scene.Objects.Add(root);
                scene.Objects.Add(child);

                // Both objects were added to the scene first, so they share an owner and the
                // parenting is allowed.
                child.Parent = root;
                Assert.True(root.Visible);
                child.Visible = false;

                Assert.Equal(root, child.Parent);
                Assert.Equal(root, scene.Objects.FindByName("Root"));
                Assert.IsType<GeometricObject>(root.Children.FindByName("Child"));
                // Children holds the child as a NullObject, and its Visible reads the false set
                // above, while root keeps its default of true.
                Assert.False(((NullObject)root.Children[0]).Visible);
                Assert.Equal("Child", root.Children[0].Name);
                Assert.Equal(scene, child.Owner);

                // Unparent takes the child out of root's Children, leaving it empty.
                child.Unparent();
                Assert.Equal(0, root.Children.Count);
            }
        }

        [Fact]
        public void ParentingAcrossOwnersIsRefused()
        {
            using (var scene = new Scene())
            using (var other = new Aggregate())
            {
                var a = new NullObject("A");
                var b = new NullObject("B");
                scene.Objects.Add(a);
                other.Objects.Add(b);
                // a belongs to the scene and b to the aggregate, so this parenting is refused; an
                // object with no owner at all is refused as well.
                Assert.Throws<InvalidOperationException>(() => b.Parent = a);
                Assert.Throws<InvalidOperationException>(() => new NullObject("Free").Parent = a);
            }
        }
    }
}
