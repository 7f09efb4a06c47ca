/*
 * Holds one set of surface settings (colors, texture paths, lighting terms, blending and shader
 * choice) and writes them onto the materials of a graphics object tree. Each property setter
 * stores its value, returns early if the value equals the stored one, and otherwise calls the
 * matching Update method with the current model. Every Update method walks the tree the same way:
 * a GeometricObject has its materials written directly, an Aggregate is recursed into child by
 * child, and anything else is passed over. The name field picks the target: null or empty writes
 * every material found, and any other name writes only the material FindByName returns. Changing
 * the model or the name replays all settings through UpdateAll, so the new target gets the full
 * state.
 */
using System;
using System.Linq;
using System.Security;
using System.Runtime;
using System.ComponentModel;

namespace Engine.ObjectSystem
{
    /// <summary>
    /// ExpandableObjectConverter lets a property grid expand an instance into its individual
    /// properties when it appears as a property of another object. The fields below hold the state
    /// whether or not a model is attached, so values set with no model are kept and later written
    /// by UpdateAll.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Framework.SerializableType]
    public sealed class MeshMaterial
    {
        /// <summary>
        /// Root of the object tree the settings are written to. While it is null, setters only
        /// store values, because every Update method does nothing for a null argument: an `is` test
        /// on null is false.
        /// </summary>
        Graphics.NullObject model_ = null;
        /// <summary>
        /// Target material name. Null or empty means every material in every GeometricObject under
        /// the model. Any other value limits writes to the material FindByName returns in each
        /// GeometricObject, so one name can reach several objects inside an Aggregate.
        /// </summary>
        string name_ = null;
        Imaging.Color3 emissiveColor_;
        string emissiveMapPath_ = null;
        /// <summary>
        /// Ambient and diffuse both start white and the lock starts on, so the two colors begin
        /// equal and stay equal while the lock holds.
        /// </summary>
        Imaging.Color3 ambientColor_ = Imaging.Color3.White;
        Imaging.Color3 diffuseColor_ = Imaging.Color3.White;
        /// <summary>
        /// While true, setting AmbientColor or DiffuseColor copies the value into the other field
        /// as well. Turning the lock on copies diffuse into ambient.
        /// </summary>
        bool lockAmbientToDiffuse_ = true;
        /// <summary>
        /// Texture paths as given by the user. UpdateColorMaps and UpdateAll rebuild a material's
        /// whole ColorMaps list from this array, and null leaves that list empty.
        /// </summary>
        string[] colorMapPaths_ = null;
        Imaging.Color3 specularColor_;
        /// <summary>
        /// The Shininess setter keeps this at 0 or above, and 0 is also the starting value.
        /// </summary>
        float shininess_ = 0;
        string specularMapPath_ = null;
        float reflectivity_ = 0;
        string reflectionMapPath_ = null;
        /// <summary>
        /// Starts at 1. The setter keeps it strictly positive by raising anything below
        /// Single.Epsilon to Single.Epsilon.
        /// </summary>
        float refractiveIndex_ = 1;
        float fresnelPower_ = 0;
        string normalMapPath_ = null;
        Graphics.VertexColor vertexColor_ = Graphics.VertexColor.None;
        /// <summary>
        /// The Opacity setter clamps this to the range 0 to 1, and 1 is the starting value.
        /// </summary>
        float opacity_ = 1;
        Imaging.BlendMode blendMode_ = Imaging.BlendMode.Auto;
        /// <summary>
        /// Clamped to 0..1 the same way as opacity; it starts at 0.
        /// </summary>
        float alphaThreshold_ = 0;
        bool alphaToCoverage_ = false;
        bool doubleSided_ = false;
        /// <summary>
        /// Shader path and technique name work as a pair. A technique can only be written once a
        /// material has a non-null Shader, so UpdateShader writes both, while
        /// UpdateShaderTechniqueName writes only the technique onto whatever Shader each material
        /// already holds.
        /// </summary>
        string shaderPath_ = null;
        string shaderTechniqueName_ = null;

        /// <summary>
        /// Listeners subscribe here; OnPropertyChanged passes this instance as the sender.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        //--------------------------------------------------------------------

        public MeshMaterial()
        {
        }

        /// <summary>
        /// Stores the model without writing anything to it. Its materials keep their own values
        /// until a property is set or Model is assigned a different object; assigning this same
        /// object again returns early and writes nothing.
        /// </summary>
        public MeshMaterial( Graphics.NullObject model )
        {
            model_ = model;
        }

        //--------------------------------------------------------------------

        [Framework.NonSerializable]
        [Browsable(false)]
        public Graphics.NullObject Model
        {
            get
            {
                return model_;
            }
            // Assigning a different object replays every setting onto it through UpdateAll. The
            // object attached before keeps whatever was last written to it, and assigning null
            // only detaches.
            set
            {
                // Comparing with the current value means that re-assigning the model already held
                // does not refresh its materials.
                if( model_ == value )
                    return;

                model_ = value;
                UpdateAll( model_ );
            }
        }

        /// <summary>
        /// Returns the target material name so a grid or list can show it as a label; a null name
        /// becomes String.Empty rather than null.
        /// </summary>
        public override string ToString()
        {
            if( name_ == null )
                return String.Empty;

            return name_;
        }

        //--------------------------------------------------------------------

        [Category("Basic")]
        [DefaultValue(null)]
        [TypeConverter( typeof( MeshMaterialNameConverter ) )]
        public string Name
        {
            get
            {
                return name_;
            }
            // Changing the name retargets the settings, so UpdateAll pushes the whole state onto
            // the newly selected materials. Example: with the name going from null to "Body",
            // every material was written before; now only the material found for "Body" is written
            // again, and the others keep the values they already had.
            set
            {
                if( name_ == value )
                    return;

                name_ = value;
                UpdateAll( model_ );
            }
        }

        //--------------------------------------------------------------------

        [Category("Lighting")]
        [DefaultValue(typeof(Imaging.Color3),"0 0 0")]
        public Imaging.Color3 EmissiveColor
        {
            get
            {
                return emissiveColor_;
            }
            // The emissive color goes straight to the materials; no other field depends on it.
            set
            {
                if( emissiveColor_ == value )
                    return;

                emissiveColor_ = value;
                UpdateEmissiveColor( model_ );
            }
        }

        //--------------------------------------------------------------------

        [Category("Texturing")]
        [DefaultValue(null)]
        [EditorAttribute( "Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        [FileSystem.ImagePathAttribute()]
        [DisplayName("EmissiveMap")]
        public string EmissiveMapPath
        {
            get
            {
                return emissiveMapPath_;
            }
            set
            {
                // A plain string comparison, so entering the same path again does not rebuild the
                // texture.
                if( emissiveMapPath_ == value )
                    return;

                emissiveMapPath_ = value;
                // UpdateEmissiveMap passes the path through AssetBuilder.BuildTexture for each
                // target material, and the material stores the built result rather than the path.
                UpdateEmissiveMap( model_ );
            }
        }

        //--------------------------------------------------------------------

        [Category("Lighting")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(typeof(Imaging.Color3),"1 1 1")]
        public Imaging.Color3 AmbientColor
        {
            get
            {
                return ambientColor_;
            }
            // RefreshProperties.All on this property makes a property grid re-read every value
            // after an edit, so a DiffuseColor mirrored by the lock shows up at once.
            set
            {
                if( ambientColor_ == value )
                    return;

                ambientColor_ = value;
                // With the lock on, diffuse is mirrored into its field here, but only
                // UpdateAmbientColor runs. Materials receive the new ambient color now; the
                // mirrored diffuseColor_ reaches them on the next UpdateAll or UpdateDiffuseColor.
                if( lockAmbientToDiffuse_ == true )
                    diffuseColor_ = value;
                UpdateAmbientColor( model_ );
            }
        }

        [Category("Lighting")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(typeof(Imaging.Color3),"1 1 1")]
        public Imaging.Color3 DiffuseColor
        {
            get
            {
                return diffuseColor_;
            }
            // Mirrors the ambient setter. Example: with the lock on, setting DiffuseColor to red
            // makes both fields red, the grid refreshes AmbientColor, and the materials get
            // DiffuseColor set to red through UpdateDiffuseColor alone.
            set
            {
                if( diffuseColor_ == value )
                    return;

                diffuseColor_ = value;
                if( lockAmbientToDiffuse_ == true )
                    ambientColor_ = value;
                UpdateDiffuseColor( model_ );
            }
        }

        [Category("Lighting")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(true)]
        [EditorAttribute( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        public bool LockAmbientToDiffuse
        {
            get
            {
                return lockAmbientToDiffuse_;
            }
            // Turning the lock on makes diffuse win: ambientColor_ is overwritten with
            // diffuseColor_, not the reverse. Turning it off leaves both colors as they are.
            set
            {
                if( lockAmbientToDiffuse_ == value )
                    return;
    
                lockAmbientToDiffuse_ = value;
                if( lockAmbientToDiffuse_ == true )
                    ambientColor_ = diffuseColor_;
                // Only the lock flag is pushed here. The ambient value just copied from diffuse
                // stays in this object until an ambient update or UpdateAll writes it out.
                UpdateLockAmbientToDiffuse( model_ );
            }
        }

        //--------------------------------------------------------------------

        [Category("Texturing")]
        [DefaultValue(null)]
        [TypeConverter( typeof( StringCollectionConverter ) )]
        [EditorAttribute( "Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        [FileSystem.ImagePathAttribute()]
        [DisplayName("ColorMaps")]
        public string[] ColorMapPaths
        {
            get
            {
                return colorMapPaths_;
            }
            set
            {
                // The early return compares array references, not contents. A new array holding
                // the same paths still rebuilds the maps, while editing elements of the current
                // array in place and assigning it back returns early and writes nothing.
                if( colorMapPaths_ == value )
                    return;

                colorMapPaths_ = value;
                UpdateColorMaps( model_ );
            }
        }

        //--------------------------------------------------------------------

        [Category("Lighting")]
        [DefaultValue(typeof(Imaging.Color3),"0 0 0")]
        public Imaging.Color3 SpecularColor
        {
            get
            {
                return specularColor_;
            }
            // Specular color is stored and pushed as given, with no clamping.
            set
            {
                if( specularColor_ == value )
                    return;

                specularColor_ = value;
                UpdateSpecularColor( model_ );
            }
        }

        [Category("Lighting")]
        [DefaultValue(0.0f)]
        [ValueRange(1.0f,128.0f)]
        [EditorAttribute( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        public float Shininess
        {
            get
            {
                return shininess_;
            }
            set
            {
                // Negative input is raised to 0 before both the comparison and the store. Example:
                // with 0 stored, a value of -3 gives Max(-3, 0) = 0, which equals the field, so
                // the setter returns without calling UpdateShininess; a value of 32 is stored and
                // pushed unchanged.
                if( shininess_ == System.Math.Max( value, 0.0f ) )
                    return;

                shininess_ = System.Math.Max( value, 0.0f );
                UpdateShininess( model_ );
            }
        }

        [Category("Texturing")]
        [DefaultValue(null)]
        [EditorAttribute( "Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        [FileSystem.ImagePathAttribute()]
        [DisplayName("SpecularMap")]
        public string SpecularMapPath
        {
            get
            {
                return specularMapPath_;
            }
            set
            {
                // A new path triggers a rebuild of the specular texture for each target material.
                if( specularMapPath_ == value )
                    return;

                specularMapPath_ = value;
                UpdateSpecularMap( model_ );
            }
        }

        [Category("Lighting")]
        [DefaultValue(0.0f)]
        [TypeConverter( typeof( PercentageConverter ) )]
        [EditorAttribute( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        [Percentage()]
        public float Reflectivity
        {
            get
            {
                return reflectivity_;
            }
            set
            {
                // Only negative values are clamped, to 0; there is no upper bound here, so 1.5 is
                // stored as 1.5.
                if( reflectivity_ == System.Math.Max( value, 0.0f ) )
                    return;

                reflectivity_ = System.Math.Max( value, 0.0f );
                UpdateReflectivity( model_ );
            }
        }

        [Category("Texturing")]
        [DefaultValue(null)]
        [EditorAttribute( "Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        [FileSystem.ImagePathAttribute()]
        [DisplayName("ReflectionMap")]
        public string ReflectionMapPath
        {
            get
            {
                return reflectionMapPath_;
            }
            set
            {
                // A new path triggers a rebuild of the reflection texture for each target
                // material.
                if( reflectionMapPath_ == value )
                    return;

                reflectionMapPath_ = value;
                UpdateReflectionMap( model_ );
            }
        }

        [Category("Lighting")]
        [DefaultValue(1.0f)]
        [ValueRange(1.0f,4.0f)]
        [EditorAttribute( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        public float RefractiveIndex
        {
            get
            {
                return refractiveIndex_;
            }
            set
            {
                // Single.Epsilon is the smallest positive float, so 0 or any negative value is
                // stored as that tiny positive number instead of 0. Example: a value of -2 stores
                // Single.Epsilon; setting 0 afterwards compares equal to the stored Single.Epsilon
                // and returns early.
                if( refractiveIndex_ == System.Math.Max( value, Single.Epsilon ) )
                    return;

                refractiveIndex_ = System.Math.Max( value, Single.Epsilon );
                UpdateRefractiveIndex( model_ );
            }
        }

        [Category("Lighting")]
        [DefaultValue(0.0f)]
        public float FresnelPower
        {
            get
            {
                return fresnelPower_;
            }
            set
            {
                // The int literal 0 converts to float, so this calls Math.Max(float, float) and
                // negatives become 0, as with Shininess.
                if( fresnelPower_ == System.Math.Max( value, 0 ) )
                    return;

                fresnelPower_ = System.Math.Max( value, 0 );
                UpdateFresnelPower( model_ );
            }
        }

        [Category("Texturing")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(null)]
        [EditorAttribute( "Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        [FileSystem.ImagePathAttribute()]
        [DisplayName("NormalMap")]
        public string NormalMapPath
        {
            get
            {
                return normalMapPath_;
            }
            set
            {
                // RefreshProperties.All on this property asks the grid to re-read all properties
                // after a change. The update path differs from the other maps only in the extra
                // true argument passed to BuildTexture.
                if( normalMapPath_ == value )
                    return;

                normalMapPath_ = value;
                UpdateNormalMap( model_ );
            }
        }

        //--------------------------------------------------------------------

        [Category("Surface")]
        [DefaultValue(Graphics.VertexColor.None)]
        public Graphics.VertexColor VertexColor
        {
            get
            {
                return vertexColor_;
            }
            set
            {
                // The enum value is stored and pushed as given, with no range check.
                if( vertexColor_ == value )
                    return;

                vertexColor_ = value;
                UpdateVertexColor( model_ );
            }
        }

        [Category("Surface")]
        [DefaultValue(1.0f)]
        [TypeConverter( typeof( PercentageConverter ) )]
        [Percentage()]
        [EditorAttribute( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        public float Opacity
        {
            get
            {
                return opacity_;
            }
            set
            {
                // Math.Functions.Clamp limits the value to 0..1 before the comparison and the
                // store. Example: with 1 stored, 1.4 clamps to 1 and returns early; 0.25 is stored
                // and pushed; -0.5 becomes 0.
                if( opacity_ == Math.Functions.Clamp( value, 0.0f, 1.0f ) )
                    return;

                opacity_ = Math.Functions.Clamp( value, 0.0f, 1.0f );
                UpdateOpacity( model_ );
            }
        }

        [Category("Surface")]
        [DefaultValue( Imaging.BlendMode.Auto )]
        public Imaging.BlendMode BlendMode
        {
            get
            {
                return blendMode_;
            }
            set
            {
                // The blend mode is stored and pushed as given; Auto is the starting value.
                if( blendMode_ == value )
                    return;

                blendMode_ = value;
                UpdateBlendMode( model_ );
            }
        }

        [Category("Surface")]
        [DefaultValue(0.0f)]
        [TypeConverter( typeof(PercentageConverter) )]
        [Percentage]
        [EditorAttribute( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        public float AlphaThreshold
        {
            get
            {
                return alphaThreshold_;
            }
            set
            {
                // Uses the same clamp as Opacity: 2 becomes 1 and -1 becomes 0. An input that
                // clamps to the value already stored writes nothing.
                if( alphaThreshold_ == Math.Functions.Clamp( value, 0.0f, 1.0f ) )
                    return;

                alphaThreshold_ = Math.Functions.Clamp( value, 0.0f, 1.0f );
                UpdateAlphaThreshold( model_ );
            }
        }

        [Category("Surface")]
        [DefaultValue(false)]
        [EditorAttribute( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        public bool AlphaToCoverage
        {
            get
            {
                return alphaToCoverage_;
            }
            set
            {
                // A changed flag is pushed to the target materials as is.
                if( alphaToCoverage_ == value )
                    return;

                alphaToCoverage_ = value;
                UpdateAlphaToCoverage( model_ );
            }
        }

        [Category("Surface")]
        [DefaultValue(false)]
        [EditorAttribute( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        public bool DoubleSided
        {
            get
            {
                return doubleSided_;
            }
            set
            {
                // A changed flag is pushed to the target materials as is.
                if( doubleSided_ == value )
                    return;

                doubleSided_ = value;
                UpdateDoubleSided( model_ );
            }
        }

        //--------------------------------------------------------------------

        [Category("Shader")]
        [DefaultValue(null)]
        [EditorAttribute( "Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        [FileSystem.ShaderPathAttribute()]
        [DisplayName("Shader")]
        public string ShaderPath
        {
            get
            {
                return shaderPath_;
            }
            set
            {
                // A new shader path makes UpdateShader reassign Shader on each target and then
                // reapply shaderTechniqueName_, so the chosen technique carries over to the new
                // shader.
                if( shaderPath_ == value )
                    return;

                shaderPath_ = value;
                UpdateShader( model_ );
            }
        }

        [Category("Shader")]
        [DefaultValue(null)]
        [DisplayName("ShaderTechnique")]
        public string ShaderTechniqueName
        {
            get
            {
                return shaderTechniqueName_;
            }
            set
            {
                // Only the technique name is written. Materials whose Shader is null are skipped,
                // so a technique set before any shader stays stored here and is applied when
                // ShaderPath later triggers UpdateShader.
                if( shaderTechniqueName_ == value )
                    return;

                shaderTechniqueName_ = value;
                UpdateShaderTechniqueName( model_ );
            }
        }

        //--------------------------------------------------------------------

        void UpdateAll( Graphics.NullObject obj )
        {
            // Writes every stored setting onto the target materials, recursing through Aggregates.
            // Model and Name call it so the full state replaces whatever the new target held.
            if( obj is Graphics.GeometricObject )
            {
                // With a null or empty name, every material in this GeometricObject gets the same
                // values.
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                    {
                        material.EmissiveColor = emissiveColor_;
                        // Each texture path goes through AssetBuilder.BuildTexture, and the
                        // material stores the result, not the raw path.
                        material.EmissiveMap = Framework.AssetBuilder.BuildTexture(emissiveMapPath_);
                        material.LockAmbientToDiffuse = lockAmbientToDiffuse_;
                        material.AmbientColor = ambientColor_;
                        material.DiffuseColor = diffuseColor_;
                        // The list is emptied first so it ends up holding exactly the maps built
                        // from the current paths, in array order. A null paths array leaves it
                        // empty.
                        material.ColorMaps.Clear();
                        if( colorMapPaths_ != null )
                        {
                            foreach( string colorMapPath in colorMapPaths_ )
                            {
                                string colorMap = Framework.AssetBuilder.BuildTexture( colorMapPath );
                                // Paths for which BuildTexture returns null are dropped, so
                                // ColorMaps can be shorter than colorMapPaths_. Example: for paths
                                // {a, b, c} where b builds to null, the list holds two entries, a
                                // then c.
                                if( colorMap != null )
                                    material.ColorMaps.Add( colorMap );
                            }
                        }
                        material.SpecularColor = specularColor_;
                        material.Shininess = shininess_;
                        material.SpecularMap = Framework.AssetBuilder.BuildTexture(specularMapPath_);
                        material.Reflectivity = reflectivity_;
                        material.ReflectionMap = Framework.AssetBuilder.BuildTexture(reflectionMapPath_);
                        material.RefractiveIndex = refractiveIndex_;
                        material.FresnelPower = fresnelPower_;
                        // Normal maps are built with an extra true argument that the other texture
                        // builds do not pass.
                        material.NormalMap = Framework.AssetBuilder.BuildTexture(normalMapPath_,true);
                        material.VertexColor = vertexColor_;
                        material.Opacity = opacity_;
                        material.BlendMode = blendMode_;
                        material.AlphaThreshold = alphaThreshold_;
                        material.AlphaToCoverage = alphaToCoverage_;
                        material.DoubleSided = doubleSided_;
                        // Shader is assigned before the technique so TechniqueName lands on the
                        // newly assigned Shader. If Shader is null after the assignment, the
                        // technique is skipped.
                        material.Shader = shaderPath_;
                        if( material.Shader != null )
                            material.Shader.TechniqueName = shaderTechniqueName_;
                    }
                }
                else
                {
                    // For a named target, only the material returned for name_ is written. A null
                    // result, meaning no match in this object, writes nothing and raises no error.
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    // This branch makes the same sequence of writes as the unnamed branch above,
                    // so a change to one branch needs the same change in the other to keep both
                    // kinds of target consistent.
                    if( material != null )
                    {
                        material.EmissiveColor = emissiveColor_;
                        material.EmissiveMap = Framework.AssetBuilder.BuildTexture(emissiveMapPath_);
                        material.LockAmbientToDiffuse = lockAmbientToDiffuse_;
                        material.AmbientColor = ambientColor_;
                        material.DiffuseColor = diffuseColor_;
                        material.ColorMaps.Clear();
                        if( colorMapPaths_ != null )
                        {
                            foreach( string colorMapPath in colorMapPaths_ )
                            {
                                string colorMap = Framework.AssetBuilder.BuildTexture( colorMapPath );
                                if( colorMap != null )
                                    material.ColorMaps.Add( colorMap );
                            }
                        }
                        material.SpecularColor = specularColor_;
                        material.Shininess = shininess_;
                        material.SpecularMap = Framework.AssetBuilder.BuildTexture(specularMapPath_);
                        material.Reflectivity = reflectivity_;
                        material.ReflectionMap = Framework.AssetBuilder.BuildTexture(reflectionMapPath_);
                        material.RefractiveIndex = refractiveIndex_;
                        material.FresnelPower = fresnelPower_;
                        material.NormalMap = Framework.AssetBuilder.BuildTexture(normalMapPath_,true);
                        material.VertexColor = vertexColor_;
                        material.Opacity = opacity_;
                        material.BlendMode = blendMode_;
                        material.AlphaThreshold = alphaThreshold_;
                        material.AlphaToCoverage = alphaToCoverage_;
                        material.DoubleSided = doubleSided_;
                        material.Shader = shaderPath_;
                        if( material.Shader != null )
                            material.Shader.TechniqueName = shaderTechniqueName_;
                    }
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                // Aggregates are walked child by child with this same method, so nested Aggregates
                // are reached at any depth; objects of other types are passed over.
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateAll( iObj );
            }
        }

        /// <summary>
        /// Writes emissiveColor_ using the traversal UpdateAll uses: a GeometricObject has all its
        /// materials written, or only the one found by name_, an Aggregate recurses, and anything
        /// else is ignored.
        /// </summary>
        void UpdateEmissiveColor( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                        material.EmissiveColor = emissiveColor_;
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                        material.EmissiveColor = emissiveColor_;
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateEmissiveColor( iObj );
            }
        }

        /// <summary>
        /// Rebuilds the emissive texture from emissiveMapPath_ for each target material.
        /// BuildTexture is called once per material, inside the loop, not once per call.
        /// </summary>
        void UpdateEmissiveMap( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                        material.EmissiveMap = Framework.AssetBuilder.BuildTexture(emissiveMapPath_);
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                        material.EmissiveMap = Framework.AssetBuilder.BuildTexture(emissiveMapPath_);
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateEmissiveMap( iObj );
            }
        }

        /// <summary>
        /// Writes only the ambient color, even when the lock has also changed diffuseColor_ in the
        /// AmbientColor setter.
        /// </summary>
        void UpdateAmbientColor( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                        material.AmbientColor = ambientColor_;
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                        material.AmbientColor = ambientColor_;
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateAmbientColor( iObj );
            }
        }

        /// <summary>
        /// Writes only the diffuse color; it is the counterpart of UpdateAmbientColor.
        /// </summary>
        void UpdateDiffuseColor( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                        material.DiffuseColor = diffuseColor_;
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                        material.DiffuseColor = diffuseColor_;
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateDiffuseColor( iObj );
            }
        }

        /// <summary>
        /// Pushes the lock flag alone. Colors already on the materials are not rewritten here, even
        /// though turning the lock on changed ambientColor_ in this object.
        /// </summary>
        void UpdateLockAmbientToDiffuse( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                        material.LockAmbientToDiffuse = lockAmbientToDiffuse_;
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                        material.LockAmbientToDiffuse = lockAmbientToDiffuse_;
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateLockAmbientToDiffuse( iObj );
            }
        }

        /// <summary>
        /// Replaces each target's ColorMaps with textures built from colorMapPaths_, using the same
        /// clear-then-add sequence as UpdateAll.
        /// </summary>
        void UpdateColorMaps( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                    {
                        // Clearing before adding keeps maps from earlier paths from piling up
                        // across repeated assignments.
                        material.ColorMaps.Clear();
                        if( colorMapPaths_ != null )
                        {
                            foreach( string colorMapPath in colorMapPaths_ )
                            {
                                string colorMap = Framework.AssetBuilder.BuildTexture( colorMapPath );
                                if( colorMap != null )
                                    material.ColorMaps.Add( colorMap );
                            }
                        }
                    }
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                    {
                        material.ColorMaps.Clear();
                        if( colorMapPaths_ != null )
                        {
                            foreach( string colorMapPath in colorMapPaths_ )
                            {
                                string colorMap = Framework.AssetBuilder.BuildTexture( colorMapPath );
                                if( colorMap != null )
                                    material.ColorMaps.Add( colorMap );
                            }
                        }
                    }
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateColorMaps( iObj );
            }
        }

        /// <summary>
        /// Writes specularColor_ only, over the usual traversal.
        /// </summary>
        void UpdateSpecularColor( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                        material.SpecularColor = specularColor_;
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                        material.SpecularColor = specularColor_;
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateSpecularColor( iObj );
            }
        }

        /// <summary>
        /// Pushes shininess_, which the setter has already raised to 0 if negative.
        /// </summary>
        void UpdateShininess( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                        material.Shininess = shininess_;
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                        material.Shininess = shininess_;
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateShininess( iObj );
            }
        }

        /// <summary>
        /// Rebuilds the specular texture from specularMapPath_ once for each target material.
        /// </summary>
        void UpdateSpecularMap( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                        material.SpecularMap = Framework.AssetBuilder.BuildTexture(specularMapPath_);
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                        material.SpecularMap = Framework.AssetBuilder.BuildTexture(specularMapPath_);
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateSpecularMap( iObj );
            }
        }

        /// <summary>
        /// Pushes reflectivity_, which the setter keeps at 0 or above.
        /// </summary>
        void UpdateReflectivity( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                        material.Reflectivity = reflectivity_;
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                        material.Reflectivity = reflectivity_;
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateReflectivity( iObj );
            }
        }

        /// <summary>
        /// Rebuilds the reflection texture from reflectionMapPath_ once for each target material.
        /// </summary>
        void UpdateReflectionMap( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                        material.ReflectionMap = Framework.AssetBuilder.BuildTexture(reflectionMapPath_);
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                        material.ReflectionMap = Framework.AssetBuilder.BuildTexture(reflectionMapPath_);
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateReflectionMap( iObj );
            }
        }

        /// <summary>
        /// Pushes refractiveIndex_, which is above 0 from its starting value of 1 or from the
        /// setter's Single.Epsilon floor.
        /// </summary>
        void UpdateRefractiveIndex( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                        material.RefractiveIndex = refractiveIndex_;
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                        material.RefractiveIndex = refractiveIndex_;
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateRefractiveIndex( iObj );
            }
        }

        /// <summary>
        /// Pushes fresnelPower_, which the setter keeps at 0 or above.
        /// </summary>
        void UpdateFresnelPower( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                        material.FresnelPower = fresnelPower_;
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                        material.FresnelPower = fresnelPower_;
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateFresnelPower( iObj );
            }
        }

        /// <summary>
        /// Rebuilds the normal map texture with the true flag, the same call UpdateAll makes.
        /// </summary>
        void UpdateNormalMap( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                        material.NormalMap = Framework.AssetBuilder.BuildTexture(normalMapPath_,true);
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                        material.NormalMap = Framework.AssetBuilder.BuildTexture(normalMapPath_,true);
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateNormalMap( iObj );
            }
        }

        /// <summary>
        /// Writes vertexColor_ only, over the usual traversal.
        /// </summary>
        void UpdateVertexColor( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                        material.VertexColor = vertexColor_;
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                        material.VertexColor = vertexColor_;
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateVertexColor( iObj );
            }
        }

        /// <summary>
        /// Pushes opacity_, already clamped to 0..1 by the setter.
        /// </summary>
        void UpdateOpacity( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                        material.Opacity = opacity_;
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                        material.Opacity = opacity_;
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateOpacity( iObj );
            }
        }

        /// <summary>
        /// Writes blendMode_ only, over the usual traversal.
        /// </summary>
        void UpdateBlendMode( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                        material.BlendMode = blendMode_;
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                        material.BlendMode = blendMode_;
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateBlendMode( iObj );
            }
        }

        /// <summary>
        /// Pushes alphaThreshold_, already clamped to 0..1 by the setter.
        /// </summary>
        void UpdateAlphaThreshold( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                        material.AlphaThreshold = alphaThreshold_;
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                        material.AlphaThreshold = alphaThreshold_;
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateAlphaThreshold( iObj );
            }
        }

        /// <summary>
        /// Writes the alpha-to-coverage flag only, over the usual traversal.
        /// </summary>
        void UpdateAlphaToCoverage( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                        material.AlphaToCoverage = alphaToCoverage_;
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                        material.AlphaToCoverage = alphaToCoverage_;
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateAlphaToCoverage( iObj );
            }
        }

        /// <summary>
        /// Writes the double-sided flag only, over the usual traversal.
        /// </summary>
        void UpdateDoubleSided( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                        material.DoubleSided = doubleSided_;
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                        material.DoubleSided = doubleSided_;
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateDoubleSided( iObj );
            }
        }

        /// <summary>
        /// Reassigns the shader on each target and then reapplies the stored technique, the same
        /// two-step sequence UpdateAll uses.
        /// </summary>
        void UpdateShader( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                    {
                        material.Shader = shaderPath_;
                        // The technique is only written when the material holds a Shader object
                        // after the assignment.
                        if( material.Shader != null )
                            material.Shader.TechniqueName = shaderTechniqueName_;
                    }
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    if( material != null )
                    {
                        material.Shader = shaderPath_;
                        if( material.Shader != null )
                            material.Shader.TechniqueName = shaderTechniqueName_;
                    }
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateShader( iObj );
            }
        }

        /// <summary>
        /// Writes only the technique name and leaves each material's Shader as it is.
        /// </summary>
        void UpdateShaderTechniqueName( Graphics.NullObject obj )
        {
            if( obj is Graphics.GeometricObject )
            {
                if( String.IsNullOrEmpty( name_ ) == true )
                {
                    foreach( Graphics.Material material in ( (Graphics.GeometricObject) obj ).Materials )
                    {
                        if( material.Shader != null )
                            material.Shader.TechniqueName = shaderTechniqueName_;
                    }
                }
                else
                {
                    Graphics.Material material = ( (Graphics.GeometricObject) obj ).Materials.FindByName( name_ );
                    // A name with no match and a matched material without a Shader both skip the
                    // write.
                    if( material != null && material.Shader != null )
                        material.Shader.TechniqueName = shaderTechniqueName_;
                }
            }
            else if( obj is Graphics.Aggregate )
            {
                foreach( Graphics.NullObject iObj in ((Graphics.Aggregate)obj).Objects )
                    UpdateShaderTechniqueName( iObj );
            }
        }

        //--------------------------------------------------------------------

        void OnPropertyChanged( PropertyChangedEventArgs e )
        {
            // With no subscribers the event field is null, so the check keeps the invocation from
            // throwing NullReferenceException.
            if( PropertyChanged != null )
                PropertyChanged( this, e );
        }

        /// <summary>
        /// Wraps a property name in PropertyChangedEventArgs and forwards it to OnPropertyChanged.
        /// </summary>
        void RaisePropertyChangedEvent( string name )
        {
            OnPropertyChanged( new PropertyChangedEventArgs( name ) );
        }
    }
}
