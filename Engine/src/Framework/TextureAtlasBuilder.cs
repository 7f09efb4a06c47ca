/*
 * Compiles a group of source images, selected by a pattern, into a single texture atlas saved with
 * the ".atlas" extension. The build rule is created lazily from the source path and file metadata
 * and supplies packing settings (power of two, padding, rotation) plus mipmap and pixel-format
 * settings. DoBuild loads each source as an ARGB layer named after its file, packs the layers with
 * TextureAtlas.FromLayeredImage, applies the rule and saves. A separate static helper rebuilds a
 * particle system's color map as an atlas and converts each emitter's sub-image bounds to
 * normalized coordinates.
 */
using System;
using System.IO;
using Engine;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Math;

namespace Engine.Framework
{
    /// <summary>
    /// Provides methods to compile a texture atlas.
    /// </summary>
    public class TextureAtlasBuilder : AssetBuilder
    {
        /// <summary>
        /// Sorted once in the static constructor, so AllowedSourceExtensions always returns the
        /// list in ordinal ascending order.
        /// </summary>
        private static readonly string[] extensions_;
        private static readonly string outExtension_;
        private TextureAtlasBuildRule rule_;

        static TextureAtlasBuilder()
        {
            outExtension_ = ".atlas";
            extensions_ = new string[]
                {
                    ".dds",
                    ".psd",
                    ".pdd",
                    ".jpg",
                    ".jpe",
                    ".jpeg",
                    ".jfi",
                    ".jfif",
                    ".bmp",
                    ".dib",
                    ".rle",
                    ".png",
                    ".tga",
                    ".vda",
                    ".icb",
                    ".vst",
                    ".tpic",
                    ".hdr",
                    ".pic"
                };
            // Ordinal sorting matches the ascending order that
            // TextureBuilder.DefaultSourceExtensions documents as required; every entry is
            // lowercase.
            Array.Sort<string>(extensions_, StringComparer.Ordinal);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextureAtlasBuilder"/> class.
        /// </summary>
        public TextureAtlasBuilder(string path)
            : base(path)
        {
        }

        /// <summary>
        /// Determines whether the specified path has a destination file extension.
        /// </summary>
        public static bool HasDestinationExtension(string path)
        {
            // The comparison ignores case, so "Sprites.ATLAS" matches; a null or empty path
            // returns false.
            return (!String.IsNullOrEmpty(path) && (path.EndsWith(outExtension_, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Gets the destination path for the specified source path.
        /// </summary>
        public static string GetDestinationPath(string path)
        {
            // Uses the pattern-based helper because the source of an atlas is a pattern rather
            // than a single file.
            return AssetBuilder.MakeDestinationPathFromPattern(path, outExtension_);
        }

        /// <inherictif />
        public override bool AcceptsPatternsAsSource
        {
            get
            {
                return true;
            }
        }

        /// <inherictif />
        public override string[] AllowedSourceExtensions
        {
            get
            {
                return extensions_;
            }
        }

        /// <inherictif />
        public override string DestinationExtension
        {
            get
            {
                return outExtension_;
            }
        }

        /// <inherictif />
        public override AssetBuildRule AssetBuildRule
        {
            get
            {
                // Built once per builder; the rule reads its settings from the metadata in its
                // constructor, so later metadata edits are not picked up by this instance.
                if (rule_ == null)
                    rule_ = new TextureAtlasBuildRule(SourcePath, FileMetadataCollection);
                return rule_;
            }
        }

        /// <summary>
        /// Gets the texture atlas build rule for the source asset.
        /// </summary>
        public TextureAtlasBuildRule TextureAtlasBuildRule
        {
            get
            {
                // The as-cast yields null if a subclass overrides AssetBuildRule to return a
                // different rule type.
                return this.AssetBuildRule as TextureAtlasBuildRule;
            }
        }

        /// <summary>
        /// Rebuilds the color map of the specified particle system as a texture atlas.
        /// </summary>
        public static void BuildParticleSystemTexture(ParticleSystem particleSystem)
        {
            if (particleSystem != null)
            {
                if (particleSystem.ColorMap != null)
                {
                    // Build texture atlas:
                    TextureAtlas atlas = null;
                    // BuildTextureAtlas may hand back the atlas itself or only its path; when only
                    // a path comes back, the atlas is loaded from disk below.
                    string atlasPath = AssetBuilder.BuildTextureAtlas(particleSystem.ColorMap.Name, out atlas);
                    if (atlas == null && !string.IsNullOrEmpty(atlasPath))
                    {
                        try
                        {
                            atlas = TextureAtlas.Load(atlasPath);
                        }
                        catch (SystemException ex)
                        {
                            // A failed load is only reported on standard error; the particle
                            // system and its emitters are then left unchanged.
                            Console.Error.WriteLine(ex.Message);
                        }                      
                    }


                    // Update particle system:
                    if (atlas != null)
                    {
                        // The color map is replaced by a static map with the same name that wraps
                        // the new atlas.
                        particleSystem.ColorMap = new Map(particleSystem.ColorMap.Name, AccessMode.Static, atlas);
                        float w = atlas.Width;
                        float h = atlas.Height;
                        foreach (Emitter emitter in particleSystem.Emitters)
                        {
                            // Each emitter starts from a zero rectangle, so one with no image name
                            // or a name not found in the atlas ends up with zero map coordinates.
                            AxisAlignedRectangle mapRect = new AxisAlignedRectangle(Vector2.Zero, Vector2.Zero);
                            string imageName = emitter.ImageName;
                            if (!string.IsNullOrEmpty(imageName))
                            {
                                SubImage img = atlas.SubImages.TryGetNamedItem(imageName);
                                if (img != null)
                                {
                                    // Pixel bounds become fractions of the atlas size: in a
                                    // 512x256 atlas, a sub-image spanning 128..256 horizontally
                                    // and 64..128 vertically gives Minimum (0.25, 0.25) and
                                    // Maximum (0.5, 0.5).
                                    mapRect.Minimum = new Vector2(img.Left / w, img.Top / h);
                                    mapRect.Maximum = new Vector2(img.Right / w, img.Bottom / h);
                                }
                            }
                            emitter.MapCoords = mapRect;
                        }
                    }
                }
            }
        }

        protected override object DoBuild()
        {
            // The layered image is only a temporary container for packing and is disposed when the
            // build ends; the atlas built from it is returned.
            using (LayeredImage tmp = new LayeredImage())
            {
                // Load and convert all source images as ARGB:
                foreach (string item in this.SourcePaths)
                {
                    ImageLayer layer = ImageLayer.Load(item);

                    // Check for non-square textures:
                    if (layer.Width != layer.Height && TextureAtlasBuildRule.AllowRotatedImages == false)
                    {
                        layer.Dispose();
                        throw new NotSupportedException(string.Format("\"{0}\": Non-square texture", item));
                    }

                    // Layers are named by file name without directory or extension, so two sources
                    // with the same file name in different folders receive the same name.
                    layer.Name = Path.GetFileNameWithoutExtension(item);
                    // Every layer is converted to ARGB so all of them share one format before
                    // packing; the final pixel format comes from the rule afterwards.
                    layer.ConvertTo(PixelFormat.Argb);
                    tmp.Layers.Add(layer);
                }

                // Build texture atlas:
                TextureAtlas atlas = TextureAtlas.FromLayeredImage(tmp, TextureAtlasBuildRule.PowerOfTwo, TextureAtlasBuildRule.Padding, PixelFormat.Argb);

                // Build and save:
                try
                {
                    // Apply adds mipmaps, fades them and converts the pixel format according to
                    // the rule; on success the caller owns the returned atlas.
                    atlas = TextureAtlasBuildRule.Apply(atlas);
                    atlas.Save(this.DestinationPath);
                    return atlas;
                }
                catch (SystemException)
                {
                    // On a SystemException from applying or saving, the atlas is disposed here
                    // before the exception is rethrown.
                    atlas.Dispose();
                    throw;
                }
            }
        }
    }
}
