/*
 * Holds the per-file build settings for importing a 3D model and applies them to the imported
 * object tree. The settings cover mesh import switches, the choice of object type, animation curve
 * overrides and material overrides. The constructor loads each setting from the XML property set
 * keyed by the file name. Each property setter updates its field and, when a property store and
 * file name exist, writes the value back to that store; the ShouldSerialize methods report whether
 * a key is stored. Apply first narrows the imported object with Extract according to ObjectType,
 * then overwrites curve and material settings only for keys present in the store, descending
 * through aggregates recursively.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using System.Collections.Generic;
using Engine.Math;
using Engine.Graphics;
using Engine.FileSystem;

namespace Engine.Framework
{
	/// <summary>Build rules used to define how 3D models are built.</summary>
	public class ModelBuildRules : FileProperties
	{
		/// <summary>
		/// Default object type, for which Extract hands the imported object back unchanged.
		/// </summary>
		private ImportedObjectType type_ = ImportedObjectType.Default;
		private bool consolidate_ = false;
		/// <summary>
		/// Bit field holding every boolean mesh switch; each of those properties reads one bit, and
		/// SetFlag is the only code that changes it.
		/// </summary>
		private ImportFlags flags_ = ImportFlags.Default;
		/// <summary>
		/// Starting crease angle used when the store has no CreaseAngle key; the constructor
		/// assigns a stored value without the clamp the setter applies.
		/// </summary>
		private float creaseAngle_ = 1.5625932f;
		private FCurveInterpolation interpolation_ = FCurveInterpolation.Default;
		private FCurveExtrapolation extrapolation_ = FCurveExtrapolation.Default;
		private Color3 emissiveColor_;
		private string emissiveMapPath_;
		/// <summary>
		/// Starts true, and the constructor copies diffuse into ambient whenever the
		/// LockAmbientToDiffuse key is absent, so a file with no lock key behaves as locked.
		/// </summary>
		private bool lockAmbientToDiffuse_ = true;
		private Color3 ambientColor_;
		private Color3 diffuseColor_;
		/// <summary>
		/// Null when no ColorMapPaths key is stored; in that case UpdateColorMaps leaves each
		/// material with an empty color map list.
		/// </summary>
		private string[] colorMapPaths_;
		private Color3 specularColor_;
		private string specularMapPath_;
		private float shininess_ = 0.0f;
		private float reflectivity_ = 0.0f;
		private string reflectionMapPath_;
		/// <summary>
		/// Starts at 1.0; the setter keeps any later value strictly above zero.
		/// </summary>
		private float refractiveIndex_ = 1.0f;
		private float fresnelPower_ = 0.0f;
		private string normalMapPath_;
		private VertexColor vertexColor_;
		private float opacity_ = 1.0f;
		private BlendMode blendMode_ = BlendMode.Auto;
		private float alphaThreshold_ = 0.0f;
		private bool alphaToCoverage_ = false;
		private bool doubleSided_ = false;
		private string shaderPath_;

		/// <summary>Initializes a new instance of the <b>ModelBuildRules</b> class.</summary>
		/// <param name="properties">The <see cref="Engine.Framework.Properties"/> used.</param>
		/// <param name="path">A <see cref="string"/> containing the absolute or relative path to a resource or a resource file.</param>
		public ModelBuildRules(Properties properties, string path)
			: base(properties, path)
		{
			// Without both a property store and a file name to key on, nothing is loaded and every
			// field keeps its initializer.
			if (properties != null && !string.IsNullOrEmpty(this.FileName))
			{
				// The element holding this file's stored settings; null means nothing has been
				// recorded for the file, so all defaults stand.
				XmlElement root = properties.GetProperties(this.FileName);
				if (root != null)
				{
					// GetProperty returns null for an absent key, which leaves the field at its
					// default. Values go straight into the fields rather than through the setters,
					// so loading writes nothing back to the store and the setter clamps and
					// cross-links are not run.
					object value = properties.GetProperty(root, "ObjectType", typeof(ImportedObjectType));
					if (value != null) this.type_ = (ImportedObjectType)value;
					value = properties.GetProperty(root, "Consolidate", typeof(bool));
					if (value != null) this.consolidate_ = (bool)value;
					value = properties.GetProperty(root, "WeldVertices", typeof(bool));
					// Each boolean mesh option becomes one bit of flags_ instead of a field of its
					// own.
					if (value != null) this.SetFlag(ImportFlags.WeldVertices, (bool)value);
					value = properties.GetProperty(root, "OptimizeTriangles", typeof(bool));
					if (value != null) this.SetFlag(ImportFlags.OptimizeTriangles, (bool)value);
					value = properties.GetProperty(root, "OptimizeVertices", typeof(bool));
					if (value != null) this.SetFlag(ImportFlags.OptimizeVertices, (bool)value);
					value = properties.GetProperty(root, "RecalculateNormals", typeof(bool));
					if (value != null) this.SetFlag(ImportFlags.RecalculateNormals, (bool)value);
					value = properties.GetProperty(root, "CreaseAngle", typeof(float));
					if (value != null) this.creaseAngle_ = (float)value;
					value = properties.GetProperty(root, "CalculateTangents", typeof(bool));
					if (value != null) this.SetFlag(ImportFlags.CalculateTangents, (bool)value);
					value = properties.GetProperty(root, "CalculateBinormals", typeof(bool));
					// Binormals are read after tangents so that a stored true for binormals forces
					// the tangent bit on even if CalculateTangents was stored as false. This
					// matches the pairing that the two setters keep.
					if (value != null) { this.SetFlag(ImportFlags.CalculateBinormals, (bool)value); if ((bool)value == true) this.SetFlag(ImportFlags.CalculateTangents, true); }
					value = properties.GetProperty(root, "Interpolation", typeof(FCurveInterpolation));
					if (value != null) this.interpolation_ = (FCurveInterpolation)value;
					value = properties.GetProperty(root, "Extrapolation", typeof(FCurveExtrapolation));
					if (value != null) this.extrapolation_ = (FCurveExtrapolation)value;
					value = properties.GetProperty(root, "EnableVertexMotion", typeof(bool));
					if (value != null) this.SetFlag(ImportFlags.EnableVertexMotion, (bool)value);
					value = properties.GetProperty(root, "EmissiveColor", typeof(Color3));
					if (value != null) this.emissiveColor_ = (Color3)value;
					value = properties.GetProperty(root, "EmissiveMapPath", typeof(string));
					if (value != null) this.emissiveMapPath_ = (string)value;
					value = properties.GetProperty(root, "AmbientColor", typeof(Color3));
					if (value != null) this.ambientColor_ = (Color3)value;
					value = properties.GetProperty(root, "DiffuseColor", typeof(Color3));
					if (value != null) this.diffuseColor_ = (Color3)value;
					value = properties.GetProperty(root, "LockAmbientToDiffuse", typeof(bool));
					// The lock is read after both colors so that it copies the loaded diffuse. For
					// example, with DiffuseColor and AmbientColor both stored and no lock key, the
					// stored ambient is discarded for diffuse because the lock defaults to true.
					// Only an explicit false keeps the stored ambient color.
					if (value != null) { this.lockAmbientToDiffuse_ = (bool)value; if (this.lockAmbientToDiffuse_) this.ambientColor_ = this.diffuseColor_; }
					else this.ambientColor_ = this.diffuseColor_;
					// The array is taken as stored; an empty array is kept and differs from an
					// absent key, which leaves the field null.
					value = properties.GetProperty(root, "ColorMapPaths", typeof(string[]));
					if (value != null) this.colorMapPaths_ = (string[])value;
					value = properties.GetProperty(root, "SpecularColor", typeof(Color3));
					if (value != null) this.specularColor_ = (Color3)value;
					value = properties.GetProperty(root, "SpecularMapPath", typeof(string));
					if (value != null) this.specularMapPath_ = (string)value;
					value = properties.GetProperty(root, "Shininess", typeof(float));
					if (value != null) this.shininess_ = (float)value;
					value = properties.GetProperty(root, "Reflectivity", typeof(float));
					if (value != null) this.reflectivity_ = (float)value;
					value = properties.GetProperty(root, "ReflectionMapPath", typeof(string));
					if (value != null) this.reflectionMapPath_ = (string)value;
					value = properties.GetProperty(root, "RefractiveIndex", typeof(float));
					if (value != null) this.refractiveIndex_ = (float)value;
					value = properties.GetProperty(root, "FresnelPower", typeof(float));
					if (value != null) this.fresnelPower_ = (float)value;
					value = properties.GetProperty(root, "NormalMapPath", typeof(string));
					if (value != null) this.normalMapPath_ = (string)value;
					value = properties.GetProperty(root, "VertexColor", typeof(VertexColor));
					if (value != null) this.vertexColor_ = (VertexColor)value;
					value = properties.GetProperty(root, "Opacity", typeof(float));
					if (value != null) this.opacity_ = (float)value;
					value = properties.GetProperty(root, "BlendMode", typeof(BlendMode));
					if (value != null) this.blendMode_ = (BlendMode)value;
					value = properties.GetProperty(root, "AlphaThreshold", typeof(float));
					if (value != null) this.alphaThreshold_ = (float)value;
					value = properties.GetProperty(root, "AlphaToCoverage", typeof(bool));
					if (value != null) this.alphaToCoverage_ = (bool)value;
					value = properties.GetProperty(root, "DoubleSided", typeof(bool));
					if (value != null) this.doubleSided_ = (bool)value;
					value = properties.GetProperty(root, "ShaderPath", typeof(string));
					if (value != null) this.shaderPath_ = (string)value;
				}
			}
		}

		/// <summary>The object type.</summary>
		[Category("Object Type")]
		public ImportedObjectType ObjectType
		{
			get { return this.type_; }
			set
			{
				// The field changes even when no store is attached. Persistence needs the same two
				// conditions the constructor uses for loading: a property store and a non-empty
				// file name.
				this.type_ = value;
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "ObjectType", value);
				}
			}
		}
		/// <summary>
		/// Follows the component model's ShouldSerialize naming convention for the matching
		/// property. It reports true only when the file's store holds an explicit entry, so a value
		/// equal to the default still counts once it has been written.
		/// </summary>
		private bool ShouldSerializeObjectType()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "ObjectType");
		}

		/// <summary><b>true</b> if objects from multi-object files are consolidated upon import.</summary>
		[Category("Object Type")]
		[Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool Consolidate
		{
			get { return this.consolidate_; }
			set
			{
				this.consolidate_ = value;
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "Consolidate", value);
				}
			}
		}
		private bool ShouldSerializeConsolidate()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "Consolidate");
		}

		/// <summary>Weld mesh vertices that share (nearly) the same position.</summary>
		[Category("Mesh")]
		[Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool WeldVertices
		{
			// The getter tests one bit of the shared flag field; any other bits set in flags_ do
			// not affect the result.
			get { return (this.flags_ & ImportFlags.WeldVertices) != 0; }
			set
			{
				this.SetFlag(ImportFlags.WeldVertices, value);
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "WeldVertices", value);
				}
			}
		}
		private bool ShouldSerializeWeldVertices()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "WeldVertices");
		}

		/// <summary>Reorder mesh triangles for better GPU post-transform cache utilization.</summary>
		[Category("Mesh")]
		[Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool OptimizeTriangles
		{
			get { return (this.flags_ & ImportFlags.OptimizeTriangles) != 0; }
			set
			{
				this.SetFlag(ImportFlags.OptimizeTriangles, value);
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "OptimizeTriangles", value);
				}
			}
		}
		private bool ShouldSerializeOptimizeTriangles()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "OptimizeTriangles");
		}

		/// <summary>Remove unused mesh vertices.</summary>
		[Category("Mesh")]
		[Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool OptimizeVertices
		{
			get { return (this.flags_ & ImportFlags.OptimizeVertices) != 0; }
			set
			{
				this.SetFlag(ImportFlags.OptimizeVertices, value);
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "OptimizeVertices", value);
				}
			}
		}
		private bool ShouldSerializeOptimizeVertices()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "OptimizeVertices");
		}

		/// <summary>Recompute normals from triangles.</summary>
		[Category("Mesh")]
		[Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool RecalculateNormals
		{
			get { return (this.flags_ & ImportFlags.RecalculateNormals) != 0; }
			set
			{
				this.SetFlag(ImportFlags.RecalculateNormals, value);
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "RecalculateNormals", value);
				}
			}
		}
		private bool ShouldSerializeRecalculateNormals()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "RecalculateNormals");
		}

		/// <summary>Recompute vertex normals on hard edges.</summary>
		[Category("Mesh")]
		[TypeConverter(typeof(DegreeConverter))]
		[Editor("Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[StraightAngle]
		public float CreaseAngle
		{
			get { return this.creaseAngle_; }
			set
			{
				// The angle is clamped to the range 0 to 3.1415927 before it is stored. For
				// example, 4.0 is kept as 3.1415927 and -0.2 as 0, and the clamped value is also
				// what gets persisted.
				this.creaseAngle_ = Functions.Clamp(value, 0.0f, 3.1415927f);
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "CreaseAngle", this.creaseAngle_);
				}
			}
		}
		private bool ShouldSerializeCreaseAngle()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "CreaseAngle");
		}

		/// <summary>Calculate mesh tangents.</summary>
		[Category("Mesh")]
		[RefreshProperties(RefreshProperties.All)]
		[Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool CalculateTangents
		{
			get { return (this.flags_ & ImportFlags.CalculateTangents) != 0; }
			set
			{
				this.SetFlag(ImportFlags.CalculateTangents, value);
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "CalculateTangents", value);
				}
				// Turning tangents off also turns binormals off, through the property so that the
				// CalculateBinormals key is persisted too. This cannot loop, because the binormal
				// setter only calls back into tangents when it is given true.
				if (value == false && this.CalculateBinormals == true)
					this.CalculateBinormals = false;
			}
		}
		private bool ShouldSerializeCalculateTangents()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "CalculateTangents");
		}

		/// <summary>Calculate mesh binormals.</summary>
		[Category("Mesh")]
		[RefreshProperties(RefreshProperties.All)]
		[Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool CalculateBinormals
		{
			get { return (this.flags_ & ImportFlags.CalculateBinormals) != 0; }
			set
			{
				this.SetFlag(ImportFlags.CalculateBinormals, value);
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "CalculateBinormals", value);
				}
				// Turning binormals on forces tangents on through the property, persisting
				// CalculateTangents as true. The tangent setter only reaches back to binormals for
				// false, so the pair settles after one call each.
				if (value == true && this.CalculateTangents == false)
					this.CalculateTangents = true;
			}
		}
		private bool ShouldSerializeCalculateBinormals()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "CalculateBinormals");
		}

		/// <summary>The FCurve interpolation method.</summary>
		[Category("Animation Override")]
		public FCurveInterpolation Interpolation
		{
			get { return this.interpolation_; }
			set
			{
				this.interpolation_ = value;
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					// Choosing Default removes the key instead of storing it.
					// ShouldSerializeInterpolation then returns false, and Apply skips the
					// interpolation stage, leaving the imported curves as they were.
					if (value != FCurveInterpolation.Default) this.Properties.SetProperty(this.FileName, "Interpolation", value);
					else this.Properties.ClearProperty(this.FileName, "Interpolation");
				}
			}
		}
		private bool ShouldSerializeInterpolation()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "Interpolation");
		}

		/// <summary>The FCurve extrapolation method.</summary>
		[Category("Animation Override")]
		public FCurveExtrapolation Extrapolation
		{
			get { return this.extrapolation_; }
			set
			{
				this.extrapolation_ = value;
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					// Same rule as interpolation: Default clears the key, so Apply leaves imported
					// extrapolation untouched.
					if (value != FCurveExtrapolation.Default) this.Properties.SetProperty(this.FileName, "Extrapolation", value);
					else this.Properties.ClearProperty(this.FileName, "Extrapolation");
				}
			}
		}
		private bool ShouldSerializeExtrapolation()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "Extrapolation");
		}

		/// <summary>Enables mesh vertex motion by forward-integrating a disassociated model.</summary>
		[Category("Vertex Motion")]
		[Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool EnableVertexMotion
		{
			get { return (this.flags_ & ImportFlags.EnableVertexMotion) != 0; }
			set
			{
				this.SetFlag(ImportFlags.EnableVertexMotion, value);
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "EnableVertexMotion", value);
				}
			}
		}
		private bool ShouldSerializeEnableVertexMotion()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "EnableVertexMotion");
		}

		/// <summary>Flags that specify how <b>Model</b> objects are imported or exported.</summary>
		[Browsable(false)]
		public ImportFlags ImportFlags
		{
			// Read-only view of the combined mesh switches; it changes only through the boolean
			// properties, the constructor, or SetFlag.
			get { return this.flags_; }
		}

		/// <summary>Options that specify how <b>Model</b> objects are imported or exported.</summary>
		[Browsable(false)]
		public ImportOptions ImportOptions
		{
			get
			{
				// Starts from ImportOptions.Default and overlays only the crease angle and the
				// flag bits, so every other option member keeps its default value.
				ImportOptions options = ImportOptions.Default;
				options.CreaseAngle = this.creaseAngle_;
				options.ImportFlags = this.flags_;
				return options;
			}
		}

		/// <summary>Emissive color of the material.</summary>
		[Category("Material Override")]
		public Color3 EmissiveColor
		{
			get { return this.emissiveColor_; }
			set
			{
				this.emissiveColor_ = value;
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "EmissiveColor", value);
				}
			}
		}
		private bool ShouldSerializeEmissiveColor()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "EmissiveColor");
		}
		/// <summary>Emissive color map of the material.</summary>
		[ImagePath]
		[Category("Material Override")]
		[DisplayName("EmissiveMap")]
		[Editor("Gde.Controls.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public string EmissiveMapPath
		{
			get { return this.emissiveMapPath_; }
			set
			{
				this.emissiveMapPath_ = value;
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					// A null path removes the key, so Apply stops overriding the emissive map. An
					// empty string is not null and is stored like any other path.
					if (value != null) this.Properties.SetProperty(this.FileName, "EmissiveMapPath", value);
					else this.Properties.ClearProperty(this.FileName, "EmissiveMapPath");
				}
			}
		}
		private bool ShouldSerializeEmissiveMapPath()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "EmissiveMapPath");
		}
		/// <summary>Ambient color of the material.</summary>
		[Category("Material Override")]
		[RefreshProperties(RefreshProperties.All)]
		public Color3 AmbientColor
		{
			get { return this.ambientColor_; }
			set
			{
				this.ambientColor_ = value;
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "AmbientColor", value);
				}
				// While locked, a new ambient color is mirrored into the diffuse field and its
				// stored key, so both keys end up persisted with the same value.
				if (this.lockAmbientToDiffuse_) { this.diffuseColor_ = value; if (this.Properties != null && !string.IsNullOrEmpty(this.FileName)) this.Properties.SetProperty(this.FileName, "DiffuseColor", value); }
			}
		}
		private bool ShouldSerializeAmbientColor()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "AmbientColor");
		}
		/// <summary>Diffuse color of the material.</summary>
		[Category("Material Override")]
		[RefreshProperties(RefreshProperties.All)]
		public Color3 DiffuseColor
		{
			get { return this.diffuseColor_; }
			set
			{
				this.diffuseColor_ = value;
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "DiffuseColor", value);
				}
				// Mirror of the ambient setter: while locked, diffuse is copied into ambient and
				// both keys are persisted.
				if (this.lockAmbientToDiffuse_) { this.ambientColor_ = value; if (this.Properties != null && !string.IsNullOrEmpty(this.FileName)) this.Properties.SetProperty(this.FileName, "AmbientColor", value); }
			}
		}
		private bool ShouldSerializeDiffuseColor()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "DiffuseColor");
		}
		/// <summary>Locks the ambient color to the diffuse color.</summary>
		[Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[Category("Material Override")]
		[RefreshProperties(RefreshProperties.All)]
		public bool LockAmbientToDiffuse
		{
			get { return this.lockAmbientToDiffuse_; }
			set
			{
				this.lockAmbientToDiffuse_ = value;
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "LockAmbientToDiffuse", value);
				}
				// Enabling the lock copies diffuse into ambient. Disabling it leaves both colors
				// exactly as they are.
				if (this.lockAmbientToDiffuse_)
				{
					// When a DiffuseColor key exists, the copy goes through the AmbientColor
					// setter, which persists AmbientColor and, because the lock is now true,
					// rewrites DiffuseColor with its own value. Otherwise only the field is copied
					// and no color key is written.
					if (this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "DiffuseColor"))
						this.AmbientColor = this.diffuseColor_;
					else this.ambientColor_ = this.diffuseColor_;
				}
			}
		}
		private bool ShouldSerializeLockAmbientToDiffuse()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "LockAmbientToDiffuse");
		}
		/// <summary>Color maps of the material.</summary>
		[Category("Material Override")]
		[DisplayName("ColorMaps")]
		[Editor("Gde.Controls.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[TypeConverter(typeof(StringCollectionConverter))]
		[ImagePath]
		public string[] ColorMapPaths
		{
			get { return this.colorMapPaths_; }
			set
			{
				this.colorMapPaths_ = value;
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					// A null array clears the key, so Apply no longer replaces the materials'
					// color maps.
					if (value != null) this.Properties.SetProperty(this.FileName, "ColorMapPaths", value);
					else this.Properties.ClearProperty(this.FileName, "ColorMapPaths");
				}
			}
		}
		private bool ShouldSerializeColorMapPaths()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "ColorMapPaths");
		}
		/// <summary>Specular color of the material.</summary>
		[Category("Material Override")]
		public Color3 SpecularColor
		{
			get { return this.specularColor_; }
			set
			{
				this.specularColor_ = value;
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "SpecularColor", value);
				}
			}
		}
		private bool ShouldSerializeSpecularColor()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "SpecularColor");
		}
		/// <summary>Specular color map of the material.</summary>
		[Category("Material Override")]
		[DisplayName("SpecularMap")]
		[Editor("Gde.Controls.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[ImagePath]
		public string SpecularMapPath
		{
			get { return this.specularMapPath_; }
			set
			{
				this.specularMapPath_ = value;
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					if (value != null) this.Properties.SetProperty(this.FileName, "SpecularMapPath", value);
					else this.Properties.ClearProperty(this.FileName, "SpecularMapPath");
				}
			}
		}
		private bool ShouldSerializeSpecularMap()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "SpecularMapPath");
		}
		/// <summary>Shininess of the material.</summary>
		[Category("Material Override")]
		[Editor("Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[ValueRange(0.0f, 128.0f)]
		public float Shininess
		{
			get { return this.shininess_; }
			set
			{
				// Only the lower bound is enforced here, so -5 becomes 0 while 200 stays 200. The
				// ValueRange attribute is not consulted by this setter.
				this.shininess_ = System.Math.Max(value, 0.0f);
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "Shininess", this.shininess_);
				}
			}
		}
		private bool ShouldSerializeShininess()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "Shininess");
		}
		/// <summary>Reflectivity of the material, which represents specular reflectance.</summary>
		[Category("Material Override")]
		[TypeConverter(typeof(PercentageConverter))]
		[Editor("Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[Percentage]
		public float Reflectivity
		{
			get { return this.reflectivity_; }
			set
			{
				// Negative reflectivity is raised to 0; no upper limit is applied before the value
				// is stored and persisted.
				this.reflectivity_ = System.Math.Max(value, 0.0f);
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "Reflectivity", this.reflectivity_);
				}
			}
		}
		private bool ShouldSerializeReflectivity()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "Reflectivity");
		}
		/// <summary>Name of the reflection map of the material.</summary>
		[ImagePath]
		[Category("Material Override")]
		[DisplayName("ReflectionMap")]
		[Editor("Gde.Controls.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public string ReflectionMapPath
		{
			get { return this.reflectionMapPath_; }
			set
			{
				this.reflectionMapPath_ = value;
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					if (value != null) this.Properties.SetProperty(this.FileName, "ReflectionMapPath", value);
					else this.Properties.ClearProperty(this.FileName, "ReflectionMapPath");
				}
			}
		}
		private bool ShouldSerializeReflectionMapPath()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "ReflectionMapPath");
		}
		/// <summary>Refractive index of the material (ratio of refractive indices of incident light medium and refracted light medium).</summary>
		[Category("Material Override")]
		[Editor("Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[ValueRange(1.0f, 4.0f)]
		public float RefractiveIndex
		{
			get { return this.refractiveIndex_; }
			set
			{
				// float.Epsilon is the smallest positive float, so 0 or -1 becomes that tiny
				// positive value. This keeps the stored index strictly positive.
				this.refractiveIndex_ = System.Math.Max(value, float.Epsilon);
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "RefractiveIndex", this.refractiveIndex_);
				}
			}
		}
		private bool ShouldSerializeRefractiveIndex()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "RefractiveIndex");
		}
		/// <summary>Fresnel power of the material.</summary>
		[Category("Material Override")]
		public float FresnelPower
		{
			get { return this.fresnelPower_; }
			set
			{
				// Negative powers are raised to 0 before the value is stored and persisted.
				this.fresnelPower_ = System.Math.Max(value, 0.0f);
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "FresnelPower", this.fresnelPower_);
				}
			}
		}
		private bool ShouldSerializeFresnelPower()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "FresnelPower");
		}
		/// <summary>Name of the normal map of the material.</summary>
		[Category("Material Override")]
		[DisplayName("NormalMap")]
		[Editor("Gde.Controls.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[ImagePath]
		public string NormalMapPath
		{
			get { return this.normalMapPath_; }
			set
			{
				this.normalMapPath_ = value;
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					if (value != null) this.Properties.SetProperty(this.FileName, "NormalMapPath", value);
					else this.Properties.ClearProperty(this.FileName, "NormalMapPath");
				}
			}
		}
		private bool ShouldSerializeNormalMapPath()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "NormalMapPath");
		}
		/// <summary>Vertex color of the material.</summary>
		[Category("Material Override")]
		public VertexColor VertexColor
		{
			get { return this.vertexColor_; }
			set
			{
				this.vertexColor_ = value;
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "VertexColor", value);
				}
			}
		}
		private bool ShouldSerializeVertexColor()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "VertexColor");
		}
		/// <summary>Opacity of the material.</summary>
		[Category("Material Override")]
		[Percentage]
		[TypeConverter(typeof(PercentageConverter))]
		[Editor("Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public float Opacity
		{
			get { return this.opacity_; }
			set
			{
				// Opacity is clamped to the range 0 to 1; for example, 1.5 is stored as 1 and -0.3
				// as 0.
				this.opacity_ = Functions.Clamp(value, 0.0f, 1.0f);
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "Opacity", this.opacity_);
				}
			}
		}
		private bool ShouldSerializeOpacity()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "Opacity");
		}
		/// <summary>Blend mode of the material.</summary>
		[Category("Material Override")]
		public BlendMode BlendMode
		{
			get { return this.blendMode_; }
			set
			{
				this.blendMode_ = value;
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "BlendMode", value);
				}
			}
		}
		private bool ShouldSerializeBlendMode()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "BlendMode");
		}
		/// <summary>Alpha threshold of the material.</summary>
		[Category("Material Override")]
		[Percentage]
		[TypeConverter(typeof(PercentageConverter))]
		[Editor("Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public float AlphaThreshold
		{
			get { return this.alphaThreshold_; }
			set
			{
				// The threshold is clamped to the range 0 to 1, and the clamped value is the one
				// persisted.
				this.alphaThreshold_ = Functions.Clamp(value, 0.0f, 1.0f);
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "AlphaThreshold", this.alphaThreshold_);
				}
			}
		}
		private bool ShouldSerializeAlphaThreshold()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "AlphaThreshold");
		}
		/// <summary>Enables alpha to coverage if blend mode is <b>Alpha</b>.</summary>
		[Category("Material Override")]
		[Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool AlphaToCoverage
		{
			get { return this.alphaToCoverage_; }
			set
			{
				this.alphaToCoverage_ = value;
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "AlphaToCoverage", value);
				}
			}
		}
		private bool ShouldSerializeAlphaToCoverage()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "AlphaToCoverage");
		}
		/// <summary>Makes the material double sided (no back-face culling).</summary>
		[Category("Material Override")]
		[Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool DoubleSided
		{
			get { return this.doubleSided_; }
			set
			{
				this.doubleSided_ = value;
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					this.Properties.SetProperty(this.FileName, "DoubleSided", value);
				}
			}
		}
		private bool ShouldSerializeDoubleSided()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "DoubleSided");
		}
		/// <summary>Name of the shader of the material.</summary>
		[Category("Material Override")]
		[DisplayName("Shader")]
		[Editor("Gde.Controls.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
			, "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[Engine.FileSystem.ShaderPath]
		public string ShaderPath
		{
			get { return this.shaderPath_; }
			set
			{
				this.shaderPath_ = value;
				if (this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					// A null shader path removes the key, so Apply leaves each material's shader
					// alone.
					if (value != null) this.Properties.SetProperty(this.FileName, "ShaderPath", value);
					else this.Properties.ClearProperty(this.FileName, "ShaderPath");
				}
			}
		}
		private bool ShouldSerializeShaderPath()
		{
			return this.Properties != null && !string.IsNullOrEmpty(this.FileName) && this.Properties.HasProperty(this.FileName, "ShaderPath");
		}


		/// <summary>Applies build rules to a model.</summary>
		/// <param name="nullObj">The <see cref="Engine.Graphics.NullObject"/> to which to apply these build rules.</param>
		/// <returns>The <see cref="Engine.Graphics.NullObject"/>.</returns>
		public NullObject Apply(NullObject nullObj)
		{
			// Runs all three stages: object-type extraction, animation overrides and material
			// overrides.
			return this.Apply(nullObj, true, true, true);
		}

		/// <summary>Applies build rules to a model.</summary>
		/// <param name="nullObj">The <see cref="Engine.Graphics.NullObject"/> to which to apply these build rules.</param>
		/// <param name="objectTypeParams">true to apply object type parameters.</param>
		/// <param name="animationParams">true to apply animation parameters.</param>
		/// <param name="materialParams">true to apply material parameters.</param>
		/// <returns>The <see cref="Engine.Graphics.NullObject"/>.</returns>
		public NullObject Apply(NullObject nullObj, bool objectTypeParams, bool animationParams, bool materialParams)
		{
			// Extraction runs only for a non-null input when the object-type stage is requested.
			// Extract may return a child, a new consolidated object or null in place of the input.
			if (nullObj != null)
			{
				if (objectTypeParams)
				{
					nullObj = this.Extract(nullObj);
					// A null result means Extract found nothing matching ObjectType and has
					// already disposed the input. The message names the file path and the
					// requested type, and the null skips every later stage.
					if (nullObj == null) Console.Error.WriteLine("Could not convert \"{0}\" to {1}", this.Path, this.ObjectType.ToString());
				}
			}
			// The null check is repeated because Extract may just have replaced nullObj with null.
			if (nullObj != null)
			{
				if (animationParams && this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					// Overrides are applied only for keys present in the store, not from the field
					// values alone. A field still holding its initializer therefore never
					// overwrites imported animation data.
					XmlElement root = this.Properties.GetProperties(this.FileName);
					if (root != null)
					{
						if (this.Properties.HasProperty(root, "Interpolation"))
							this.UpdateInterpolation(nullObj);
						if (this.Properties.HasProperty(root, "Extrapolation"))
							this.UpdateExtrapolation(nullObj);
					}
				}
			}
			if (nullObj != null)
			{
				// Material overrides follow the same rule: only keys stored for this file are
				// pushed into the imported materials.
				if (materialParams && this.Properties != null && !string.IsNullOrEmpty(this.FileName))
				{
					XmlElement root = this.Properties.GetProperties(this.FileName);
					if (root != null)
					{
						if (this.Properties.HasProperty(root, "EmissiveColor"))
							this.UpdateEmissiveColor(nullObj);
						if (this.Properties.HasProperty(root, "EmissiveMapPath"))
							this.UpdateEmissiveMap(nullObj);
						// The lock is written before the ambient and diffuse colors, so each
						// material already has its final lock state when its colors are assigned.
						if (this.Properties.HasProperty(root, "LockAmbientToDiffuse"))
							this.UpdateLockAmbientToDiffuse(nullObj);
						if (this.Properties.HasProperty(root, "AmbientColor"))
							this.UpdateAmbientColor(nullObj);
						if (this.Properties.HasProperty(root, "DiffuseColor"))
							this.UpdateDiffuseColor(nullObj);
						if (this.Properties.HasProperty(root, "ColorMapPaths"))
							this.UpdateColorMaps(nullObj);
						if (this.Properties.HasProperty(root, "SpecularColor"))
							this.UpdateSpecularColor(nullObj);
						if (this.Properties.HasProperty(root, "SpecularMapPath"))
							this.UpdateSpecularMap(nullObj);
						if (this.Properties.HasProperty(root, "Shininess"))
							this.UpdateShininess(nullObj);
						if (this.Properties.HasProperty(root, "Reflectivity"))
							this.UpdateReflectivity(nullObj);
						if (this.Properties.HasProperty(root, "ReflectionMapPath"))
							this.UpdateReflectionMap(nullObj);
						if (this.Properties.HasProperty(root, "RefractiveIndex"))
							this.UpdateRefractiveIndex(nullObj);
						if (this.Properties.HasProperty(root, "FresnelPower"))
							this.UpdateFresnelPower(nullObj);
						if (this.Properties.HasProperty(root, "NormalMapPath"))
							this.UpdateNormalMap(nullObj);
						if (this.Properties.HasProperty(root, "VertexColor"))
							this.UpdateVertexColor(nullObj);
						if (this.Properties.HasProperty(root, "Opacity"))
							this.UpdateOpacity(nullObj);
						if (this.Properties.HasProperty(root, "BlendMode"))
							this.UpdateBlendMode(nullObj);
						if (this.Properties.HasProperty(root, "AlphaThreshold"))
							this.UpdateAlphaThreshold(nullObj);
						if (this.Properties.HasProperty(root, "AlphaToCoverage"))
							this.UpdateAlphaToCoverage(nullObj);
						if (this.Properties.HasProperty(root, "DoubleSided"))
							this.UpdateDoubleSided(nullObj);
						if (this.Properties.HasProperty(root, "ShaderPath"))
							this.UpdateShader(nullObj);
					}
				}
			}
			// The object returned may differ from the one passed in: an extracted child, a
			// consolidated object, or null. Callers must use this result, since the input may have
			// been disposed.
			return nullObj;
		}

		/// <summary>
		/// Narrows an imported object to the kind ObjectType asks for. It returns the input when it
		/// already fits, or pulls a suitable child out of an aggregate. On no match it disposes the
		/// input and returns null.
		/// </summary>
		private NullObject Extract(NullObject nullObj)
		{
			if (this.ObjectType == ImportedObjectType.Scene || this.ObjectType == ImportedObjectType.Aggregate) return nullObj; // Shortcut the more common cases
			else if (this.ObjectType == ImportedObjectType.RiggedObject)
			{
				// An object that is already rigged needs no conversion.
				if (nullObj is RiggedObject) return nullObj;
				else if (nullObj is Aggregate)
				{
					Aggregate aggregate = (Aggregate)nullObj;
					foreach (NullObject obj in aggregate.Objects)
					{
						// The first rigged child takes the aggregate's name and is removed before
						// the aggregate is disposed, so it is no longer among the aggregate's
						// objects. The method returns right after the removal, so the enumeration
						// does not continue over the changed collection. Any other children are
						// disposed along with the aggregate only if Dispose does so.
						if (obj is RiggedObject) { obj.Name = aggregate.Name; aggregate.Objects.Remove(obj); aggregate.Dispose(); return obj; }
					}
				}
			}
			else if (this.ObjectType == ImportedObjectType.GeometricObject)
			{
				if (nullObj is GeometricObject) return nullObj;
				else if (nullObj is Aggregate)
				{
					Aggregate aggregate = (Aggregate)nullObj;
					// Geometric children are counted first so the code can choose between merging
					// them and picking one.
					int geometricCount = 0;
					foreach (NullObject obj in aggregate.Objects)
						if (obj is GeometricObject) geometricCount++;
					// For example, three geometric children with Consolidate true are merged into
					// one object. With Consolidate false, or with just one geometric child, the
					// first geometric child is taken instead. With no geometric child, both
					// branches fall through to the null result.
					if (geometricCount > 1 && this.Consolidate)
					{
						// The merged object takes the aggregate's name and this file's path, with
						// AccessMode.Shared. The aggregate is disposed only after
						// CreateByConsolidation returns, because the aggregate is its input.
						GeometricObject geometric = GeometricObject.CreateByConsolidation(aggregate.Name, this.Path, AccessMode.Shared, aggregate);
						aggregate.Dispose();
						return geometric;
					}
					else
					{
						foreach (NullObject obj in aggregate.Objects)
						{
							// The first geometric child takes the aggregate's name and is removed
							// before the aggregate is disposed. The method returns at once, so the
							// loop does not continue over the changed list.
							if (obj is GeometricObject) { obj.Name = aggregate.Name; aggregate.Objects.Remove(obj); aggregate.Dispose(); return obj; }
						}
					}
				}
			}
			else if (this.ObjectType == ImportedObjectType.Default)
			{
				// Default applies no conversion, whatever the input's type.
				return nullObj;
			}
			// Reached when no case returned an object, for example a rigged type with no rigged
			// child. It is also reached for an ObjectType value not handled above. The input is
			// disposed so it does not outlive the failed conversion.
			if (nullObj != null) nullObj.Dispose();
			return null;
		}

		/// <summary>
		/// Sets the stored interpolation on every curve reachable from the object. Curves are found
		/// through motion-path controllers directly and through each animation of a motion mixer.
		/// Controllers of any other kind are skipped.
		/// </summary>
		private void UpdateInterpolation(NullObject obj)
		{
			foreach (Controller controller in obj.Controllers)
			{
				if (controller is MotionPath)
				{
					foreach (FCurve curve in ((MotionPath)controller).Curves) curve.SetInterpolation(this.interpolation_);
				}
				else if (controller is MotionMixer)
				{
					foreach (Animation animation in ((MotionMixer)controller).Animations)
						foreach (MotionPath motionPath in animation.MotionPaths)
							foreach (FCurve curve in motionPath.Curves) curve.SetInterpolation(this.interpolation_);
				}
			}
			// The aggregate's own controllers are handled first and its children afterwards, so
			// every level of a nested tree is reached.
			if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateInterpolation(o);
			}
		}

		/// <summary>
		/// Same walk as UpdateInterpolation, but it sets extrapolation on each curve.
		/// </summary>
		private void UpdateExtrapolation(NullObject obj)
		{
			foreach (Controller controller in obj.Controllers)
			{
				if (controller is MotionPath)
				{
					foreach (FCurve curve in ((MotionPath)controller).Curves) curve.SetExtrapolation(this.extrapolation_);
				}
				else if (controller is MotionMixer)
				{
					foreach (Animation animation in ((MotionMixer)controller).Animations)
						foreach (MotionPath motionPath in animation.MotionPaths)
							foreach (FCurve curve in motionPath.Curves) curve.SetExtrapolation(this.extrapolation_);
				}
			}
			if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateExtrapolation(o);
			}
		}

		/// <summary>
		/// Each material updater follows the same pattern. A geometric object has all of its own
		/// materials set, an aggregate is descended recursively, and any other object is left as it
		/// is.
		/// </summary>
		private void UpdateEmissiveColor(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					material.EmissiveColor = this.emissiveColor_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateEmissiveColor(o);
			}
		}

		private void UpdateEmissiveMap(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					// The stored path string becomes a Map through Map's explicit conversion from
					// string, applied once per material.
					material.EmissiveMap = (Map)this.emissiveMapPath_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateEmissiveMap(o);
			}
		}

		private void UpdateAmbientColor(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					// Ambient is written after the lock state has been pushed by the earlier
					// stage, as fixed by the order in Apply.
					material.AmbientColor = this.ambientColor_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateAmbientColor(o);
			}
		}

		private void UpdateDiffuseColor(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					material.DiffuseColor = this.diffuseColor_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateDiffuseColor(o);
			}
		}

		private void UpdateLockAmbientToDiffuse(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					// Pushes the stored lock flag to each material; Apply calls this before the
					// color updaters.
					material.LockAmbientToDiffuse = this.lockAmbientToDiffuse_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateLockAmbientToDiffuse(o);
			}
		}

		private void UpdateColorMaps(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					// Existing maps are cleared first, so the stored list replaces the material's
					// maps rather than adding to them. A null list leaves the material with no
					// color maps.
					material.ColorMaps.Clear();
					if (this.colorMapPaths_ != null)
					{
						// Paths are added in array order, each converted to a Map.
						foreach (string value in this.colorMapPaths_) material.ColorMaps.Add((Map)value);
					}
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateColorMaps(o);
			}
		}

		private void UpdateSpecularColor(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					material.SpecularColor = this.specularColor_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateSpecularColor(o);
			}
		}

		private void UpdateSpecularMap(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					// The specular map is converted from the stored path, as for the other map
					// updaters.
					material.SpecularMap = (Map)this.specularMapPath_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateSpecularMap(o);
			}
		}

		private void UpdateShininess(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					// The value pushed is the field as loaded or as set, so a setter clamp carries
					// through but a loaded value is passed unclamped.
					material.Shininess = this.shininess_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateShininess(o);
			}
		}

		private void UpdateReflectivity(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					material.Reflectivity = this.reflectivity_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateReflectivity(o);
			}
		}

		private void UpdateReflectionMap(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					material.ReflectionMap = (Map)this.reflectionMapPath_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateReflectionMap(o);
			}
		}

		private void UpdateRefractiveIndex(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					// The stored index may be the tiny positive floor set by the setter when a
					// non-positive value was given.
					material.RefractiveIndex = this.refractiveIndex_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateRefractiveIndex(o);
			}
		}

		private void UpdateFresnelPower(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					material.FresnelPower = this.fresnelPower_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateFresnelPower(o);
			}
		}

		private void UpdateNormalMap(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					// Each material receives a Map converted from the same stored normal map path.
					material.NormalMap = (Map)this.normalMapPath_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateNormalMap(o);
			}
		}

		private void UpdateVertexColor(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					material.VertexColor = this.vertexColor_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateVertexColor(o);
			}
		}

		private void UpdateOpacity(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					// The opacity pushed to each material lies in the range 0 to 1 when it was set
					// through the property.
					material.Opacity = this.opacity_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateOpacity(o);
			}
		}

		private void UpdateBlendMode(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					// The stored blend mode replaces each material's own mode, including when the
					// stored mode is Auto.
					material.BlendMode = this.blendMode_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateBlendMode(o);
			}
		}

		private void UpdateAlphaThreshold(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					// The threshold pushed to each material lies in the range 0 to 1 when it was
					// set through the property.
					material.AlphaThreshold = this.alphaThreshold_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateAlphaThreshold(o);
			}
		}

		private void UpdateAlphaToCoverage(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					// Only the material flag is set here; whether it takes effect alongside the
					// blend mode is decided by the material.
					material.AlphaToCoverage = this.alphaToCoverage_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateAlphaToCoverage(o);
			}
		}

		private void UpdateDoubleSided(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					// Each material's double-sided flag is replaced by the stored value.
					material.DoubleSided = this.doubleSided_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateDoubleSided(o);
			}
		}


		private void UpdateShader(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					// The stored path becomes a Shader through Shader's explicit conversion from
					// string, applied once per material.
					material.Shader = (Shader)this.shaderPath_;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject o in ((Aggregate)obj).Objects) this.UpdateShader(o);
			}
		}

		/// <summary>
		/// Sets or clears one flag bit and leaves the others alone. For example, if flags_ holds
		/// WeldVertices and OptimizeTriangles, SetFlag(WeldVertices, false) ANDs with the
		/// complement and leaves only OptimizeTriangles set.
		/// </summary>
		private void SetFlag(ImportFlags flag, bool value)
		{
			if (value) this.flags_ |= flag;
			else this.flags_ &= ~flag;
		}
	}
}
