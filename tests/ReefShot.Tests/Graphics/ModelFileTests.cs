using System;
using System.IO;
using System.Linq;
using Engine.Framework;
using Engine.Graphics;
using Engine.Math;
using Xunit;

namespace ReefShot.Tests.Graphics
{
    // The menus and cutscenes load their scenes from COLLADA files: the model builder imports one,
    // saves the model it made, and later loads the saved model (and clones it from the cache).
    public class ModelFileTests : IDisposable
    {
        /// <summary>
        /// The camera's znear of 0.5 is what NearClipPlane reads, and the material's name "Hull",
        /// not its id or the symbol "hull", is the name the boat's material gets.
        /// </summary>
        const string Document = @"<?xml version='1.0' encoding='utf-8'?>
<COLLADA xmlns='http://www.collada.org/2005/11/COLLADASchema' version='1.4.1'>
  <asset><unit meter='1'/><up_axis>Y_UP</up_axis></asset>
  <library_cameras>
    <camera id='view'><optics><technique_common><perspective>
      <yfov>45</yfov><aspect_ratio>1.5</aspect_ratio><znear>0.5</znear><zfar>80</zfar>
    </perspective></technique_common></optics></camera>
  </library_cameras>
  <library_materials><material id='hull-material' name='Hull'/></library_materials>
  <library_geometries><geometry id='hull-mesh'/></library_geometries>
  <library_visual_scenes>
    <visual_scene id='menu'>
      <node id='boat' name='boat'>
        <translate>0 0 -10</translate>
        <rotate>0 1 0 90</rotate>
        <instance_geometry url='#hull-mesh'>
          <bind_material><technique_common>
            <instance_material symbol='hull' target='#hull-material'/>
          </technique_common></bind_material>
        </instance_geometry>
        <node id='mast' name='mast'><translate>2 3 0</translate></node>
      </node>
      <node id='eye' name='camera'>
        <matrix>1 0 0 4  0 1 0 5  0 0 1 6  0 0 0 1</matrix>
        <instance_camera url='#view'/>
      </node>
    </visual_scene>
  </library_visual_scenes>
  <scene><instance_visual_scene url='#menu'/></scene>
</COLLADA>";

        readonly string folder_ = Path.Combine(Path.GetTempPath(), "ReefShot.Tests." + Guid.NewGuid().ToString("N"));

        public ModelFileTests()
        {
            Directory.CreateDirectory(folder_);
        }

        public void Dispose()
        {
            Directory.Delete(folder_, true);
        }

        string Write(string name, string text)
        {
            string path = Path.Combine(folder_, name);
            File.WriteAllText(path, text);
            return "file://" + path;
        }

        [Fact]
        public void ColladaSceneGivesItsNodesTransformsAndActiveCamera()
        {
            using (Scene scene = Scene.Import(Write("menu.dae", Document)))
            {
                // Only the two model nodes are objects, listed in document order; the camera node
                // is not among them.
                Assert.Equal(new[] { "boat", "mast" }, scene.Objects.Select(o => o.Name).ToArray());
                NullObject boat = scene.Objects.FindByName("boat");
                NullObject mast = scene.Objects.FindByName("mast");
                Assert.IsType<GeometricObject>(boat);
                Assert.Equal("Hull", ((GeometricObject)boat).Materials.Single().Name);
                Assert.Null(boat.Parent);
                Assert.Equal(boat, mast.Parent);

                // The mast sits 2 along the boat's x, turned to -z by the boat's turn about y.
                Vector3 position = mast.WorldPosition;
                // Turning (2, 3, 0) by 90° about y gives (0, 3, -2), and adding the boat's (0, 0,
                // -10) gives (0, 3, -12). The last argument compares to 4 decimals, which absorbs
                // the float error from the turn.
                Assert.Equal(0f, position.X, 4);
                Assert.Equal(3f, position.Y, 4);
                Assert.Equal(-12f, position.Z, 4);

                Camera camera = scene.ActiveCamera;
                Assert.Equal("camera", camera.Name);
                // The matrix is written row by row with the translation in its last column, giving
                // (4, 5, 6).
                Assert.Equal(new Vector3(4, 5, 6), camera.WorldPosition);
                Assert.Equal(0.5f, camera.NearClipPlane);
            }
        }

        [Fact]
        public void MissingOrForeignModelFilesRaiseErrors()
        {
            Assert.Throws<FileNotFoundException>(() => Scene.Import("file://" + Path.Combine(folder_, "missing.dae")));
            // Cut-off XML counts as invalid data, not as a missing file.
            Assert.Throws<InvalidDataException>(() => Scene.Import(Write("broken.dae", "<COLLADA><library_visual_scenes>")));
            // A COLLADA document is not a saved model, so loading it as one is refused even though
            // it imports without error.
            Assert.Throws<InvalidDataException>(() => NullObject.Load(Write("menu.model", Document)));
        }

        [Fact]
        public void SavedModelLoadsBackWithItsObjectsAndPropertiesAndClones()
        {
            string path = "file://" + Path.Combine(folder_, "menu.model");
            using (Scene scene = Scene.Import(Write("menu.dae", Document)))
            {
                NullObject mast = scene.Objects.FindByName("mast");
                mast.Visible = false;
                mast.RenderCategory = 8;
                ((GeometricObject)scene.Objects.FindByName("boat")).Materials[0].Opacity = 0.5f;
                // The model is saved after the edits above, so the file carries them.
                scene.Save(path);
            }

            using (NullObject model = NullObject.Load(path))
            using (var copy = (NullObject)model.Clone())
            {
                // The loaded root is a Scene, and so is its clone, and both get the same checks.
                // So the clone must copy the hierarchy, properties, materials and camera, with the
                // camera owned by its own scene.
                foreach (Scene scene in new[] { (Scene)model, (Scene)copy })
                {
                    var boat = (GeometricObject)scene.Objects.FindByName("boat");
                    NullObject mast = scene.Objects.FindByName("mast");
                    Assert.Equal(boat, mast.Parent);
                    Assert.False(mast.Visible);
                    Assert.Equal(8, mast.RenderCategory);
                    Assert.Equal(0.5f, boat.Materials[0].Opacity);
                    Assert.Equal(new Vector3(0, 3, -12), Round(mast.WorldPosition));
                    Assert.Equal("camera", scene.ActiveCamera.Name);
                    Assert.Equal(scene, scene.ActiveCamera.Owner);
                }
            }
        }

        static Vector3 Round(Vector3 v)
        {
            // Rounds each coordinate to 4 decimals, so an exact Vector3 comparison tolerates the
            // float error from the rotation.
            return new Vector3((float)System.Math.Round(v.X, 4), (float)System.Math.Round(v.Y, 4), (float)System.Math.Round(v.Z, 4));
        }
    }
}
