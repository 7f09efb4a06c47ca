/*
 * Holds project-wide engine settings for localization, audio, graphics, physics, AI, archiving and
 * shader compilation, and keeps several engine-wide static settings in step with them. Each
 * property setter follows the same sequence: update the backing field, store the value under the
 * property's name in the base key store, copy it to an engine static where one exists, then raise
 * PropertyChanged. Load builds an instance, reads the XML file once and possibly a second time,
 * and raises the load event. The OnLoad override then copies every stored value back into its
 * field and pushes the engine statics again. Save writes the store back to the same file name.
 */
using System;
using System.ComponentModel;
using System.IO;
using Engine.Audio;
using Engine.FileSystem;
using Engine.Graphics;
using Engine.Math;

namespace Engine.Framework
{
    /// <summary>
    /// Editable settings object. Each ShouldSerializeX method reports whether the store holds that
    /// property's key; by ComponentModel convention this lets designers tell explicitly set values
    /// from defaults.
    /// </summary>
    public sealed class ProjectConfiguration : Configuration, INotifyPropertyChanged
    {
        /// <summary>
        /// Relative name used both for reading and for writing, so Load and Save always refer to
        /// the same file.
        /// </summary>
        private static readonly string fileName_ = "project.config";
        
        /// <summary>
        /// Hidden from property grids and marked as not serialized, because it is computed from
        /// Project.RetailMode rather than stored.
        /// </summary>
        [NonSerializable]
        [Browsable(false)]
        public override bool IsReadOnly
        {
            get
            {
                return Project.RetailMode;
            }
        }

        /// <summary>
        /// Pushes the field defaults into the engine statics, so Voice, RenderableFont, Light,
        /// RiggedObject and Shader match this object even before a file is read or any setter runs.
        /// OnLoad repeats the same pushes after loading.
        /// </summary>
        public ProjectConfiguration()
        {
            Voice.CutoffGain = cutoffGain_;
            RenderableFont.ReferenceWidth = referenceWidth_;
            RenderableFont.ReferenceHeight = referenceHeight_;
            Light.CutoffIntensity = cutoffIntensity_;
            RiggedObject.WeightedTangentSpaceSkinning = weightedTangentSpaceSkinning_;
            RiggedObject.NormalizeTangentSpaceAfterSkinning = normalizeTangentSpaceAfterSkinning_;
            Shader.CompilerOptions = shaderCompilerOptions_;
            // Joins the definitions into one semicolon-separated string, for example { "A", "B=1"
            // } becomes "A;B=1". An empty array gives an empty string, and only a null array
            // passes null on to the Shader static.
            Shader.GlobalPreprocessorDefinitions = shaderPreprocessorDefinitions_ != null ? String.Join(";", shaderPreprocessorDefinitions_) : null;
        }

        public static string FileName
        {
            get { return fileName_; }
        }

        #region Localization

        /// <summary>
        /// Default language list with a single entry. The setter stores whatever array it is given
        /// without copying it, so later changes to that array are visible here without a new
        /// SetValue call.
        /// </summary>
        private string[] languages_ = new string[] { "en" };

        /// <summary>
        /// StringCollectionConverter lets designers edit the array as a single string, with entries
        /// separated by semicolons as the description says.
        /// </summary>
        [DisplayName("Languages")]
        [Description("List of ISO 639-1 two-letter codes separated by semicolon (;)")]
        [Category("Localization")]
        [TypeConverter(typeof(StringCollectionConverter))]
        public string[] LanguageCodes
        {
            get
            {
                return languages_;
            }
            set
            {
                languages_ = value;
                SetValue("LanguageCodes", languages_);
                RaisePropertyChangedEvent("LanguageCodes");
            }
        }

        /// <summary>
        /// True only when the "LanguageCodes" key is present in the store, whether set through the
        /// setter or read from the file.
        /// </summary>
        private bool ShouldSerializeLanguageCodes()
        {
            return Contains("LanguageCodes");
        }

        private string defaultLanguage_ = "en";

        [DisplayName("DefaultLanguage")]
        [Category("Localization")]
        [Description("ISO 639-1 two-letter code of default language")]
        public string DefaultLanguageCode
        {
            get
            {
                return defaultLanguage_;
            }
            set
            {
                defaultLanguage_ = value;
                SetValue("DefaultLanguageCode", defaultLanguage_);
                RaisePropertyChangedEvent("DefaultLanguageCode");
            }
        }

        private bool ShouldSerializeDefaultLanguageCode()
        {
            return Contains("DefaultLanguageCode");
        }

        /// <summary>
        /// Starts as null. It stays null until it is set or a stored value is loaded.
        /// </summary>
        private string specialCharacters_;

        [Category("Localization")]
        [Description("Additional characters not included in string table")]
        public string SpecialCharacters
        {
            get
            {
                return specialCharacters_;
            }
            set
            {
                specialCharacters_ = value;
                SetValue("SpecialCharacters", specialCharacters_);
                RaisePropertyChangedEvent("SpecialCharacters");
            }
        }

        private bool ShouldSerializeSpecialCharacters()
        {
            return Contains("SpecialCharacters");
        }

        #endregion
        #region Audio

        /// <summary>
        /// Default gain threshold. Unlike the plain audio gains it is not clamped, and its setter
        /// also pushes the value into Voice.CutoffGain.
        /// </summary>
        private float cutoffGain_ = 0.1f;

        [Category("Audio")]
        [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [TypeConverter(typeof(PercentageConverter))]
        [Percentage]
        public float CutoffGain
        {
            get
            {
                return cutoffGain_;
            }
            set
            {
                cutoffGain_ = value;
                SetValue("CutoffGain", cutoffGain_);
                // Voice.CutoffGain is updated before listeners are notified, so PropertyChanged
                // handlers already see the new engine value.
                Voice.CutoffGain = cutoffGain_;
                RaisePropertyChangedEvent("CutoffGain");
            }
        }

        private bool ShouldSerializeCutoffGain()
        {
            return Contains("CutoffGain");
        }

        /// <summary>
        /// This setting and SpeedOfSound are only stored and announced. Neither is copied to an
        /// engine static in this file.
        /// </summary>
        private float airAbsorptionGain_ = 0.994f;

        [Category("Audio")]
        public float AirAbsorptionGain
        {
            get
            {
                return airAbsorptionGain_;
            }
            set
            {
                airAbsorptionGain_ = value;
                SetValue("AirAbsorptionGain", airAbsorptionGain_);
                RaisePropertyChangedEvent("AirAbsorptionGain");
            }
        }

        private bool ShouldSerializeAirAbsorptionGain()
        {
            return Contains("AirAbsorptionGain");
        }

        private float speedOfSound_ = 343.3f;

        [Category("Audio")]
        public float SpeedOfSound
        {
            get
            {
                return speedOfSound_;
            }
            set
            {
                speedOfSound_ = value;
                SetValue("SpeedOfSound", speedOfSound_);
                RaisePropertyChangedEvent("SpeedOfSound");
            }
        }

        private bool ShouldSerializeSpeedOfSound()
        {
            return Contains("SpeedOfSound");
        }

        private float soundGain_ = 1.0f;

        [Category("Audio")]
        [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [TypeConverter(typeof(PercentageConverter))]
        [Percentage]
        public float SoundGain
        {
            get
            {
                return soundGain_;
            }
            set
            {
                // Clamped to the range 0 to 1, so 1.5 is stored as 1.0 and -0.2 as 0.0. The
                // clamped value, not the raw input, goes into the store. SpeechGain and MusicGain
                // work the same way.
                soundGain_ = Functions.Clamp(value, 0.0f, 1.0f);
                SetValue("SoundGain", soundGain_);
                RaisePropertyChangedEvent("SoundGain");
            }
        }

        private bool ShouldSerializeSoundGain()
        {
            return Contains("SoundGain");
        }

        private float speechGain_ = 1.0f;

        [Category("Audio")]
        [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [TypeConverter(typeof(PercentageConverter))]
        [Percentage]
        public float SpeechGain
        {
            get
            {
                return speechGain_;
            }
            set
            {
                speechGain_ = Functions.Clamp(value, 0.0f, 1.0f);
                SetValue("SpeechGain", speechGain_);
                RaisePropertyChangedEvent("SpeechGain");
            }
        }

        private bool ShouldSerializeSpeechGain()
        {
            return Contains("SpeechGain");
        }

        private float musicGain_ = 1.0f;

        [Category("Audio")]
        [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [TypeConverter(typeof(PercentageConverter))]
        [Percentage]
        public float MusicGain
        {
            get
            {
                return musicGain_;
            }
            set
            {
                musicGain_ = Functions.Clamp(value, 0.0f, 1.0f);
                SetValue("MusicGain", musicGain_);
                RaisePropertyChangedEvent("MusicGain");
            }
        }

        private bool ShouldSerializeMusicGain()
        {
            return Contains("MusicGain");
        }

        #endregion
        #region Graphics

        /// <summary>
        /// Stored and announced only. This file pushes the value to no engine static.
        /// </summary>
        private bool modelCacheEnabled_ = true;

        [Category("Graphics")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool ModelCacheEnabled
        {
            get
            {
                return modelCacheEnabled_;
            }
            set
            {
                modelCacheEnabled_ = value;
                SetValue("ModelCacheEnabled", modelCacheEnabled_);
                RaisePropertyChangedEvent("ModelCacheEnabled");
            }
        }

        private bool ShouldSerializeModelCacheEnabled()
        {
            return Contains("ModelCacheEnabled");
        }

        /// <summary>
        /// The default of 1920 combines with ReferenceHeight's 1080. Both setters also update the
        /// matching RenderableFont static.
        /// </summary>
        private int referenceWidth_ = 1920;

        [Category("Graphics")]
        public int ReferenceWidth
        {
            get
            {
                return referenceWidth_;
            }
            set
            {
                referenceWidth_ = value;
                SetValue("ReferenceWidth", referenceWidth_);
                RenderableFont.ReferenceWidth = referenceWidth_;
                RaisePropertyChangedEvent("ReferenceWidth");
            }
        }

        private bool ShouldSerializeReferenceWidth()
        {
            return Contains("ReferenceWidth");
        }

        private int referenceHeight_ = 1080;

        [Category("Graphics")]
        public int ReferenceHeight
        {
            get
            {
                return referenceHeight_;
            }
            set
            {
                referenceHeight_ = value;
                SetValue("ReferenceHeight", referenceHeight_);
                RenderableFont.ReferenceHeight = referenceHeight_;
                RaisePropertyChangedEvent("ReferenceHeight");
            }
        }

        private bool ShouldSerializeReferenceHeight()
        {
            return Contains("ReferenceHeight");
        }

        /// <summary>
        /// Default ratio of 16:9, which matches the 1920x1080 reference size. The value is stored
        /// and announced only; nothing here checks it against ReferenceWidth and ReferenceHeight.
        /// </summary>
        private Rational aspectRatio_ = new Rational(16, 9);

        [Category("Graphics")]
        [TypeConverter(typeof(AspectRatioConverter))]
        public Rational AspectRatio
        {
            get
            {
                return aspectRatio_;
            }
            set
            {
                aspectRatio_ = value;
                SetValue("AspectRatio", aspectRatio_);
                RaisePropertyChangedEvent("AspectRatio");
            }
        }

        private bool ShouldSerializeAspectRatio()
        {
            return Contains("AspectRatio");
        }

        /// <summary>
        /// A percentage edited like the audio gains, but with no clamping. The setter copies it
        /// into Light.CutoffIntensity.
        /// </summary>
        private float cutoffIntensity_ = 0.01f;

        [Category("Graphics")]
        [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [TypeConverter(typeof(PercentageConverter))]
        [Percentage]
        public float CutoffIntensity
        {
            get
            {
                return cutoffIntensity_;
            }
            set
            {
                cutoffIntensity_ = value;
                SetValue("CutoffIntensity", cutoffIntensity_);
                Light.CutoffIntensity = cutoffIntensity_;
                RaisePropertyChangedEvent("CutoffIntensity");
            }
        }

        private bool ShouldSerializeCutoffIntensity()
        {
            return Contains("CutoffIntensity");
        }

        /// <summary>
        /// This skinning flag and NormalizeTangentSpaceAfterSkinning each mirror into a
        /// RiggedObject static of the same name in their setters, in OnLoad and in the constructor.
        /// </summary>
        private bool weightedTangentSpaceSkinning_ = true;

        [Category("Graphics")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool WeightedTangentSpaceSkinning
        {
            get
            {
                return weightedTangentSpaceSkinning_;
            }
            set
            {
                weightedTangentSpaceSkinning_ = value;
                SetValue("WeightedTangentSpaceSkinning", weightedTangentSpaceSkinning_);
                RiggedObject.WeightedTangentSpaceSkinning = weightedTangentSpaceSkinning_;
                RaisePropertyChangedEvent("WeightedTangentSpaceSkinning");
            }
        }

        private bool ShouldSerializeWeightedTangentSpaceSkinning()
        {
            return Contains("WeightedTangentSpaceSkinning");
        }

        private bool normalizeTangentSpaceAfterSkinning_ = true;

        [Category("Graphics")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool NormalizeTangentSpaceAfterSkinning
        {
            get
            {
                return normalizeTangentSpaceAfterSkinning_;
            }
            set
            {
                normalizeTangentSpaceAfterSkinning_ = value;
                SetValue("NormalizeTangentSpaceAfterSkinning", normalizeTangentSpaceAfterSkinning_);
                RiggedObject.NormalizeTangentSpaceAfterSkinning = normalizeTangentSpaceAfterSkinning_;
                RaisePropertyChangedEvent("NormalizeTangentSpaceAfterSkinning");
            }
        }

        private bool ShouldSerializeNormalizeTangentSpaceAfterSkinning()
        {
            return Contains("NormalizeTangentSpaceAfterSkinning");
        }

        private double particleSimulationRate_ = 30.0;

        [Category("Graphics")]
        public double ParticleSimulationRate
        {
            get
            {
                return particleSimulationRate_;
            }
            set
            {
                // Kept strictly positive. A value of zero or below becomes Double.Epsilon, the
                // smallest positive double, so later code that divides by the rate never gets
                // exactly zero.
                particleSimulationRate_ = System.Math.Max(value, Double.Epsilon);
                SetValue("ParticleSimulationRate", particleSimulationRate_);
                RaisePropertyChangedEvent("ParticleSimulationRate");
            }
        }

        private bool ShouldSerializeParticleSimulationRate()
        {
            return Contains("ParticleSimulationRate");
        }

        #endregion
        #region Physics

        private double simulationRate_ = 60.0;

        [Category("Physics")]
        public double SimulationRate
        {
            get
            {
                return simulationRate_;
            }
            set
            {
                // Same lower bound as ParticleSimulationRate. For example, setting -60 stores
                // Double.Epsilon, not -60.
                simulationRate_ = System.Math.Max(value, Double.Epsilon);
                SetValue("SimulationRate", simulationRate_);
                RaisePropertyChangedEvent("SimulationRate");
            }
        }

        private bool ShouldSerializeSimulationRate()
        {
            return Contains("SimulationRate");
        }

        private int nIterationsMax_ = 8;

        [Category("Physics")]
        public int MaxNumberOfIterations
        {
            get
            {
                return nIterationsMax_;
            }
            set
            {
                // At least one iteration. Setting 0 or -3 stores 1.
                nIterationsMax_ = System.Math.Max(value, 1);
                SetValue("MaxNumberOfIterations", nIterationsMax_);
                RaisePropertyChangedEvent("MaxNumberOfIterations");
            }
        }

        private bool ShouldSerializeMaxNumberOfIterations()
        {
            return Contains("MaxNumberOfIterations");
        }

        /// <summary>
        /// Points straight down the negative Y axis with a magnitude of 9.80665.
        /// </summary>
        private Vector3 gravity_ = new Vector3(0.0f, -9.80665f, 0.0f);

        [Category("Physics")]
        public Vector3 Gravity
        {
            get
            {
                return gravity_;
            }
            set
            {
                gravity_ = value;
                SetValue("Gravity", gravity_);
                RaisePropertyChangedEvent("Gravity");
            }
        }

        private bool ShouldSerializeGravity()
        {
            return Contains("Gravity");
        }

        #endregion
        #region AI

        private int nProximityGridSubdivisions_ = 16;

        [Category("AI")]
        [DisplayName("ProximityGridSubdivisions")]
        public int NumberOfProximityGridSubdivisions
        {
            get
            {
                return nProximityGridSubdivisions_;
            }
            set
            {
                // Negative input becomes 0, while 0 itself is accepted. This lower bound differs
                // from MaxNumberOfIterations' bound of 1.
                nProximityGridSubdivisions_ = System.Math.Max(value, 0);
                SetValue("NumberOfProximityGridSubdivisions", nProximityGridSubdivisions_);
                RaisePropertyChangedEvent("NumberOfProximityGridSubdivisions");
            }
        }

        private bool ShouldSerializeNumberOfProximityGridSubdivisions()
        {
            return Contains("NumberOfProximityGridSubdivisions");
        }

        #endregion
        #region Archive

        /// <summary>
        /// Hidden from the property grid, like PatternsToExcludeFromArchive, but still serialized
        /// whenever the key is present in the store.
        /// </summary>
        private string[] archiveNames_ = new string[] { "game" };

        [Category("Archive")]
        [TypeConverter(typeof(StringCollectionConverter))]
        [Browsable(false)]
        [DisplayName("Archives")]
        public string[] ArchiveNames
        {
            get
            {
                return archiveNames_;
            }
            set
            {
                archiveNames_ = value;
                SetValue("ArchiveNames", archiveNames_);
                RaisePropertyChangedEvent("ArchiveNames");
            }
        }

        private bool ShouldSerializeArchiveNames()
        {
            return Contains("ArchiveNames");
        }

        /// <summary>
        /// Wildcard file patterns, one entry per pattern. The setter keeps the caller's array as
        /// is.
        /// </summary>
        private string[] excludeFromArchive_ = new string[] { "*.exe", "*.dll", "*.lnk", "*.cmd", "*.bat", "*.chm", "*.zip", "*.dpk" };

        [Browsable(false)]
        [DisplayName("ExcludeFromArchive")]
        [Category("Archive")]
        [TypeConverter(typeof(StringCollectionConverter))]
        public string[] PatternsToExcludeFromArchive
        {
            get
            {
                return excludeFromArchive_;
            }
            set
            {
                excludeFromArchive_ = value;
                SetValue("PatternsToExcludeFromArchive", excludeFromArchive_);
                RaisePropertyChangedEvent("PatternsToExcludeFromArchive");
            }
        }

        private bool ShouldSerializePatternsToExcludeFromArchive()
        {
            return Contains("PatternsToExcludeFromArchive");
        }

        #endregion
        #region Shader Compiler

        /// <summary>
        /// The default option string is copied into Shader.CompilerOptions by the constructor, by
        /// the setter and by OnLoad.
        /// </summary>
        private string shaderCompilerOptions_ = "-O3 -strict";

        [Category("Shader Compiler")]
        public string ShaderCompilerOptions
        {
            get
            {
                return shaderCompilerOptions_;
            }
            set
            {
                shaderCompilerOptions_ = value;
                SetValue("ShaderCompilerOptions", shaderCompilerOptions_);
                Shader.CompilerOptions = shaderCompilerOptions_;
                RaisePropertyChangedEvent("ShaderCompilerOptions");
            }
        }

        private bool ShouldSerializeShaderCompilerOptions()
        {
            return Contains("ShaderCompilerOptions");
        }

        /// <summary>
        /// Empty rather than null by default, so the joined Shader string starts out empty, not
        /// null.
        /// </summary>
        private string[] shaderPreprocessorDefinitions_ = new string[0];

        [Category("Shader Compiler")]
        [TypeConverter(typeof(StringCollectionConverter))]
        public string[] ShaderPreprocessorDefinitions
        {
            get
            {
                return shaderPreprocessorDefinitions_;
            }
            set
            {
                shaderPreprocessorDefinitions_ = value;
                SetValue("ShaderPreprocessorDefinitions", shaderPreprocessorDefinitions_);
                // Same conversion as in the constructor and OnLoad. All three must use the same
                // separator so the Shader static looks the same whichever path set it.
                Shader.GlobalPreprocessorDefinitions = shaderPreprocessorDefinitions_ != null ? String.Join(";", shaderPreprocessorDefinitions_) : null;
                RaisePropertyChangedEvent("ShaderPreprocessorDefinitions");
            }
        }

        private bool ShouldSerializeShaderPreprocessorDefinitions()
        {
            return Contains("ShaderPreprocessorDefinitions");
        }

        #endregion

        /// <summary>
        /// Reads settings without catching anything, so read errors reach the caller. LoadOrDefault
        /// wraps this method for callers that want defaults instead.
        /// </summary>
        public static ProjectConfiguration Load()
        {
            ProjectConfiguration configuration = new ProjectConfiguration();
            // The plain file name is passed to ReadXml. How that name is resolved, for example
            // through the virtual file system, is up to the base class.
            configuration.ReadXml(fileName_);
            // Only when the default virtual file system is a Dpk or Zip archive does a loose copy
            // on disk get a second read.
            if (VirtualFileSystem.Default is DpkFileSystem || 
                VirtualFileSystem.Default is ZipFileSystem)
            {
                // File.Exists resolves the relative name against the current working directory.
                if (File.Exists(fileName_))
                {
                    configuration.ReadXml("file://" + fileName_);
                }
            }
            // Raised only after every read, so load handling works on the final set of stored
            // keys.
            configuration.RaiseLoadEvent();
            return configuration;
        }

        /// <summary>
        /// Falls back to a fresh default instance when Load throws a SystemException, such as an
        /// I/O or format error. Exceptions outside that hierarchy still propagate. The fallback has
        /// already pushed its defaults into the engine statics through the constructor.
        /// </summary>
        public static ProjectConfiguration LoadOrDefault()
        {
            try
            {
                return Load();
            }
            catch (SystemException)
            {
                return new ProjectConfiguration();
            }
        }

        public void Save()
        {
            WriteXml(fileName_);
        }

        /// <summary>
        /// Calls the base hook first, then reads each key back with the current field value as the
        /// fallback, so a key missing from the file leaves the default in place.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Fields are assigned directly, without going through the setters. The clamps and
            // lower bounds in the setters are therefore not applied to loaded values, and no
            // PropertyChanged events are raised here.
            languages_ = GetValueOrDefault("LanguageCodes", languages_);
            defaultLanguage_ = GetValueOrDefault("DefaultLanguageCode", defaultLanguage_);
            specialCharacters_ = GetValueOrDefault("SpecialCharacters", specialCharacters_);
            cutoffGain_ = GetValueOrDefault("CutoffGain", cutoffGain_);
            airAbsorptionGain_ = GetValueOrDefault("AirAbsorptionGain", airAbsorptionGain_);
            speedOfSound_ = GetValueOrDefault("SpeedOfSound", speedOfSound_);
            soundGain_ = GetValueOrDefault("SoundGain", soundGain_);
            speechGain_ = GetValueOrDefault("SpeechGain", speechGain_);
            musicGain_ = GetValueOrDefault("MusicGain", musicGain_);
            modelCacheEnabled_ = GetValueOrDefault("ModelCacheEnabled", modelCacheEnabled_);
            referenceWidth_ = GetValueOrDefault("ReferenceWidth", referenceWidth_);
            referenceHeight_ = GetValueOrDefault("ReferenceHeight", referenceHeight_);
            aspectRatio_ = GetValueOrDefault("AspectRatio", aspectRatio_);
            cutoffIntensity_ = GetValueOrDefault("CutoffIntensity", cutoffIntensity_);
            weightedTangentSpaceSkinning_ = GetValueOrDefault("WeightedTangentSpaceSkinning", weightedTangentSpaceSkinning_);
            normalizeTangentSpaceAfterSkinning_ = GetValueOrDefault("NormalizeTangentSpaceAfterSkinning", normalizeTangentSpaceAfterSkinning_);
            particleSimulationRate_ = GetValueOrDefault("ParticleSimulationRate", particleSimulationRate_);
            simulationRate_ = GetValueOrDefault("SimulationRate", simulationRate_);
            nIterationsMax_ = GetValueOrDefault("MaxNumberOfIterations", nIterationsMax_);
            gravity_ = GetValueOrDefault("Gravity", gravity_);
            nProximityGridSubdivisions_ = GetValueOrDefault("NumberOfProximityGridSubdivisions", nProximityGridSubdivisions_);
            archiveNames_ = GetValueOrDefault("ArchiveNames", archiveNames_);
            excludeFromArchive_ = GetValueOrDefault("PatternsToExcludeFromArchive", excludeFromArchive_);
            shaderCompilerOptions_ = GetValueOrDefault("ShaderCompilerOptions", shaderCompilerOptions_);
            shaderPreprocessorDefinitions_ = GetValueOrDefault("ShaderPreprocessorDefinitions", shaderPreprocessorDefinitions_);
            // Re-pushes the engine statics because the assignments above changed the fields
            // without calling the setters that would normally push them. This list matches the
            // constructor's.
            Voice.CutoffGain = cutoffGain_;
            RenderableFont.ReferenceWidth = referenceWidth_;
            RenderableFont.ReferenceHeight = referenceHeight_;
            Light.CutoffIntensity = cutoffIntensity_;
            RiggedObject.WeightedTangentSpaceSkinning = weightedTangentSpaceSkinning_;
            RiggedObject.NormalizeTangentSpaceAfterSkinning = normalizeTangentSpaceAfterSkinning_;
            Shader.CompilerOptions = shaderCompilerOptions_;
            Shader.GlobalPreprocessorDefinitions = shaderPreprocessorDefinitions_ != null ? String.Join(";", shaderPreprocessorDefinitions_) : null;
        }

        #region INotifyPropertyChanged

        /// <summary>
        /// Raised by every public settable property with that property's own name, but never by
        /// OnLoad.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, e);
            }
        }

        /// <summary>
        /// Wraps the name in PropertyChangedEventArgs. The names passed in match the property
        /// names, so data-binding listeners can find the changed property.
        /// </summary>
        private void RaisePropertyChangedEvent(string name)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(name));
        }

        #endregion
    }
}
