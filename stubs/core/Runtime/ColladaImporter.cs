// Stand-in for the native core library (core.dll): the import of COLLADA (.dae) models as scenes:
// the visual scene's node hierarchy with names and transformations, its cameras and lights, and its
// geometry instances as geometric objects with their materials. Vertex data is not read.
namespace Engine.CoreStandIn
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Xml;
	using Engine.Imaging;
	using Engine.Math;
	using Graphics = Engine.Graphics.Intermediary;

	/// <summary>
	/// Reads a COLLADA 1.4 document into a new Scene, through the Engine.Graphics functions, so
	/// the objects are made as the engine makes them. Every node becomes an object of the scene,
	/// linked to the object of its parent node: a GeometricObject when it instances geometry (its
	/// materials named after the materials bound), else a Camera or Light when it instances one,
	/// else a NullObject. The scene's active camera is its first camera. A document with another
	/// up axis or unit is turned to Y up, in meters.
	/// </summary>
	internal sealed class ColladaImporter
	{
		private readonly string path_;
		private readonly Dictionary<string, XmlElement> ids_ = new Dictionary<string, XmlElement>(StringComparer.Ordinal);
		private readonly HandleRef scene_;
		private AffineTransform conversion_ = AffineTransform.Identity;
		private AffineTransform scaling_ = AffineTransform.Identity;
		private float meter_ = 1f;
		private IntPtr firstCamera_;

		private ColladaImporter(string path, XmlElement root, string name)
		{
			path_ = path;
			foreach(XmlElement element in root.GetElementsByTagName("*"))
			{
				string id = element.GetAttribute("id");
				if(id.Length > 0 && !ids_.ContainsKey(id))
					ids_.Add(id, element);
			}

			scene_ = new HandleRef(null, Graphics.new_Scene__SWIG_0(name));
		}

		/// <summary>
		/// Imports a COLLADA file found through the file systems as a Scene. A missing file leaves
		/// a pending FileNotFoundException, a model of another format a NotSupportedException, a
		/// malformed document an InvalidDataException; the result is then zero.
		/// </summary>
		internal static IntPtr Import(string path)
		{
			if(!FileSystems.Exists(path))
			{
				PendingException.Set(new FileNotFoundException("File not found: " + path, path));
				return IntPtr.Zero;
			}

			if(!path.EndsWith(".dae", StringComparison.OrdinalIgnoreCase))
			{
				PendingException.Set(new NotSupportedException("Only COLLADA (.dae) models can be imported: " + path));
				return IntPtr.Zero;
			}

			ColladaImporter importer = null;
			try
			{
				XmlDocument document = new XmlDocument();
				using(Stream stream = FileSystems.OpenStream(path, FileAccess.Read))
					document.Load(stream);

				XmlElement root = document.DocumentElement;
				if(root == null || root.LocalName != "COLLADA")
					throw new InvalidDataException(path + " is not a COLLADA document");

				XmlElement visualScene = FindVisualScene(root);
				string name = visualScene == null ? String.Empty : NameOf(visualScene);
				importer = new ColladaImporter(path, root, name);
				importer.ReadAsset(Child(root, "asset"));

				if(visualScene != null)
					foreach(XmlElement node in Children(visualScene, "node"))
						importer.ImportNode(node, IntPtr.Zero, importer.conversion_, 0);

				if(importer.firstCamera_ != IntPtr.Zero)
					Graphics.Scene_SetActiveCamera(importer.scene_, new HandleRef(null, importer.firstCamera_));

				return importer.scene_.Handle;
			}
			catch(Exception exception)
			{
				if(importer != null)
					Native.Delete(importer.scene_);

				if(exception is XmlException || exception is FormatException || exception is OverflowException)
					PendingException.Set(new InvalidDataException(path + " is not a well-formed COLLADA document: " + exception.Message, exception));
				else if(exception is IOException || exception is UnauthorizedAccessException)
					PendingException.Set(exception);
				else
					throw;

				return IntPtr.Zero;
			}
		}

		// ------------------------------------------------------------------ document

		private static IEnumerable<XmlElement> Children(XmlElement parent, string name)
		{
			if(parent == null)
				yield break;

			foreach(XmlNode node in parent.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if(element != null && (name == null || element.LocalName == name))
					yield return element;
			}
		}

		private static XmlElement Child(XmlElement parent, string name)
		{
			foreach(XmlElement element in Children(parent, name))
				return element;

			return null;
		}

		/// <summary>
		/// The element reached by a path of child names.
		/// </summary>
		private static XmlElement Path(XmlElement parent, params string[] names)
		{
			foreach(string name in names)
				parent = Child(parent, name);

			return parent;
		}

		private static string NameOf(XmlElement element)
		{
			string name = element.GetAttribute("name");
			return name.Length > 0 ? name : element.GetAttribute("id");
		}

		/// <summary>
		/// The element a "#id" address names, or null.
		/// </summary>
		private XmlElement Target(string url)
		{
			XmlElement result;
			return url != null && url.StartsWith("#", StringComparison.Ordinal) && ids_.TryGetValue(url.Substring(1), out result) ? result : null;
		}

		private static float[] Floats(XmlElement element)
		{
			if(element == null)
				return new float[0];

			string[] parts = element.InnerText.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			float[] result = new float[parts.Length];
			for(int index = 0; index < parts.Length; ++index)
				result[index] = Single.Parse(parts[index], NumberStyles.Float, CultureInfo.InvariantCulture);

			return result;
		}

		private static float Float(XmlElement element, float defaultValue)
		{
			float[] values = Floats(element);
			return values.Length > 0 ? values[0] : defaultValue;
		}

		/// <summary>
		/// The scene the document instances, or its first visual scene.
		/// </summary>
		private static XmlElement FindVisualScene(XmlElement root)
		{
			XmlElement instance = Path(root, "scene", "instance_visual_scene");
			string url = instance == null ? String.Empty : instance.GetAttribute("url");
			foreach(XmlElement scene in Children(Child(root, "library_visual_scenes"), "visual_scene"))
				if(url.Length == 0 || "#" + scene.GetAttribute("id") == url)
					return scene;

			return null;
		}

		/// <summary>
		/// The turn from the document's up axis to Y up, and the scale from its unit to meters.
		/// </summary>
		private void ReadAsset(XmlElement asset)
		{
			XmlElement unit = Child(asset, "unit");
			if(unit != null && unit.HasAttribute("meter"))
				meter_ = Single.Parse(unit.GetAttribute("meter"), NumberStyles.Float, CultureInfo.InvariantCulture);

			XmlElement up = Child(asset, "up_axis");
			string axis = up == null ? "Y_UP" : up.InnerText.Trim();
			Matrix3 turn = axis == "Z_UP" ? new Matrix3(1, 0, 0, 0, 0, -1, 0, 1, 0) : axis == "X_UP" ? new Matrix3(0, 1, 0, -1, 0, 0, 0, 0, 1) : Matrix3.Identity;

			scaling_ = AffineTransform.Scaling(meter_, meter_, meter_);
			conversion_ = AffineTransform.Concat(scaling_, new AffineTransform(turn, Vector3.Zero));
		}

		// ------------------------------------------------------------------ nodes

		/// <summary>
		/// The transformation of a node's transform elements, applied last to first (COLLADA
		/// composes them as column-vector matrices), for row vectors.
		/// </summary>
		private static AffineTransform LocalTransformation(XmlElement node)
		{
			AffineTransform result = AffineTransform.Identity;
			foreach(XmlElement element in Children(node, null))
			{
				string kind = element.LocalName;
				if(kind != "matrix" && kind != "translate" && kind != "scale" && kind != "rotate" && kind != "lookat")
					continue;

				float[] v = Floats(element);
				if(v.Length < (kind == "matrix" ? 16 : kind == "lookat" ? 9 : kind == "rotate" ? 4 : 3))
					throw new InvalidDataException("A <" + kind + "> of too few values");

				AffineTransform step;
				switch(kind)
				{
					case "matrix":
						step = new AffineTransform(v[0], v[4], v[8], v[1], v[5], v[9], v[2], v[6], v[10], v[3], v[7], v[11]);
						break;

					case "translate":
						step = AffineTransform.Translation(v[0], v[1], v[2]);
						break;

					case "scale":
						step = AffineTransform.Scaling(v[0], v[1], v[2]);
						break;

					case "rotate":
					{
						Vector3 axis = new Vector3(v[0], v[1], v[2]);
						if(axis.Length == 0f)
							continue;

						step = AffineTransform.Rotation(Vector3.Normalize(axis), v[3] * (float)System.Math.PI / 180f);
						break;
					}

					case "lookat":
					{
						Vector3 eye = new Vector3(v[0], v[1], v[2]);
						Vector3 z = Vector3.Normalize(eye - new Vector3(v[3], v[4], v[5]));
						Vector3 x = Vector3.Normalize(Vector3.Cross(new Vector3(v[6], v[7], v[8]), z));
						step = new AffineTransform(new Matrix3(x, Vector3.Cross(z, x), z), eye);
						break;
					}

					default:
						continue;
				}

				result = AffineTransform.Concat(step, result);
			}

			return result;
		}

		/// <summary>
		/// Makes the object of a node and those of its children. A node's frame is converted to Y
		/// up (frame = the conversion); a camera's or light's keeps its own axes, which it looks
		/// along (frame = the scaling only). The local transformation then is frame⁻¹ · local ·
		/// frame of the parent.
		/// </summary>
		private void ImportNode(XmlElement node, IntPtr parent, AffineTransform parentFrame, int depth)
		{
			if(depth > 256)
				throw new InvalidDataException(path_ + " nests its nodes too deep");

			string name = NameOf(node);
			List<XmlElement> geometries = new List<XmlElement>();
			geometries.AddRange(Children(node, "instance_geometry"));
			geometries.AddRange(Children(node, "instance_controller"));
			List<XmlElement> cameras = new List<XmlElement>(Children(node, "instance_camera"));
			List<XmlElement> lights = new List<XmlElement>();
			foreach(XmlElement instance in Children(node, "instance_light"))
			{
				XmlElement technique = Path(Target(instance.GetAttribute("url")), "technique_common");
				XmlElement ambient = Child(technique, "ambient");
				if(ambient != null)
				{
					Color3 color = ColorOf(Child(ambient, "color"), Color3.White);
					Graphics.Scene_SetAmbientColor(scene_, ref color);
				}
				else if(technique != null)
					lights.Add(instance);
			}

			IntPtr handle;
			bool projector = false;
			if(geometries.Count > 0)
			{
				handle = AddObject(Graphics.new_GeometricObject__SWIG_0(name));
				foreach(XmlElement instance in geometries)
					AddMaterials(handle, instance);
			}
			else if(cameras.Count > 0)
			{
				handle = AddCamera(name, cameras[0]);
				cameras.RemoveAt(0);
				projector = true;
			}
			else if(lights.Count > 0)
			{
				handle = AddLight(name, lights[0]);
				lights.RemoveAt(0);
				projector = true;
			}
			else
				handle = AddObject(Graphics.new_NullObject__SWIG_0(name));

			AffineTransform frame = projector ? scaling_ : conversion_;
			Place(handle, parent, AffineTransform.Concat(AffineTransform.Inverse(frame), LocalTransformation(node), parentFrame));

			// Further cameras and lights of the node sit at its place.
			foreach(XmlElement instance in cameras)
				Place(AddCamera(name, instance), handle, frame);

			foreach(XmlElement instance in lights)
				Place(AddLight(name, instance), handle, frame);

			foreach(XmlElement child in Children(node, null))
			{
				if(child.LocalName == "node")
					ImportNode(child, handle, frame, depth + 1);
				else if(child.LocalName == "instance_node")
				{
					XmlElement instanced = Target(child.GetAttribute("url"));
					if(instanced != null)
						ImportNode(instanced, handle, frame, depth + 1);
				}
			}
		}

		private void Place(IntPtr handle, IntPtr parent, AffineTransform transformation)
		{
			HandleRef self = new HandleRef(null, handle);
			if(parent != IntPtr.Zero)
				Graphics.SpatialObject_SetParent(self, new HandleRef(null, parent));

			Graphics.SpatialObject_SetTransformation__SWIG_0(self, ref transformation);
		}

		private IntPtr AddObject(IntPtr handle)
		{
			Graphics.Aggregate_AddObject(scene_, new HandleRef(null, handle));
			return handle;
		}

		// ------------------------------------------------------------------ cameras and lights

		private IntPtr AddCamera(string name, XmlElement instance)
		{
			IntPtr handle = Graphics.new_Camera__SWIG_0(name);
			HandleRef self = new HandleRef(null, handle);
			Graphics.Aggregate_AddCamera(scene_, self);
			if(firstCamera_ == IntPtr.Zero)
				firstCamera_ = handle;

			XmlElement optics = Path(Target(instance.GetAttribute("url")), "optics", "technique_common");
			XmlElement perspective = Child(optics, "perspective");
			XmlElement orthographic = Child(optics, "orthographic");
			XmlElement projection = perspective ?? orthographic;
			if(projection == null)
				return handle;

			if(perspective != null)
			{
				// Degrees; one angle and the aspect ratio give the other.
				float aspect = Float(Child(perspective, "aspect_ratio"), 0f);
				float x = Float(Child(perspective, "xfov"), 0f) * (float)System.Math.PI / 180f;
				float y = Float(Child(perspective, "yfov"), 0f) * (float)System.Math.PI / 180f;
				if(x == 0f && y != 0f)
					x = aspect > 0f ? 2f * (float)System.Math.Atan(System.Math.Tan(y / 2f) * aspect) : y;
				else if(y == 0f && x != 0f)
					y = aspect > 0f ? 2f * (float)System.Math.Atan(System.Math.Tan(x / 2f) / aspect) : x;

				if(x > 0f && y > 0f)
				{
					Vector2 fieldOfView = new Vector2(x, y);
					Graphics.Camera_SetFieldOfView__SWIG_0(self, ref fieldOfView);
				}
			}
			else
				Graphics.Camera_SetProjection(self, (int)Engine.Graphics.Projection.Orthographic);

			XmlElement near = Child(projection, "znear");
			XmlElement far = Child(projection, "zfar");
			if(near != null && far != null)
				Graphics.Camera_SetClipPlanes(self, Float(near, 0f) * meter_, Float(far, 0f) * meter_);

			return handle;
		}

		private IntPtr AddLight(string name, XmlElement instance)
		{
			XmlElement technique = Path(Target(instance.GetAttribute("url")), "technique_common");
			XmlElement light = Child(technique, null);
			string kind = light == null ? String.Empty : light.LocalName;
			Engine.Graphics.LightType type = kind == "point" ? Engine.Graphics.LightType.Point : kind == "spot" ? Engine.Graphics.LightType.Spot : Engine.Graphics.LightType.Directional;

			IntPtr handle = Graphics.new_Light__SWIG_2(name, (int)type);
			HandleRef self = new HandleRef(null, handle);
			Graphics.Aggregate_AddLight(scene_, self);

			Color3 color = ColorOf(Child(light, "color"), Color3.White);
			Graphics.Light_SetColor(self, ref color);
			return handle;
		}

		private static Color3 ColorOf(XmlElement element, Color3 defaultValue)
		{
			float[] v = Floats(element);
			return v.Length >= 3 ? new Color3(v[0], v[1], v[2]) : defaultValue;
		}

		// ------------------------------------------------------------------ materials

		/// <summary>
		/// Adds the materials a geometry instance binds (or, unbound, the material symbols of the
		/// geometry's primitives), each name once.
		/// </summary>
		private void AddMaterials(IntPtr handle, XmlElement instance)
		{
			HandleRef self = new HandleRef(null, handle);
			Dictionary<string, XmlElement> bound = new Dictionary<string, XmlElement>(StringComparer.Ordinal);
			foreach(XmlElement binding in Children(Path(instance, "bind_material", "technique_common"), "instance_material"))
				bound[binding.GetAttribute("symbol")] = Target(binding.GetAttribute("target"));

			List<string> symbols = new List<string>(bound.Keys);
			if(symbols.Count == 0)
			{
				XmlElement geometry = Target(instance.GetAttribute("url"));
				XmlElement skin = geometry != null && geometry.LocalName == "controller" ? Child(geometry, "skin") : null;
				if(skin != null)
					geometry = Target(skin.GetAttribute("source"));

				foreach(XmlElement primitive in Children(Child(geometry, "mesh"), null))
				{
					string symbol = primitive.GetAttribute("material");
					if(symbol.Length > 0 && !symbols.Contains(symbol))
						symbols.Add(symbol);
				}
			}

			foreach(string symbol in symbols)
			{
				XmlElement material;
				bound.TryGetValue(symbol, out material);
				string name = material == null ? symbol : NameOf(material);
				if(Graphics.GeometricObject_FindMaterial(self, name) != IntPtr.Zero)
					continue;

				IntPtr created = Graphics.new_Material__SWIG_0(name);
				Graphics.GeometricObject_AddMaterial(self, new HandleRef(null, created));
				XmlElement effect = Child(material, "instance_effect");
				if(effect != null)
					ReadEffect(new HandleRef(null, created), Target(effect.GetAttribute("url")));
			}
		}

		/// <summary>
		/// The common profile of an effect: diffuse, specular and emissive colours, shininess,
		/// opacity and the diffuse texture as the colour map.
		/// </summary>
		private void ReadEffect(HandleRef material, XmlElement effect)
		{
			XmlElement profile = Child(effect, "profile_COMMON");
			XmlElement technique = Child(profile, "technique");
			XmlElement shading = null;
			foreach(XmlElement element in Children(technique, null))
				if(element.LocalName == "phong" || element.LocalName == "blinn" || element.LocalName == "lambert" || element.LocalName == "constant")
					shading = element;

			if(shading == null)
				return;

			XmlElement diffuse = Child(shading, "diffuse");
			XmlElement texture = Child(diffuse, "texture");
			if(Child(diffuse, "color") != null)
			{
				Color3 color = ColorOf(Child(diffuse, "color"), Color3.White);
				Graphics.Material_SetDiffuseColor(material, ref color);
			}

			if(Path(shading, "specular", "color") != null)
			{
				Color3 color = ColorOf(Path(shading, "specular", "color"), Color3.White);
				Graphics.Material_SetSpecularColor(material, ref color);
			}

			if(Path(shading, "emission", "color") != null)
			{
				Color3 color = ColorOf(Path(shading, "emission", "color"), Color3.White);
				Graphics.Material_SetEmissiveColor(material, ref color);
			}

			if(Path(shading, "shininess", "float") != null)
				Graphics.Material_SetShininess(material, Float(Path(shading, "shininess", "float"), 0f));

			// Opacity: the transparent colour's alpha (A_ONE) or one less its luminance (RGB_ZERO),
			// times the transparency.
			XmlElement transparent = Child(shading, "transparent");
			if(transparent != null && Child(transparent, "color") != null)
			{
				float[] v = Floats(Child(transparent, "color"));
				float factor = Float(Path(shading, "transparency", "float"), 1f);
				float opacity = transparent.GetAttribute("opaque") == "RGB_ZERO" ? 1f - (v[0] + v[1] + v[2]) / 3f * factor : (v.Length > 3 ? v[3] : 1f) * factor;
				Graphics.Material_SetOpacity(material, opacity);
			}

			string image = texture == null ? null : ImagePath(profile, texture.GetAttribute("texture"));
			if(image != null)
				Graphics.Material_AddColorMap__SWIG_1(material, image);
		}

		/// <summary>
		/// The file of a texture: through the effect's sampler and surface parameters to an image,
		/// relative to the model's folder.
		/// </summary>
		private string ImagePath(XmlElement profile, string reference)
		{
			XmlElement image = ids_.ContainsKey(reference) && ids_[reference].LocalName == "image" ? ids_[reference] : null;
			for(int step = 0; step < 4 && image == null; ++step)
			{
				XmlElement parameter = null;
				foreach(XmlElement candidate in Children(profile, "newparam"))
					if(candidate.GetAttribute("sid") == reference)
						parameter = candidate;

				if(parameter == null)
					return null;

				XmlElement sampler = Child(parameter, "sampler2D");
				XmlElement source = sampler != null ? Child(sampler, "source") ?? Path(sampler, "instance_image") : Path(parameter, "surface", "init_from");
				if(source == null)
					return null;

				reference = source.LocalName == "instance_image" ? source.GetAttribute("url").TrimStart('#') : source.InnerText.Trim();
				image = ids_.ContainsKey(reference) && ids_[reference].LocalName == "image" ? ids_[reference] : null;
			}

			XmlElement from = Child(image, "init_from");
			string file = from == null ? null : (Child(from, "ref") ?? from).InnerText.Trim();
			if(String.IsNullOrEmpty(file))
				return null;

			// A file address: "file:///C:/a.png" or "file:///home/a.png".
			file = Uri.UnescapeDataString(file);
			if(file.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				file = file.Substring(7);
				return file.Length > 2 && file[0] == '/' && file[2] == ':' ? file.Substring(1) : file;
			}

			int folder = System.Math.Max(path_.LastIndexOf('\\'), path_.LastIndexOf('/'));
			if(file.StartsWith("./", StringComparison.Ordinal))
				file = file.Substring(2);

			return folder < 0 || System.IO.Path.IsPathRooted(file) ? file : path_.Substring(0, folder + 1) + file.Replace('/', '\\');
		}
	}
}
