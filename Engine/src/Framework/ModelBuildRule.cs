using System;
using System.Collections.Generic;
using System.ComponentModel;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Math;
using Engine.Generics;
using Engine.FileSystem;

namespace Engine.Framework
{
    /// <summary>
    /// Build rule for 3D models loaded through the content pipeline.
    /// </summary>
	public class ModelBuildRule : AssetBuildRule
    {
        /// <summary>
        /// Initializes a new build rule from the values stored for the specified path.
        /// </summary>
        /// <param name="path">Path of the asset.</param>
        /// <param name="directory">Metadata collection holding the stored values.</param>
        public ModelBuildRule(string path, FileMetadataCollection directory)
            : base(path, directory)
        {
            objectType_ = GetValueOrDefault("ObjectType", objectType_);
            SetFlag(ImportFlags.OptimizeMesh, GetValueOrDefault("OptimizeMesh", GetFlag(ImportFlags.OptimizeMesh)));
            SetFlag(ImportFlags.RecalculateNormals, GetValueOrDefault("RecalculateNormals", GetFlag(ImportFlags.RecalculateNormals)));
            creaseAngle_ = GetValueOrDefault("CreaseAngle", creaseAngle_);
            SetFlag(ImportFlags.CalculateTangents, GetValueOrDefault("CalculateTangents", GetFlag(ImportFlags.CalculateTangents)));
            // Older configurations store binormals under the bitangent name
            SetFlag(ImportFlags.CalculateBinormals, GetValueOrDefault("CalculateBitangents", GetFlag(ImportFlags.CalculateBinormals)));
            // A stored "CalculateBinormals" value is read after the bitangent one, so when both
            // keys exist the binormal key wins.
            SetFlag(ImportFlags.CalculateBinormals, GetValueOrDefault("CalculateBinormals", GetFlag(ImportFlags.CalculateBinormals)));
            SetFlag(ImportFlags.AllowVertexMotion, GetValueOrDefault("AllowVertexMotion", GetFlag(ImportFlags.AllowVertexMotion)));
            animationPaths_ = GetValueOrDefault("AnimationPaths", animationPaths_);
            splitAnimations_ = GetValue<SplitAnimationCollection>("SplitAnimations");
            optimizeMotionPath_ = GetValueOrDefault("OptimizeMotionPath", optimizeMotionPath_);
            reduceKeyframes_ = GetValueOrDefault("ReduceKeyframes", reduceKeyframes_);
            emissiveColor_ = GetValueOrDefault("EmissiveColor", emissiveColor_);
            emissiveMapPath_ = GetValueOrDefault("EmissiveMapPath", emissiveMapPath_);
            ambientColor_ = GetValueOrDefault("AmbientColor", ambientColor_);
            diffuseColor_ = GetValueOrDefault("DiffuseColor", diffuseColor_);
            lockAmbientToDiffuse_ = GetValueOrDefault("LockAmbientToDiffuse", lockAmbientToDiffuse_);
            // Applied after both colors are read so that the lock wins over any stored ambient
            // color.
            if (lockAmbientToDiffuse_)
                ambientColor_ = diffuseColor_;
            colorMapPaths_ = GetValueOrDefault("ColorMapPaths", colorMapPaths_);
            specularColor_ = GetValueOrDefault("SpecularColor", specularColor_);
            shininess_ = GetValueOrDefault("Shininess", shininess_);
            specularMapPath_ = GetValueOrDefault("SpecularMapPath", specularMapPath_);
            reflectivity_ = GetValueOrDefault("Reflectivity", reflectivity_);
            reflectionMapPath_ = GetValueOrDefault("ReflectionMapPath", reflectionMapPath_);
            refractiveIndex_ = GetValueOrDefault("RefractiveIndex", refractiveIndex_);
            fresnelPower_ = GetValueOrDefault("FresnelPower", fresnelPower_);
            normalMapPath_ = GetValueOrDefault("NormalMapPath", normalMapPath_);
            vertexColor_ = GetValueOrDefault("VertexColor", vertexColor_);
            opacity_ = GetValueOrDefault("Opacity", opacity_);
            blendMode_ = GetValueOrDefault("BlendMode", blendMode_);
            alphaThreshold_ = GetValueOrDefault("AlphaThreshold", alphaThreshold_);
            alphaToCoverage_ = GetValueOrDefault("AlphaToCoverage", alphaToCoverage_);
            doubleSided_ = GetValueOrDefault("DoubleSided", doubleSided_);
            shaderPath_ = GetValueOrDefault("ShaderPath", shaderPath_);
            shaderTechniqueName_ = GetValueOrDefault("ShaderTechniqueName", shaderTechniqueName_);
            // Track changes of the loaded split animations
            if (splitAnimations_ != null)
            {
                splitAnimations_.CollectionChanged += HandleSplitAnimationCollectionChanged;
                foreach (SplitAnimation anim in splitAnimations_)
                    anim.PropertyChanged += HandleSplitAnimationPropertyChanged;
            }
        }

        /// <summary>
        /// Indicates the type of object to build from a model.
        /// </summary>
        ImportedObjectType objectType_ = ImportedObjectType.Auto;
        /// <summary>
        /// Gets or sets the type of object to load from the model.
        /// </summary>
        [Category("Basic")]
        public ImportedObjectType ObjectType
        {
            get { return objectType_; }
            set
            {
                objectType_ = value;
                SetValue("ObjectType", value);
            }
        }
        /// <summary>
        /// Determines whether to write the ObjectType property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeObjectType()
        {
            return Contains("ObjectType");
        }

        /// <summary>
        /// Contains the import flags.
        /// </summary>
        ImportFlags flags_ = ImportFlags.Default;
        /// <summary>
        /// Gets or sets whether to optimize the mesh when loading the model.
        /// </summary>
        [Category("Mesh")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool OptimizeMesh
        {
            get { return GetFlag(ImportFlags.OptimizeMesh); }
            set
            {
                SetFlag(ImportFlags.OptimizeMesh, value);
                SetValue("OptimizeMesh", value);
            }
        }
        /// <summary>
        /// Determines whether to write the OptimizeMesh property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeOptimizeMesh()
        {
            return Contains("OptimizeMesh");
        }

        /// <summary>
        /// Gets or sets whether to recalculate normals when loading the model.
        /// </summary>
        [Category("Mesh")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool RecalculateNormals
        {
            get { return GetFlag(ImportFlags.RecalculateNormals); }
            set
            {
                SetFlag(ImportFlags.RecalculateNormals, value);
                SetValue("RecalculateNormals", value);
            }
        }
        /// <summary>
        /// Determines whether to write the RecalculateNormals property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeRecalculateNormals()
        {
            return Contains("RecalculateNormals");
        }

        /// <summary>
        /// Normal calculation crease angle used when loading the model.
        /// </summary>
        float creaseAngle_ = 1.56259322f;
        /// <summary>
        /// Gets or sets the crease angle used when calculating normals.
        /// </summary>
        [Category("Mesh")]
        [TypeConverter(typeof(DegreeConverter))]
        [StraightAngle]
        [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public float CreaseAngle
        {
            get { return creaseAngle_; }
            set
            {
                // The crease angle is clamped to the range 0 to pi radians; the value shown in the
                // property grid is converted to degrees.
                creaseAngle_ = Functions.Clamp(value, 0.0f, (float)System.Math.PI);
                SetValue("CreaseAngle", creaseAngle_);
            }
        }
        /// <summary>
        /// Determines whether to write the CreaseAngle property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeCreaseAngle()
        {
            return Contains("CreaseAngle");
        }

        /// <summary>
        /// Gets or sets whether to calculate tangents when loading the model.
        /// </summary>
        [Category("Mesh")]
        [RefreshProperties(RefreshProperties.All)]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool CalculateTangents
        {
            get { return GetFlag(ImportFlags.CalculateTangents); }
            set
            {
                SetFlag(ImportFlags.CalculateTangents, value);
                SetValue("CalculateTangents", value);
            }
        }
        /// <summary>
        /// Determines whether to write the CalculateTangents property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeCalculateTangents()
        {
            return Contains("CalculateTangents");
        }

        /// <summary>
        /// Gets or sets whether to calculate binormals when loading the model.
        /// </summary>
        [Category("Mesh")]
        [RefreshProperties(RefreshProperties.All)]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool CalculateBinormals
        {
            get { return GetFlag(ImportFlags.CalculateBinormals); }
            set
            {
                SetFlag(ImportFlags.CalculateBinormals, value);
                SetValue("CalculateBinormals", value);
                // Setting the value removes the older bitangent key so that only one name stays
                // stored.
                Remove("CalculateBitangents");
            }
        }
        /// <summary>
        /// Determines whether to write the CalculateBinormals property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeCalculateBinormals()
        {
            // A value stored only under the older bitangent name still counts as set.
            return Contains("CalculateBinormals") || Contains("CalculateBitangents");
        }

        /// <summary>
        /// Gets or sets whether to allow per-vertex motion.
        /// </summary>
        [Category("Mesh")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool AllowVertexMotion
		{
            get { return GetFlag(ImportFlags.AllowVertexMotion); }
            set
			{
                SetFlag(ImportFlags.AllowVertexMotion, value);
                SetValue("AllowVertexMotion", value);
			}
		}
        /// <summary>
        /// Determines whether to write the AllowVertexMotion property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeAllowVertexMotion()
        {
            return Contains("AllowVertexMotion");
        }

        /// <summary>
        /// Contains import animation paths.
        /// </summary>
        string[] animationPaths_;
        /// <summary>
        /// Gets or sets the paths of animations to import and apply to the model.
        /// </summary>
        [Category("Animation")]
        [DisplayName("ImportAnimationsFrom")]
        [TypeConverter(typeof(StringCollectionConverter))]
        [ScenePath]
        [Editor("Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public string[] AnimationPaths
        {
            get { return animationPaths_; }
            set
            {
                animationPaths_ = value;
                // Null removes the key instead of storing null, so Apply then leaves the model's
                // own value alone.
                if (value != null)
                    SetValue("AnimationPaths", value);
                else
                    Remove("AnimationPaths");
            }
        }
        /// <summary>
        /// Determines whether to write the AnimationPaths property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeAnimationPaths()
        {
            return Contains("AnimationPaths");
        }

        /// <summary>
        /// Class representing a collection of split animation definitions.
        /// </summary>
        [Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [TypeConverter(typeof(ExpandableListConverter))]
        public sealed class SplitAnimationCollection : OrderedCollection<SplitAnimation> { }
        /// <summary>
        /// Contains the definitions of animations to split out.
        /// </summary>
        SplitAnimationCollection splitAnimations_;
        /// <summary>
        /// Gets the split animations of the model.
        /// </summary>
        [Category("Animation")]
        public SplitAnimationCollection SplitAnimations
        {
            get
            {
                // The collection is created on first read, and its change handler is attached
                // right away so that added items get stored.
                if (splitAnimations_ == null)
                {
                    splitAnimations_ = new SplitAnimationCollection();
                    splitAnimations_.CollectionChanged += HandleSplitAnimationCollectionChanged;
                }
                return splitAnimations_;
            }
        }

        /// <summary>
        /// Contains the optimize motion path flag.
        /// </summary>
        bool optimizeMotionPath_ = true;
        /// <summary>
        /// Gets or sets whether to optimize motion paths so that they are not baked on any frame
        /// rate, but instead use linear interpolation for linear motions and constant interpolation for
        /// visibility paths.
        /// </summary>
        [Category("Animation")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool OptimizeMotionPath
        {
            get { return optimizeMotionPath_; }
            set
            {
                optimizeMotionPath_ = value;
                SetValue("OptimizeMotionPath", value);
            }
        }
        /// <summary>
        /// Determines whether to write the OptimizeMotionPath property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeOptimizeMotionPath()
        {
            return Contains("OptimizeMotionPath");
        }

        /// <summary>
        /// Contains the keyframe reduction flag.
        /// </summary>
        bool reduceKeyframes_;
        /// <summary>
        /// Gets or sets whether to reduce keyframes in motion paths that end up being equal during
        /// interpolation.
        /// </summary>
        [Category("Animation")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool ReduceKeyframes
        {
            get { return reduceKeyframes_; }
            set
            {
                reduceKeyframes_ = value;
                SetValue("ReduceKeyframes", value);
            }
        }
        /// <summary>
        /// Determines whether to write the ReduceKeyframes property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeReduceKeyframes()
		{
            return Contains("ReduceKeyframes");
		}

        /// <summary>
        /// Contains the material's emissive color.
        /// </summary>
        Color3 emissiveColor_;
        /// <summary>
        /// Gets or sets the material's emissive color.
        /// </summary>
        [Category("Material")]
        public Color3 EmissiveColor
        {
            get { return emissiveColor_; }
            set
            {
                emissiveColor_ = value;
                SetValue("EmissiveColor", value);
            }
        }
        /// <summary>
        /// Determines whether to write the EmissiveColor property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeEmissiveColor()
        {
            return Contains("EmissiveColor");
        }

        /// <summary>
        /// Contains the material's emissive map.
        /// </summary>
        string emissiveMapPath_;
        /// <summary>
        /// Gets or sets material's emissive map.
        /// </summary>
        [Category("Material")]
        [DisplayName("EmissiveMap")]
        [ImagePath]
        [Editor("Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public string EmissiveMapPath
        {
            get { return emissiveMapPath_; }
            set
            {
                emissiveMapPath_ = value;
                if (value != null)
                    SetValue("EmissiveMapPath", value);
                else
                    Remove("EmissiveMapPath");
            }
        }
        /// <summary>
        /// Determines whether to write the EmissiveMap property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeEmissiveMapPath()
        {
            return Contains("EmissiveMapPath");
        }

        /// <summary>
        /// Contains the material's ambient color.
        /// </summary>
        Color3 ambientColor_;
        /// <summary>
        /// Gets or sets the material's ambient color.
        /// </summary>
        [Category("Material")]
        [RefreshProperties(RefreshProperties.All)]
        public Color3 AmbientColor
        {
            get { return ambientColor_; }
            set
            {
                ambientColor_ = value;
                // While the lock is on, ambient and diffuse always change together, both in memory
                // and in storage.
                if (lockAmbientToDiffuse_)
                    diffuseColor_ = value;
                SetValue("AmbientColor", value);
                if (lockAmbientToDiffuse_)
                    SetValue("DiffuseColor", value);
            }
        }
        /// <summary>
        /// Determines whether to write the AmbientColor property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeAmbientColor()
        {
            return Contains("AmbientColor");
        }

        /// <summary>
        /// Contains the material's diffuse color.
        /// </summary>
        Color3 diffuseColor_;
        /// <summary>
        /// Gets or sets the material's diffuse color.
        /// </summary>
        [Category("Material")]
        [RefreshProperties(RefreshProperties.All)]
        public Color3 DiffuseColor
        {
            get { return diffuseColor_; }
            set
            {
                diffuseColor_ = value;
                if (lockAmbientToDiffuse_)
                    ambientColor_ = value;
                SetValue("DiffuseColor", value);
                if (lockAmbientToDiffuse_)
                    SetValue("AmbientColor", value);
            }
        }
        /// <summary>
        /// Determines whether to write the DiffuseColor property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeDiffuseColor()
        {
            return Contains("DiffuseColor");
        }

        /// <summary>
        /// Contains the material's lock ambient to diffuse flag.
        /// </summary>
        bool lockAmbientToDiffuse_ = true;
        /// <summary>
        /// Gets or sets whether the material's ambient color should be locked to diffuse.
        /// </summary>
        [Category("Material")]
        [RefreshProperties(RefreshProperties.All)]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool LockAmbientToDiffuse
        {
            get { return lockAmbientToDiffuse_; }
            set
            {
                lockAmbientToDiffuse_ = value;
                if (lockAmbientToDiffuse_)
                    ambientColor_ = diffuseColor_;
                SetValue("LockAmbientToDiffuse", value);
                // The ambient color is stored only when a diffuse color has been stored, so
                // locking alone does not add an ambient override.
                if (lockAmbientToDiffuse_ && Contains("DiffuseColor"))
                    SetValue("AmbientColor", diffuseColor_);
            }
        }
        /// <summary>
        /// Determines whether to write the LockAmbientToDiffuse property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeLockAmbientToDiffuse()
        {
            return Contains("LockAmbientToDiffuse");
        }

        /// <summary>
        /// Contains the material's color map paths.
        /// </summary>
        string[] colorMapPaths_;
        /// <summary>
        /// Gets or sets the material's color maps.
        /// </summary>
        [Category("Material")]
        [DisplayName("ColorMaps")]
        [TypeConverter(typeof(StringCollectionConverter))]
        [ImagePath]
        [Editor("Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public string[] ColorMapPaths
        {
            get { return colorMapPaths_; }
            set
            {
                colorMapPaths_ = value;
                if (value != null)
                    SetValue("ColorMapPaths", value);
                else
                    Remove("ColorMapPaths");
            }
        }
        /// <summary>
        /// Determines whether to write the ColorMaps property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeColorMapPaths()
        {
            return Contains("ColorMapPaths");
        }

        /// <summary>
        /// Contains the material's specular color.
        /// </summary>
        Color3 specularColor_;
        /// <summary>
        /// Gets or sets the material's specular color.
        /// </summary>
        [Category("Material")]
        public Color3 SpecularColor
        {
            get { return specularColor_; }
            set
            {
                specularColor_ = value;
                SetValue("SpecularColor", value);
            }
        }
        /// <summary>
        /// Determines whether to write the SpecularColor property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeSpecularColor()
        {
            return Contains("SpecularColor");
        }

        /// <summary>
        /// Contains the material's shininess value.
        /// </summary>
        float shininess_;
        /// <summary>
        /// Gets or sets the material's shininess.
        /// </summary>
        [Category("Material")]
        [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [ValueRange(1.0f, 128.0f)]
        public float Shininess
        {
            get { return shininess_; }
            set
            {
                // Only negative values are rejected; the upper bound is a hint to the editor and
                // is not enforced here.
                shininess_ = System.Math.Max(value, 0.0f);
                SetValue("Shininess", shininess_);
            }
        }
        /// <summary>
        /// Determines whether to write the Shininess property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeShininess()
        {
            return Contains("Shininess");
        }

        /// <summary>
        /// Contains the material's specular map.
        /// </summary>
        string specularMapPath_;
        /// <summary>
        /// Gets or sets the specular map for the material.
        /// </summary>
        [Category("Material")]
        [DisplayName("SpecularMap")]
        [ImagePath]
        [Editor("Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public string SpecularMapPath
        {
            get { return specularMapPath_; }
            set
            {
                specularMapPath_ = value;
                if (value != null)
                    SetValue("SpecularMapPath", value);
                else
                    Remove("SpecularMapPath");
            }
        }
        /// <summary>
        /// Determines whether to write the SpecularMap property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeSpecularMap()
        {
            return Contains("SpecularMapPath");
        }

        /// <summary>
        /// Contains the material's reflectivity.
        /// </summary>
        float reflectivity_;
        /// <summary>
        /// Gets or sets the material's reflectivity.
        /// </summary>
        [Category("Material")]
        [TypeConverter(typeof(PercentageConverter))]
	    [Percentage]
        [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public float Reflectivity
        {
            get { return reflectivity_; }
            set
            {
                reflectivity_ = System.Math.Max(value, 0.0f);
                SetValue("Reflectivity", reflectivity_);
            }
        }
        /// <summary>
        /// Determines whether to write the Reflectivity property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeReflectivity()
        {
            return Contains("Reflectivity");
        }

        /// <summary>
        /// Contains the material's reflection map.
        /// </summary>
        string reflectionMapPath_;
        /// <summary>
        /// Gets or sets the reflection map for the material.
        /// </summary>
        [Category("Material")]
        [DisplayName("ReflectionMap")]
        [ImagePath]
        [Editor("Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public string ReflectionMapPath
        {
            get { return reflectionMapPath_; }
            set
            {
                reflectionMapPath_ = value;
                if (value != null)
                    SetValue("ReflectionMapPath", value);
                else
                    Remove("ReflectionMapPath");
            }
        }
        /// <summary>
        /// Determines whether to write the ReflectionMap property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeReflectionMapPath()
        {
            return Contains("ReflectionMapPath");
        }

        /// <summary>
        /// Contains the material's refractive index.
        /// </summary>
        float refractiveIndex_ = 1.0f;
        /// <summary>
        /// Gets or sets the material's refractive index.
        /// </summary>
        [Category("Material")]
        [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [ValueRange(1.0f, 4.0f)]
        public float RefractiveIndex
        {
            get { return refractiveIndex_; }
            set
            {
                // float.Epsilon keeps the refractive index strictly positive.
                refractiveIndex_ = System.Math.Max(value, float.Epsilon);
                SetValue("RefractiveIndex", refractiveIndex_);
            }
        }
        /// <summary>
        /// Determines whether to write the refractive index to its configuration element.
        /// </summary>
        protected bool ShouldSerializeRefractiveIndex()
        {
            return Contains("RefractiveIndex");
        }

        /// <summary>
        /// Contains the material's fresnel power.
        /// </summary>
        float fresnelPower_;
        /// <summary>
        /// Gets or sets the material's fresnel power.
        /// </summary>
        [Category("Material")]
        public float FresnelPower
        {
            get { return fresnelPower_; }
            set
            {
                fresnelPower_ = System.Math.Max(value, 0.0f);
                SetValue("FresnelPower", fresnelPower_);
            }
        }
        /// <summary>
        /// Determines whether to write the FresnelPower property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeFresnelPower()
        {
            return Contains("FresnelPower");
        }

        /// <summary>
        /// Contains the material's normal map.
        /// </summary>
        string normalMapPath_;
        /// <summary>
        /// Gets or sets the normal map for the material.
        /// </summary>
        [Category("Material")]
        [DisplayName("NormalMap")]
        [RefreshProperties(RefreshProperties.All)]
        [ImagePath]
        [Editor("Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public string NormalMapPath
        {
            get { return normalMapPath_; }
            set
            {
                normalMapPath_ = value;
                if (value != null)
                    SetValue("NormalMapPath", value);
                else
                    Remove("NormalMapPath");
            }
        }
        /// <summary>
        /// Determines whether to write the NormalMap property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeNormalMapPath()
        {
            return Contains("NormalMapPath");
        }

        /// <summary>
        /// Contains the material's vertex color.
        /// </summary>
        VertexColor vertexColor_;
        /// <summary>
        /// Gets or sets the material's vertex color.
        /// </summary>
        [Category("Material")]
        public VertexColor VertexColor
        {
            get { return vertexColor_; }
            set
            {
                vertexColor_ = value;
                SetValue("VertexColor", value);
            }
        }
        /// <summary>
        /// Determines whether to write the vertex color to its configuration element.
        /// </summary>
        protected bool ShouldSerializeVertexColor()
        {
            return Contains("VertexColor");
        }

        /// <summary>
        /// Contains the material's opacity level.
        /// </summary>
        float opacity_ = 1.0f;
        /// <summary>
        /// Gets or sets the material's opacity level.
        /// </summary>
        [Category("Material")]
        [TypeConverter(typeof(PercentageConverter))]
        [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	    [Percentage]
        public float Opacity
        {
            get { return opacity_; }
            set
            {
                opacity_ = Functions.Clamp(value, 0.0f, 1.0f);
                SetValue("Opacity", opacity_);
            }
        }
        /// <summary>
        /// Determines whether to write the Opacity property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeOpacity()
        {
            return Contains("Opacity");
        }

        /// <summary>
        /// Contains the material's blending mode.
        /// </summary>
        BlendMode blendMode_ = BlendMode.Auto;
        /// <summary>
        /// Gets or sets the material's blending mode.
        /// </summary>
        [Category("Material")]
        public BlendMode BlendMode
        {
            get { return blendMode_; }
            set
            {
                blendMode_ = value;
                SetValue("BlendMode", value);
            }
        }
        /// <summary>
        /// Determines whether to write the BlendMode property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeBlendMode()
		{
            return Contains("BlendMode");
		}

        /// <summary>
        /// Contains the material's alpha test threshold.
        /// </summary>
        float alphaThreshold_;
        /// <summary>
        /// Gets or sets the material's alpha test threshold.
        /// </summary>
        [Category("Material")]
	    [Percentage]
        [TypeConverter(typeof(PercentageConverter))]
        [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public float AlphaThreshold
        {
            get { return alphaThreshold_; }
            set
            {
                alphaThreshold_ = Functions.Clamp(value, 0.0f, 1.0f);
                SetValue("AlphaThreshold", alphaThreshold_);
            }
        }
        /// <summary>
        /// Determines whether to write the alpha threshold to its configuration element.
        /// </summary>
        protected bool ShouldSerializeAlphaThreshold()
        {
            return Contains("AlphaThreshold");
        }

        /// <summary>
        /// Contains the alpha-to-coverage flag.
        /// </summary>
        bool alphaToCoverage_;
        /// <summary>
        /// Gets or sets wheter the material should use alpha-to-coverage for antialiasing.
        /// </summary>
        [Category("Material")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool AlphaToCoverage
        {
            get { return alphaToCoverage_; }
            set
            {
                alphaToCoverage_ = value;
                SetValue("AlphaToCoverage", value);
            }
        }
        /// <summary>
        /// Determines whether to write the alpha-to-coverage to its configuration element.
        /// </summary>
        protected bool ShouldSerializeAlphaToCoverage()
        {
            return Contains("AlphaToCoverage");
        }

        /// <summary>
        /// Contains the double sided flag.
        /// </summary>
        bool doubleSided_;
        /// <summary>
        /// Gets or sets whether the material is double sided.
        /// </summary>
        [Category("Material")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool DoubleSided
        {
            get { return doubleSided_; }
            set
            {
                doubleSided_ = value;
                SetValue("DoubleSided", value);
            }
        }
        /// <summary>
        /// Determines whether to write the DoubleSided property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeDoubleSided()
        {
            return Contains("DoubleSided");
        }

        /// <summary>
        /// Contains the shader path.
        /// </summary>
        string shaderPath_;
        /// <summary>
        /// Contains the shader technique name.
        /// </summary>
        string shaderTechniqueName_;
        /// <summary>
        /// Gets or sets a path to a shader to apply on the model materials.
        /// </summary>
        [Category("Material")]
        [DisplayName("Shader")]
        [ShaderPath]
        [Editor("Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public string ShaderPath
        {
            get { return shaderPath_; }
            set
            {
                shaderPath_ = value;
                if (value != null)
                    SetValue("ShaderPath", value);
                else
                    Remove("ShaderPath");
            }
        }
        /// <summary>
        /// Gets or sets the name of the shader technique to apply on the model materials.
        /// </summary>
        [Category("Material")]
        [DisplayName("ShaderTechnique")]
        public string ShaderTechniqueName
        {
            get { return shaderTechniqueName_; }
            set
            {
                shaderTechniqueName_ = value;
                if (value != null)
                    SetValue("ShaderTechniqueName", value);
                else
                    Remove("ShaderTechniqueName");
            }
        }
        /// <summary>
        /// Determines whether to write the Shader property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeShaderPath()
        {
            return Contains("ShaderPath");
        }
        /// <summary>
        /// Determines whether to write the ShaderTechniqueName property to its configuration element.
        /// </summary>
        /// <returns>True if the property has been set; otherwise, false.</returns>
        protected bool ShouldSerializeShaderTechniqueName()
        {
            return Contains("ShaderTechniqueName");
        }

        [Browsable(false)]
        public ImportFlags ImportFlags
        {
            get { return flags_; }
        }
        /// <summary>
        /// Gets the Additional parameters for importing a model.
        /// </summary>
        [Browsable(false)]
        public ImportOptions ImportOptions
        {
            get
            {
                // Only the crease angle and flags come from this rule; all other options keep
                // their defaults.
                ImportOptions options = ImportOptions.Default;
                options.CreaseAngle = creaseAngle_;
                options.ImportFlags = flags_;
                return options;
            }
        }

        /// <summary>
        /// Applies parameters defined in the build rule on the specified object.
        /// </summary>
        /// <param name="nullObj">NullObject to apply properties on.</param>
        /// <returns>The specified object.</returns>
        public NullObject Apply(NullObject nullObj)
        {
            return Apply(nullObj, true, true, true);
        }
        /// <summary>
        /// Applies parameters defined in the build rule on the specified object.
        /// </summary>
        /// <param name="nullObj">NullObject to apply properties on.</param>
        /// <returns>The specified object.</returns>
        public NullObject Apply(NullObject nullObj, bool objectTypeParams, bool animationParams, bool materialParams)
        {
            if (nullObj != null)
            {
                if (objectTypeParams)
                {
                    // Extract may dispose the input object and return null, so the original
                    // reference must not be used after this call.
                    nullObj = Extract(nullObj);
                    if (nullObj == null)
                        throw new ApplicationException(string.Format(
                            "Could not convert \"{0}\" to {1}", Path, ObjectType));
                }
            }
            if (nullObj != null)
            {
                if (animationParams)
                {
                    // When animations are imported from other files, split animations, motion path
                    // optimization and keyframe reduction are not run.
                    if (animationPaths_ != null && animationPaths_.Length > 0)
                        ImportAnimations(nullObj);
                    else
                    {
                        if (splitAnimations_ != null && splitAnimations_.Count > 0)
                            MakeSplitAnimations(nullObj);
                        if (optimizeMotionPath_)
                            ApplyMotionPathOptimization(nullObj);
                        if (reduceKeyframes_)
                            ApplyKeyframeReduction(nullObj);
                    }
                }
            }
            if (nullObj != null)
            {
                if (materialParams)
                {
                    // Each material property is applied only if its key is stored in the metadata,
                    // so properties the user never set keep the values from the imported model.
                    if (Contains("EmissiveColor"))
                        UpdateEmissiveColor(nullObj);
                    if (Contains("EmissiveMapPath"))
                        UpdateEmissiveMap(nullObj);
                    // The lock flag is applied before the ambient and diffuse colors are set.
                    if (Contains("LockAmbientToDiffuse"))
                        UpdateLockAmbientToDiffuse(nullObj);
                    if (Contains("AmbientColor"))
                        UpdateAmbientColor(nullObj);
                    if (Contains("DiffuseColor"))
                        UpdateDiffuseColor(nullObj);
                    if (Contains("ColorMapPaths"))
                        UpdateColorMaps(nullObj);
                    if (Contains("SpecularColor"))
                        UpdateSpecularColor(nullObj);
                    if (Contains("Shininess"))
                        UpdateShininess(nullObj);
                    if (Contains("SpecularMapPath"))
                        UpdateSpecularMap(nullObj);
                    if (Contains("Reflectivity"))
                        UpdateReflectivity(nullObj);
                    if (Contains("ReflectionMapPath"))
                        UpdateReflectionMap(nullObj);
                    if (Contains("RefractiveIndex"))
                        UpdateRefractiveIndex(nullObj);
                    if (Contains("FresnelPower"))
                        UpdateFresnelPower(nullObj);
                    if (Contains("NormalMapPath"))
			            UpdateNormalMap(nullObj);
                    if (Contains("VertexColor"))
                        UpdateVertexColor(nullObj);
                    if (Contains("Opacity"))
                        UpdateOpacity(nullObj);
                    if (Contains("BlendMode"))
                        UpdateBlendMode(nullObj);
                    if (Contains("AlphaThreshold"))
                        UpdateAlphaThreshold(nullObj);
                    if (Contains("AlphaToCoverage"))
                        UpdateAlphaToCoverage(nullObj);
                    if (Contains("DoubleSided"))
                        UpdateDoubleSided(nullObj);
                    if (Contains("ShaderPath"))
                        UpdateShader(nullObj);
                }
            }
            // This check also runs when nullObj is null and then reports no problem, because
            // CheckVertexAttributesForNormalMap returns true for anything that is neither geometry
            // nor aggregate.
            if (objectTypeParams && !CheckVertexAttributesForNormalMap(nullObj,
				VertexAttributes.Tangent | VertexAttributes.Binormal))
                System.Console.Error.WriteLine("[Warning] \"{0}\" has no tangents/binormals",
                    Path);
            return nullObj;
        }

        /// <summary>
        /// The optimal frame rate threshold.
        /// </summary>
        const float bakedFrameRateThreshold_ = 11.9999f;
        /// <summary>
        /// Extracts the imported object.
        /// </summary>
        /// <param name="nullObj">Null object to extract, may be changed or disposed.</param>
        /// <returns>The extracted null object, disposed if not extracted; or the input object.</returns>
        /// <remarks>
        /// If <see cref="ObjectType"/> is set to Aggregate or Scene the value 
        /// of 'nullObj' is returned unchanged. Otherwise, if 'nullObj' cannot be converted 
        /// to the explicit object type, it will be disposed and null will be returned. Otherwise, 
        /// if extracted, the controllers of the host will be transferred to the extracted object 
        /// and the interim container will be disposed; where the reference to the extracted 
        /// object is returned.
        /// </remarks>
        NullObject Extract(NullObject nullObj)
        {
            // Check if there's an extraction
            if (ObjectType == ImportedObjectType.Scene || ObjectType == ImportedObjectType.Aggregate)
            {
                // Scene and Aggregate keep the whole imported hierarchy as it is.
                return nullObj;
            }
            else if (ObjectType == ImportedObjectType.RiggedObject)
            {
                // Check rigged object extraction possiblity
                if (nullObj is RiggedObject)
                    return nullObj;
                else if (nullObj is Aggregate)
                {
                    Aggregate agg = (Aggregate)nullObj;
                    NullObject rigged = null;
                    int count = 0;
                    foreach (NullObject child in agg.Objects)
                    {
                        if (child.Visible && child is RiggedObject)
                        {
                            if (rigged == null)
                            {
                                rigged = child;
                            }
                            count++;
                        }
                    }
                    // Single-source extraction
                    if (count == 1 && rigged != null)
                    {
                        // Change name for compatibility and transfer controllers
                        rigged.Name = agg.Name;
                        // The child is taken out of the aggregate before the aggregate is
                        // disposed, so disposing the aggregate does not also dispose the returned
                        // child.
                        agg.Objects.Remove(rigged);
                        TransferControllers(agg, rigged);
                        // Dispose and return extracted value
                        agg.Dispose();
                        return rigged;
                    }
                }
                // Cannot extract object
                if (nullObj != null)
                    nullObj.Dispose();
                return null;
            }
            else if (ObjectType == ImportedObjectType.GeometricObject)
            {
                // Check geometric object extraction possiblity
                if (nullObj is GeometricObject)
                    return nullObj;
                else if (nullObj is Aggregate)
                {
                    Aggregate agg = (Aggregate)nullObj;
                    NullObject geom = null;
                    int count = 0;
                    foreach (NullObject child in agg.Objects)
                    {
                        if (child.Visible && child is GeometricObject)
                        {
                            if (geom == null)
                            {
                                geom = child;
                            }
                            count++;
                        }
                    }
                    // Multi-source extraction
                    if (count > 1)
                    {
                        // Consolidate objects extracted
                        GeometricObject consolidated_obj = GeometricObject.CreateByConsolidation(
                            agg.Name, Path, AccessMode.StaticShared, agg);
                        // Transfer controllers and return extracted value
                        TransferControllers(agg, consolidated_obj);
                        agg.Dispose();
                        return consolidated_obj;
                    }
                    else if (count == 1 && geom != null)
                    {
                        // Change name for compatibility and transfer controllers
                        geom.Name = agg.Name;
                        agg.Objects.Remove(geom);
                        TransferControllers(agg, geom);
                        // Dispose and return extracted value
                        agg.Dispose();
                        return geom;
                    }
                }
                // Cannot extract object
                if (nullObj != null)
                    nullObj.Dispose();
                return null;
            }
            else if (ObjectType == ImportedObjectType.Auto)
            {
                // Perform automatic extraction
                if (nullObj is GeometricObject)
                    return nullObj;
                else if (nullObj is Aggregate)
                {
                    Aggregate agg = (Aggregate)nullObj;
                    NullObject geom = null;
                    int count = 0;
                    foreach (NullObject child in agg.Objects)
                    {
                        if (child.Visible && child is GeometricObject)
                        {
                            if (geom == null)
                            {
                                geom = child;
                            }
                            count++;
                        }
                    }
                    // Single-source extraction
                    if (count == 1 && geom != null)
                    {
                        foreach (Controller controller in geom.Controllers)
                        {
                            // A single geometric child is left inside its aggregate if it carries
                            // motion paths or a transform other than identity, since extracting it
                            // would lose that animation or placement.
                            if (controller is MotionPath)
                                // Cast to Animation or baked motion paths; do not extract object
                                return nullObj;
                        }
                        if (!geom.GetTransformation(ReferenceFrame.Owner).ApproxEquals(
                            AffineTransform.Identity))
                            // Non-identity transformation; do not extract object
                            return nullObj;
                        // Change name for compatibility and transfer controllers
                        geom.Name = agg.Name;
                        agg.Objects.Remove(geom);
                        TransferControllers(agg, geom);
                        // Dispose and return extracted value
                        agg.Dispose();
                        return geom;
                    }
                }
                // Cannot extract object
                return nullObj;
            }
            return nullObj;
        }
        /// <summary>
        /// Transfers controllers from the specified source object to the specified target object.
        /// </summary>
        /// <param name="source">Object to transfer controllers from.</param>
        /// <param name="target">Object to transfer controllers to.</param>
        static void TransferControllers(SpatialObject source, SpatialObject target)
        {
            // Controllers are always taken from index 0, so the loop stays correct while the
            // source list shrinks.
            while (source.Controllers.Count > 0)
            {
                Controller ctrl = source.Controllers[0];
                source.Controllers.Remove(ctrl);
                target.Controllers.Add(ctrl);
            }
        }

        /// <summary>
        /// Checks whether the vertex attributes exist for any usage of normal mapping.
        /// </summary>
        /// <param name="obj">Any null object to check.</param>
        /// <param name="mask">Combination of attributes to check for, masked with bitwise OR.</param>
        /// <returns>True if the vertices have all vertex attributes for the specified combination
        /// where normal mapping is used; otherwise, false.</returns>
        static bool CheckVertexAttributesForNormalMap(NullObject obj, VertexAttributes mask)
        {
            // Only geometry whose materials use a normal map is tested; an object with no
            // normal-mapped materials passes.
            if (obj is GeometricObject)
            {
                // Loop over materials and geometries
                foreach (Material m in ((GeometricObject)obj).Materials)
                    if (m.NormalMap != null)
                        foreach (Geometry g in ((GeometricObject)obj).Geometries)
                            // Test for missing attributes
                            if ((g.VertexAttributes & mask) != mask)
                                return false;
            }
            else if (obj is Aggregate)
                // Recurse aggregate
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    if (!CheckVertexAttributesForNormalMap(child, mask))
                        return false;
            return true;
        }

        /// <summary>
        /// Imports animations from <see cref="AnimationPaths"/>into the specified object.
        /// </summary>
        /// <param name="obj">Object to import animations to.</param>
        void ImportAnimations(NullObject obj)
        {
            if (animationPaths_ != null && animationPaths_.Length > 0)
            {
                // Check animatable object
                if (obj is RiggedObject || obj is Aggregate)
                {
                    // Count joints for hierarchy names comparison
                    int jointCount = obj is RiggedObject ?
                        ((RiggedObject)obj).Joints.Count :
                        ((Aggregate)obj).Objects.Count;
                    // Release mixer and animations if object is animated
                    MotionMixer mixer = null;
                    // Existing Animation and MotionPath controllers are removed and disposed so
                    // that only the imported animations remain; the index steps back after each
                    // RemoveAt so no controller is skipped.
                    for (int i = 0; i < obj.Controllers.Count; i++)
                    {
                        Controller ctrl = obj.Controllers[i];
                        if (ctrl is MotionMixer)
                        {
                            mixer = (MotionMixer)ctrl;
                        }
                        else if (ctrl is Animation || ctrl is MotionPath)
                        {
                            // Release curves
                            obj.Controllers.RemoveAt(i--);
                            ctrl.Dispose();
                        }
                    }
                    if (mixer != null)
                    {
                        // Release animations
                        mixer.Animations.Clear();
                    }
                    else
                    {
                        // Add new mixer to object
                        mixer = new MotionMixer(obj.Name);
                        obj.Controllers.Add(mixer);
                    }
                    // Import all animation paths into mixer
                    foreach (string path in animationPaths_)
                    {
                        NullObject animObj = AssetLoader.LoadModel(path);
                        // A path that fails to load is skipped without a warning.
                        if (animObj != null)
                        {
                            // Read joint names for animation object
                            string[] names = null;
                            if (animObj is RiggedObject)
                            {
                                RiggedObject riggedAnimObj = (RiggedObject)animObj;
                                names = new string[riggedAnimObj.Joints.Count];
                                for (int i = 0; i < riggedAnimObj.Joints.Count; i++)
                                    names[i] = riggedAnimObj.Joints[i].Name;
                            }
                            else if (animObj is Aggregate)
                            {
                                Aggregate aggAnimObj = (Aggregate)animObj;
                                names = new string[aggAnimObj.Objects.Count];
                                for (int i = 0; i < aggAnimObj.Objects.Count; i++)
                                    names[i] = aggAnimObj.Objects[i].Name;
                            }
                            // Save position of animations in the mixer
                            int firstIndex = mixer.Animations.Count;
                            // Transfer animation and mixer controllers from source animation object
                            for (int i = 0; i < animObj.Controllers.Count; i++)
                            {
                                Controller ctrl = animObj.Controllers[i];
                                if (ctrl is MotionMixer)
                                {
                                    MotionMixer animMixer = (MotionMixer)ctrl;
                                    // Animations are moved one at a time from the source mixer, so
                                    // they leave the animation object before it is disposed.
                                    while (animMixer.Animations.Count > 0)
                                    {
                                        Animation anim = animMixer.Animations[0];
                                        animMixer.Animations.RemoveAt(0);
                                        mixer.Animations.Add(anim);
                                    }
                                }
                                else if (ctrl is Animation)
                                {
                                    Animation anim = (Animation)ctrl;
                                    animObj.Controllers.RemoveAt(i--);
                                    mixer.Animations.Add(anim);
                                }
                            }
                            bool hierarchiesMatch = true;
                            for (int i = firstIndex; i < mixer.Animations.Count; i++)
                            {
                                Animation anim = mixer.Animations[i];
                                foreach (MotionPath motionPath in anim.MotionPaths)
                                {
                                    int k = motionPath.SpatialObjectIndex;
                                    // A motion path whose index falls outside either hierarchy, or
                                    // whose joint name differs between the two, marks the
                                    // skeletons as not matching; this only produces a warning.
                                    if (names == null || k < 0 || k >= names.Length || k >= jointCount)
                                        hierarchiesMatch = false;
                                    else
                                    {
                                        SpatialObject joint = !(obj is RiggedObject) ?
                                            ((Aggregate)obj).Objects[k] :
                                            ((RiggedObject)obj).Joints[k];
                                        if (joint.Name != names[k])
                                            hierarchiesMatch = false;
                                    }
                                }
                            }
                            if (!hierarchiesMatch)
                                System.Console.Error.WriteLine(
                                    "[Warning] \"{0}\" and \"{1}\" skeleton hierarchy does not match",
                                    Path, path);
                            // The loaded animation object is disposed after its animations have
                            // been moved into the target mixer.
                            animObj.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes split animations.
        /// </summary>
        /// <param name="obj">Animatable object.</param>
        void MakeSplitAnimations(NullObject obj)
        {
            if (splitAnimations_ != null && splitAnimations_.Count > 0)
            {
                // Check animatable object
                if (obj is RiggedObject || obj is Aggregate)
                {
                    // Query object controllers
                    MotionMixer mixer = null;
                    Animation anim = null;
                    foreach (Controller ctrl in obj.Controllers)
                    {
                        if (ctrl is MotionMixer)
                            mixer = (MotionMixer)ctrl;
                        else if (ctrl is Animation)
                            anim = (Animation)ctrl;
                    }
                    // An animation that sits directly on the object is detached and emptied so it
                    // can be reused as the template that collects all migrated motion paths.
                    if (anim != null)
                    {
                        // Use existing empty animation
                        obj.Controllers.Remove(anim);
                        anim.MotionPaths.Clear();
                    }
                    else
                    {
                        // Make new animation
                        anim = new Animation(obj.Name);
                        // Use frame rate from first animation
                        if (mixer != null && mixer.Animations.Count > 0)
                            anim.FrameRate = mixer.Animations[0].FrameRate;
                    }
                    if (mixer != null)
                    {
                        // Use existing empty animation
                        mixer.Animations.Clear();
                    }
                    else
                    {
                        // Make new mixer
                        mixer = new MotionMixer(obj.Name);
                        obj.Controllers.Add(mixer);
                    }
                    // Consolidate underlying animation layers
                    // Query and migrate motion paths from spatial objects
                    if (obj is RiggedObject)
                    {
                        RiggedObject riggedObj = (RiggedObject)obj;
                        // Migrate motion paths
                        for (int i = 0; i < riggedObj.Joints.Count; i++)
                        {
                            SpatialObject joint = riggedObj.Joints[i];
                            for (int j = 0; j < joint.Controllers.Count; j++)
                            {
                                if (joint.Controllers[j] is MotionPath)
                                {
                                    MotionPath motionPath = (MotionPath)joint.Controllers[j];
                                    joint.Controllers.RemoveAt(j--);
                                    // SpatialObjectIndex records the joint or child position,
                                    // which the trimming step uses to look up the owner name.
                                    motionPath.SpatialObjectIndex = i;
                                    anim.MotionPaths.Add(motionPath);
                                }
                            }
                        }
                    }
                    else if (obj is Aggregate)
                    {
                        Aggregate aggObj = (Aggregate)obj;
                        // Migrate motion paths
                        for (int i = 0; i < aggObj.Objects.Count; i++)
                        {
                            SpatialObject child = aggObj.Objects[i];
                            for (int j = 0; j < child.Controllers.Count; j++)
                            {
                                if (child.Controllers[j] is MotionPath)
                                {
                                    MotionPath motionPath = (MotionPath)child.Controllers[j];
                                    child.Controllers.RemoveAt(j--);
                                    motionPath.SpatialObjectIndex = i;
                                    anim.MotionPaths.Add(motionPath);
                                }
                            }
                        }
                    }
                    // Duplicate animation for each split animation
                    mixer.Animations.Add(anim);
                    // Index 0 is the original animation and the rest are clones, giving one
                    // animation per split definition before each is trimmed.
                    for (int i = 1; i < splitAnimations_.Count; i++)
                        mixer.Animations.Add((Animation)anim.Clone());
                    // Configure mixer animations
                    for (int i = 0; i < splitAnimations_.Count; i++)
                    {
                        // The split animations are the last splitAnimations_.Count entries of the
                        // mixer, which holds exactly those after the clear above, so index i maps
                        // to split animation i.
                        Animation mixerAnim = mixer.Animations[mixer.Animations.Count - 
                            splitAnimations_.Count + i];
                        SplitAnimation splitAnim = splitAnimations_[i];
                        // Set animation properties
                        mixerAnim.Name = splitAnim.Name;
                        mixerAnim.Layer = splitAnim.Layer;
                        mixerAnim.FirstFrame = splitAnim.FirstFrame;
                        mixerAnim.LastFrame = splitAnim.LastFrame;
                        mixerAnim.PlayMode = splitAnim.PlayMode;
                        // Only the animation at index 0 of the mixer starts with full weight;
                        // every other split animation is added with weight 0.
                        mixerAnim.Weight = mixerAnim == mixer.Animations[0] ? 1.0f : 0.0f;
                        // Trim animations
                        for (int j = 0; j < mixerAnim.MotionPaths.Count; j++)
                        {
                            MotionPath motionPath = mixerAnim.MotionPaths[j];
                            bool keepMotionPath = true;
                            // With no primary joint names every motion path is kept; with some, a
                            // path is kept only if its object or one of its ancestors matches a
                            // name, and an empty name matches everything.
                            if (splitAnim.PrimaryJointNames != null &&
                                splitAnim.PrimaryJointNames.Length > 0)
                            {
                                SpatialObject joint = !(obj is RiggedObject) ?
                                    ((Aggregate)obj).Objects[motionPath.SpatialObjectIndex] :
                                    ((RiggedObject)obj).Joints[motionPath.SpatialObjectIndex];
                                keepMotionPath = false;
                                // Check if the current motion path references one of the "primary" 
                                // spatial objects specified in the split animation; i.e., check 
                                // if the motion path of the spatial object is included in the 
                                // split animation
                                foreach (string name in splitAnim.PrimaryJointNames)
                                {
                                    if (string.IsNullOrEmpty(name) || joint.Name == name ||
                                        HasAnyParentNamed(joint, name))
                                    {
                                        keepMotionPath = true;
                                        break;
                                    }
                                }
                            }
                            if (keepMotionPath)
                            {
                                // Split and trim animations
                                for (int k = 0; k < motionPath.Curves.Count; k++)
                                {
                                    FCurve curve = motionPath.Curves[k];
                                    // The trim range is widened by 1e-6 on both sides so that keys
                                    // lying exactly on the start or end time are not lost to float
                                    // rounding.
                                    curve.Trim(mixerAnim.StartTime - 1e-6f, mixerAnim.EndTime + 1e-6f);
                                    if (splitAnim.Interpolation != FCurveInterpolation.Default)
                                        curve.SetInterpolation(splitAnim.Interpolation);
                                    if (splitAnim.Extrapolation != FCurveExtrapolation.Default)
                                        curve.SetExtrapolation(splitAnim.Extrapolation);
                                    // Keys are scaled about the animation start time; LastFrame is
                                    // rescaled further down to match.
                                    if (splitAnim.KeyScaleFactor != 1.0f)
                                        curve.ScaleKeys(splitAnim.KeyScaleFactor, mixerAnim.StartTime, 1.0f, 0.0f);
                                    if (curve.Keys.Count == 0)
                                    {
                                        motionPath.Curves.RemoveAt(k--);
                                        curve.Dispose();
                                    }
                                }
                                // At least one curve must remain in the motion path
                                if (motionPath.Curves.Count == 0)
                                    keepMotionPath = false;
                            }
                            if (!keepMotionPath)
                            {
                                mixerAnim.MotionPaths.RemoveAt(j--);
                                motionPath.Dispose();
                            }
                        }
                        if (splitAnim.KeyScaleFactor != 1.0f)
                        {
                            // Example: frames 10 to 30 with a factor of 2 give a last frame of (30
                            // - 10) * 2 + 10 = 50.
                            mixerAnim.LastFrame = (splitAnim.LastFrame - splitAnim.FirstFrame) *
                                splitAnim.KeyScaleFactor + splitAnim.FirstFrame;
                        }
                        // Only a warning is written; the animation is still built on layer 0.
                        if (splitAnim.Layer == 0 && splitAnim.PrimaryJointNames != null &&
                            splitAnim.PrimaryJointNames.Length > 0)
                        {
                            // Warn about Layer 0 with primary joints defined
                            System.Console.Error.WriteLine(
                                "[Warning] \"{0}\": animation \"{1}\" on layer 0 has nonempty PrimaryJoint",
                                Path, splitAnim.Name);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Determines whether any parent of this spatial object or joint is named as specified.
        /// </summary>
        /// <param name="name">Name of the object to test.</param>
        /// <returns>True if any parent has the specified name; otherwise, false.</returns>
        static bool HasAnyParentNamed(SpatialObject obj, string name)
        {
            // Loop from child to parent until root is reached.
            for (; obj.Parent != null; obj = obj.Parent)
            {
                // Test name
                if (obj.Parent.Name == name)
                    return true;
            }
            // Parent not found
            return false;
        }

        /// <summary>
        /// Applies motion path optimizations on the specified object and its hierarchy.
        /// </summary>
        /// <param name="obj">Object to optimize motion paths on.</param>
        static void ApplyMotionPathOptimization(SpatialObject obj)
        {
            foreach (Controller ctrl in obj.Controllers)
            {
                if (ctrl is MotionPath)
                    Optimize((MotionPath)ctrl);
                else if (ctrl is Animation)
                {
                    foreach (MotionPath motionPath in ((Animation)ctrl).MotionPaths)
                        Optimize(motionPath);
                }
                else if (ctrl is MotionMixer)
                {
                    foreach (Animation anim in ((MotionMixer)ctrl).Animations)
                    {
                        foreach (MotionPath motionPath in anim.MotionPaths)
                            Optimize(motionPath);
                    }
                }
            }
            if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    ApplyMotionPathOptimization(child);
            }
            else if (obj is RiggedObject)
            {
                foreach (Joint joint in ((RiggedObject)obj).Joints)
                    ApplyMotionPathOptimization(joint);
            }
        }
        /// <summary>
        /// Optimizes the specified motion path.
        /// </summary>
        /// <param name="motionPath">Motion path to optimize.</param>
        static void Optimize(MotionPath motionPath)
        {
            motionPath.ReduceCurves();
            bool rotationConverted = false;
            foreach (FCurve curve in motionPath.Curves)
            {
                float maxInterval = 0.0f;
                for (int i = 1, n = curve.Keys.Count; i < n; i++)
                    maxInterval = System.Math.Max(maxInterval, curve.Keys[i].Time - curve.Keys[i - 1].Time);
                // Keys no further apart than 1/11.9999 s, about 0.0833 s, count as baked; a curve
                // sampled at 12 fps or faster qualifies, while a 10 fps curve with 0.1 s spacing
                // does not.
                if (maxInterval <= 1.0f / bakedFrameRateThreshold_)
                {
                    for (int i = 0, n = curve.Keys.Count; i < n; i++)
                    {
                        if (curve.Keys[i].Interpolation != FCurveInterpolation.Default &&
                            curve.Keys[i].Interpolation != FCurveInterpolation.Constant)
                        {
                            curve.Keys[i].Interpolation = FCurveInterpolation.Linear;
                        }
                    }
                    FCurveChannel channel = curve.Channel;
                    if (channel == FCurveChannel.RotationEuler || channel == FCurveChannel.RotationYawPitchRoll)
                    {

                        // Euler and yaw-pitch-roll rotation curves that look baked are rewritten
                        // as quaternion curves with linear interpolation; key times are copied out
                        // first because the keys are cleared before the channel changes.
                        EulerOrder order = motionPath.EulerOrder;
                        float[] keyTimes = new float[curve.Keys.Count];
                        Quaternion[] keyValues = new Quaternion[keyTimes.Length];
                        for (int i = 0; i < keyTimes.Length; i++)
                        {
                            keyTimes[i] = curve.Keys[i].Time;
                            keyValues[i] = channel == FCurveChannel.RotationEuler ?
                                Quaternion.FromEuler(curve.Keys[i].GetValueEuler(order)) :
                                Quaternion.FromYawPitchRoll(curve.Keys[i].ValueYawPitchRoll);
                        }
                        curve.Keys.Clear();
                        curve.Channel = FCurveChannel.RotationQuaternion;
                        for (int i = 0; i < keyTimes.Length; i++)
                            curve.Keys.Add(keyTimes[i], keyValues[i], FCurveInterpolation.Linear);
                        rotationConverted = true;
                    }
                }
            }
            // rotationConverted is set when any rotation curve was converted, so the base rotation
            // is then converted to a quaternion as well.
            if (rotationConverted)
            {
                motionPath.RotationQuaternion = motionPath.RotationType == RotationType.Euler ?
                    Quaternion.FromEuler(motionPath.RotationEuler) :
                    Quaternion.FromYawPitchRoll(motionPath.RotationYawPitchRoll);
            }
        }

        /// <summary>
        /// Applies keyframe reduction on the specified object and its hierarchy.
        /// </summary>
        /// <param name="obj">Object to optimize motion paths on.</param>
        static void ApplyKeyframeReduction(SpatialObject obj)
        {
            foreach (Controller ctrl in obj.Controllers)
            {
                if (ctrl is MotionPath)
                {
                    foreach (FCurve curve in ((MotionPath)ctrl).Curves)
                        curve.ReduceKeys();
                }
                else if (ctrl is Animation)
                {
                    foreach (MotionPath motionPath in ((Animation)ctrl).MotionPaths)
                    {
                        foreach (FCurve curve in motionPath.Curves)
                            curve.ReduceKeys();
                    }
                }
                else if (ctrl is MotionMixer)
                {
                    foreach (Animation anim in ((MotionMixer)ctrl).Animations)
                    {
                        foreach (MotionPath motionPath in anim.MotionPaths)
                        {
                            foreach (FCurve curve in motionPath.Curves)
                                curve.ReduceKeys();
                        }
                    }
                }
            }
            if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    ApplyKeyframeReduction(child);
            }
            else if (obj is RiggedObject)
            {
                foreach (Joint joint in ((RiggedObject)obj).Joints)
                    ApplyKeyframeReduction(joint);
            }
        }

        void UpdateEmissiveColor(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material m in ((GeometricObject)obj).Materials)
                    m.EmissiveColor = emissiveColor_;
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateEmissiveColor(child);
            }
        }
        void UpdateEmissiveMap(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material m in ((GeometricObject)obj).Materials)
                    m.EmissiveMap = emissiveMapPath_;
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateEmissiveMap(child);
            }
        }
        void UpdateAmbientColor(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material m in ((GeometricObject)obj).Materials)
                    m.AmbientColor = ambientColor_;
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateAmbientColor(child);
            }
        }
        void UpdateDiffuseColor(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material m in ((GeometricObject)obj).Materials)
                    m.DiffuseColor = diffuseColor_;
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateDiffuseColor(child);
            }
        }
        void UpdateLockAmbientToDiffuse(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material m in ((GeometricObject)obj).Materials)
                    m.LockAmbientToDiffuse = lockAmbientToDiffuse_;
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateLockAmbientToDiffuse(child);
            }
        }
        void UpdateColorMaps(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                // Update color maps
                foreach (Material m in ((GeometricObject)obj).Materials)
                {
                    m.ColorMaps.Clear();
                    if (colorMapPaths_ != null)
                    {
                        foreach (string path in colorMapPaths_)
                        {
                            if (path != null)
                                m.ColorMaps.Add(path);
                        }
                    }
                }
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateColorMaps(child);
            }
        }
        void UpdateSpecularColor(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material m in ((GeometricObject)obj).Materials)
                    m.SpecularColor = specularColor_;
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateSpecularColor(child);
            }
        }
        void UpdateShininess(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material m in ((GeometricObject)obj).Materials)
                    m.Shininess = shininess_;
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateShininess(child);
            }
        }
        void UpdateSpecularMap(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material m in ((GeometricObject)obj).Materials)
                    m.SpecularMap = specularMapPath_;
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateSpecularMap(child);
            }
        }
        void UpdateReflectivity(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material m in ((GeometricObject)obj).Materials)
                    m.Reflectivity = reflectivity_;
            }
            else if (obj is Aggregate)
            {
		foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateReflectivity(child);
            }
        }
        void UpdateReflectionMap(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material m in ((GeometricObject)obj).Materials)
                    m.ReflectionMap = reflectionMapPath_;
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateReflectionMap(child);
            }
        }
        void UpdateRefractiveIndex(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material m in ((GeometricObject)obj).Materials)
                    m.RefractiveIndex = refractiveIndex_;
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateRefractiveIndex(child);
            }
        }
        void UpdateFresnelPower(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material m in ((GeometricObject)obj).Materials)
                    m.FresnelPower = fresnelPower_;
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateFresnelPower(child);
            }
        }
        void UpdateNormalMap(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material m in ((GeometricObject)obj).Materials)
                    m.NormalMap = normalMapPath_;
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateNormalMap(child);
            }
        }
        void UpdateVertexColor(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material mtl in ((GeometricObject)obj).Materials)
                    mtl.VertexColor = vertexColor_;
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateVertexColor(child);
            }
        }
        void UpdateOpacity(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material m in ((GeometricObject)obj).Materials)
                    m.Opacity = opacity_;
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateOpacity(child);
            }
        }
        void UpdateBlendMode(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material m in ((GeometricObject)obj).Materials)
                    m.BlendMode = blendMode_;
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateBlendMode(child);
            }
        }
        void UpdateAlphaThreshold(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material m in ((GeometricObject)obj).Materials)
                    m.AlphaThreshold = alphaThreshold_;
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateAlphaThreshold(child);
            }
        }
        void UpdateAlphaToCoverage(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material m in ((GeometricObject)obj).Materials)
                    m.AlphaToCoverage = alphaToCoverage_;
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateAlphaToCoverage(child);
            }
        }
        void UpdateDoubleSided(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material m in ((GeometricObject)obj).Materials)
                    m.DoubleSided = doubleSided_;
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateDoubleSided(child);
            }
        }
        void UpdateShader(NullObject obj)
        {
            if (obj is GeometricObject)
            {
                foreach (Material m in ((GeometricObject)obj).Materials)
                {
                    m.Shader = shaderPath_;
                    // The technique name is set only when a shader could be assigned.
                    if (m.Shader != null)
                        m.Shader.TechniqueName = shaderTechniqueName_;
                }
            }
            else if (obj is Aggregate)
            {
                foreach (NullObject child in ((Aggregate)obj).Objects)
                    UpdateShader(child);
            }
        }

        bool GetFlag(ImportFlags flag)
        {
            // True only when every bit of the given flag is set.
            return (flags_ & flag) == flag;
        }
        void SetFlag(ImportFlags flag, bool value)
        {
            if (value)
                flags_ |= flag;
            else
                flags_ &= ~flag;
        }

        void HandleSplitAnimationCollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            // Items added or removed are hooked or unhooked so that edits inside a split animation
            // also reach the metadata.
            SplitAnimation item = (SplitAnimation)e.Element;
            if (e.Action == CollectionChangeAction.Add)
                item.PropertyChanged += HandleSplitAnimationPropertyChanged;
            else if (e.Action == CollectionChangeAction.Remove)
                item.PropertyChanged -= HandleSplitAnimationPropertyChanged;
            // An empty collection removes the stored key rather than storing an empty list.
            if (splitAnimations_.Count == 0)
                Remove("SplitAnimations");
            else
                SetValue("SplitAnimations", splitAnimations_);
        }
        void HandleSplitAnimationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetValue("SplitAnimations", splitAnimations_); // Needed to serialize new values
        }
    }
}
