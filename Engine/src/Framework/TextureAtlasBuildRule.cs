using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Schema;
using Engine;
using Engine.Graphics;
using Engine.Input;
using Engine.Imaging;

namespace Engine.Framework
{
    /// <summary>
    /// Represents the rule for building a texture atlas.
    /// </summary>
    public class TextureAtlasBuildRule : AssetBuildRule
    {
        /// <summary>
        /// These field initializers are the defaults. The constructor then overrides each one from
        /// stored metadata, so they apply only when no value is stored for that key.
        /// </summary>
        private PixelFormat pixelFormat_ = PixelFormat.Dxt1;
        private float compressionQuality_ = 1.0f;
        private bool errorDiffusion_;
        private bool createMipmaps_ = true;
        private float fadeMipmapAmount_;
        private Color4 fadeMipmapColor_ = Color4.White;
        private bool powerOfTwo_;
        private int padding_ = 8;
        private bool allowRotatedImages_ = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextureAtlasBuildRule"/> class.
        /// </summary>
        public TextureAtlasBuildRule(string path, FileMetadataCollection directory)
            : base(path, directory)
        {
            pixelFormat_ =
                GetValueOrDefault<PixelFormat>("PixelFormat", pixelFormat_);
            compressionQuality_ =
                GetValueOrDefault<float>("CompressionQuality", compressionQuality_);
            errorDiffusion_ =
                GetValueOrDefault<bool>("ErrorDiffusion", errorDiffusion_);
            createMipmaps_ =
                GetValueOrDefault<bool>("CreateMipmaps", createMipmaps_);
            fadeMipmapAmount_ =
                GetValueOrDefault<float>("FadeMipmapAmount", fadeMipmapAmount_);
            fadeMipmapColor_ =
                GetValueOrDefault<Color4>("FadeMipmapColor", fadeMipmapColor_);
            powerOfTwo_ =
                GetValueOrDefault<bool>("PowerOfTwo", powerOfTwo_);
            // A stored value is read as-is. The clamp to 0 or more is applied only by the Padding
            // setter.
            padding_ = 
                GetValueOrDefault<int>("Padding", padding_);
            // The generic type is inferred from the bool default.
            allowRotatedImages_ =
                GetValueOrDefault("AllowRotatedImages", allowRotatedImages_);
        }

        /// <summary>
        /// Gets or sets the pixel format of the asset.
        /// </summary>
        [Category("Pixel Format")]
        public PixelFormat PixelFormat
        {
            get
            {
                return pixelFormat_;
            }
            set
            {
                pixelFormat_ = value;
                // Each setter writes through to metadata, which makes the matching ShouldSerialize
                // method return true from then on.
                SetValue("PixelFormat", pixelFormat_);
            } 
        }

        /// <summary>
        /// Gets a value indicating whether the object should be serialized.
        /// </summary>
        protected bool ShouldSerializePixelFormat()
        {
            // Serialized only when a value was explicitly stored, so unset properties keep
            // following the defaults.
            return Contains("PixelFormat");
        }

        /// <summary>
        /// Gets or sets the compression quality.
        /// </summary>
        [Percentage]
        [Category("Pixel Format")]
        [TypeConverter(typeof(PercentageConverter))]
        [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public float CompressionQuality
        {
            get
            {
                return compressionQuality_;
            }
            set
            {
                compressionQuality_ = value;
                SetValue("CompressionQuality", compressionQuality_);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the object should be serialized.
        /// </summary>
        protected bool ShouldSerializeCompressionQuality()
        {
            return Contains("CompressionQuality");
        }

        /// <summary>
        /// Gets or sets whether to use dither images.
        /// </summary>
        [Category("Pixel Format")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool ErrorDiffusion
        {
            get
            {
                return errorDiffusion_;
            }
            set
            {
                errorDiffusion_ = value;
                SetValue("ErrorDiffusion", errorDiffusion_);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the object should be serialized.
        /// </summary>
        protected bool ShouldSerializeErrorDiffusion()
        {
            return Contains("ErrorDiffusion");
        }

        /// <summary>
        /// Gets or sets whether to create mipmap levels.
        /// </summary>
        [Category("Mipmaps")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool CreateMipmaps
        {
            get
            {
                return createMipmaps_;
            }
            set
            {
                createMipmaps_ = value;
                SetValue("CreateMipmaps", createMipmaps_);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the object should be serialized.
        /// </summary>
        protected bool ShouldSerializeCreateMipmaps()
        {
            return Contains("CreateMipmaps");
        }

        /// <summary>
        /// Gets or sets the fading amount for the mipmaps.
        /// </summary>
        [Percentage]
        [Category("Mipmaps")]
        [TypeConverter(typeof(PercentageConverter))]
        [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public float FadeMipmapAmount
        {
            get
            {
                return fadeMipmapAmount_;
            }
            set
            {
                fadeMipmapAmount_ = value;
                SetValue("FadeMipmapAmount", fadeMipmapAmount_);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the object should be serialized.
        /// </summary>
        protected bool ShouldSerializeFadeMipmapAmount()
        {
            return Contains("FadeMipmapAmount");
        }

        /// <summary>
        /// Gets or sets the fading color for the mipmaps.
        /// </summary>
        [Category("Mipmaps")]
        public Color4 FadeMipmapColor
        {
            get
            {
                return fadeMipmapColor_;
            }
            set
            {
                fadeMipmapColor_ = value;
                SetValue("FadeMipmapColor", fadeMipmapColor_);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the object should be serialized.
        /// </summary>
        protected bool ShouldSerializeFadeMipmapColor()
        {
            return Contains("FadeMipmapColor");
        }
      
        /// <summary>
        /// Gets or sets whether to force power of two textures.
        /// </summary>
        [Category("Texture Atlas")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool PowerOfTwo
        {
            get
            {
                return powerOfTwo_;
            }
            set
            {
                powerOfTwo_ = value;
                SetValue("PowerOfTwo", powerOfTwo_);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the object should be serialized.
        /// </summary>
        protected bool ShouldSerializePowerOfTwo()
        {
            return Contains("PowerOfTwo");
        }

        /// <summary>
        /// Gets or sets the padding around images.
        /// </summary>
        [Category("Texture Atlas")]
        public int Padding
        {
            get
            {
                return padding_;
            }
            set
            {
                // Negative padding is stored as 0.
                padding_ = System.Math.Max(value, 0);
                SetValue("Padding", padding_);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the object should be serialized.
        /// </summary>
        protected bool ShouldSerializePadding()
        {
            return Contains("Padding");
        }

        /// <summary>
        /// Gets or sets whether to allow rotation of the images.
        /// </summary>
        [Category("Texture Atlas")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool AllowRotatedImages
        {
            get
            {
                return allowRotatedImages_;
            }
            set
            {
                allowRotatedImages_ = value;
                SetValue("AllowRotatedImages", allowRotatedImages_);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the object should be serialized.
        /// </summary>
        protected bool ShouldSerializeAllowRotatedImages()
        {
            return Contains("AllowRotatedImages");
        }

        /// <summary>
        /// Applies the build rule on the specified texture atlas and returns the modified image.
        /// </summary>
        public TextureAtlas Apply(TextureAtlas texture)
        {
            return Apply(texture, true, true);
        }

        /// <summary>
        /// Applies the build rule on the specified texture atlas and returns the modified image.
        /// </summary>
        public TextureAtlas Apply(TextureAtlas texture, bool pixelFormatParams, bool mipmapParams)
        {
            // Generate mipmaps:
            if (texture != null)
            {
                // With mipmapParams on but CreateMipmaps off, fading still runs on any mipmap
                // levels the atlas already has.
                if (mipmapParams && CreateMipmaps)
                {
                    try
                    {
                        texture.GenerateMipmaps();
                    }
                    catch (SystemException ex)
                    {
                        throw new ApplicationException(string.Format("Could not generate mipmaps of \"{0}\"", this.Path), ex);
                    }
                }
            }

            // Fade mipmaps:
            if (texture != null)
            {
                // A single level means there are no mipmaps to fade, and this check also keeps
                // count - 1 in the division below above zero.
                if (mipmapParams && FadeMipmapAmount > 0.0f && texture.NumberOfMipmapLevels > 1)
                {
                    try
                    {
                        int count = texture.NumberOfMipmapLevels;
                        for (int mipmapLevel = 1; mipmapLevel < count; mipmapLevel++)
                        {
                            // The fade grows linearly with the level, and the last level gets the
                            // full amount. Example: with 5 levels and an amount of 0.8, levels 1
                            // to 4 blend by 0.2, 0.4, 0.6 and 0.8.
                            float blendAmount = (FadeMipmapAmount * mipmapLevel) / (count - 1);
                            for (int face = 0; face < texture.NumberOfFaces; face++)
                            {
                                texture.Images[mipmapLevel, face].Blend(BlendMode.Lerp, FadeMipmapColor, blendAmount);
                            }
                        }
                    }
                    catch (SystemException ex)
                    {
                        throw new ApplicationException(string.Format("Could not fade mipmaps of \"{0}\"", this.Path), ex);
                    }
                }
            }

            // Convert pixel formats:
            if (texture != null)
            {
                if (pixelFormatParams)
                {
                    // PixelFormat.Unknown means the atlas keeps its current format, which is Argb
                    // when it comes from DoBuild.
                    if (PixelFormat != PixelFormat.Unknown)
                        texture.ConvertTo(PixelFormat, CompressionQuality, ErrorDiffusion);
                }
            }

            return texture;
        }

    }
}
