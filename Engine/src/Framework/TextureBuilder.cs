using System;
using System.IO;
using Engine;
using Engine.Imaging;

namespace Engine.Framework
{
    /// <summary>
    /// Provides methods to compile a 2D image.
    /// </summary>
    public class TextureBuilder : AssetBuilder
    {
        private static readonly string[] extensions_;
        private static readonly string outExtension_;
        private TextureBuildRule rule_;
        private bool normalMap_;

        static TextureBuilder()
        {
            outExtension_ = ".texture";
            extensions_ = new string[]
                {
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
            // HasDefaultSourceExtension uses a binary search, so the array must stay sorted. The
            // list comes out sorted because all entries are lowercase, ordinal order matches the
            // case-insensitive order of the search.
            Array.Sort<string>(extensions_, StringComparer.Ordinal);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextureBuilder"/> class.
        /// </summary>
        public TextureBuilder(string path)
            : base(path)
        {
        }

        /// <summary>
        /// Gets the default list of allowed source extensions.
        /// </summary>
        /// <remarks>
        /// This list of extensions must be in ascending order.
        /// </remarks>
        public static string[] DefaultSourceExtensions
        {
            get
            {
                // This returns the shared array itself. Any change a caller makes would break the
                // sorted order that the binary search relies on.
                return extensions_;
            }
        }

        /// <summary>
        /// Determines whether the specified path has a source file extension.
        /// </summary>
        public static bool HasDefaultSourceExtension(string path)
        {
            // Path.GetExtension returns the extension with its dot, which matches the form of the
            // entries. A path with no extension gives an empty string and is not found.
            return (!string.IsNullOrEmpty(path) && Array.BinarySearch<string>(extensions_, Path.GetExtension(path), StringComparer.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// Determines whether the specified path has a destination file extension.
        /// </summary>
        public static bool HasDestinationExtension(string path)
        {
            return (!String.IsNullOrEmpty(path) && (path.EndsWith(outExtension_, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Gets the destination path for the specified source path.
        /// </summary>
        public static string GetDestinationPath(string path)
        {
            return AssetBuilder.MakeDestinationPath(path, outExtension_);         
        }

        public static string GetSourcePathFromDestinationPath(string path)
        {
            return AssetBuilder.MakeSourcePathFromDestinationPath(path, outExtension_);       
        }

        /// <inherictif />
        public override bool AcceptsPatternsAsSource
        {
            get
            { 
                return false;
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
                // Created lazily on first use and reused afterwards, so settings changed on the
                // rule persist for this builder.
                if (rule_ == null)
                    rule_ = new TextureBuildRule(this.SourcePath, this.FileMetadataCollection);
                return rule_;
            }
        }

        /// <summary>
        /// Gets the texture build rule for the source asset.
        /// </summary>
        public TextureBuildRule TextureBuildRule
        {
            get
            {
                return this.AssetBuildRule as TextureBuildRule;
            }
        }

        public bool NormalMap
        {
            get { return normalMap_; }
            set { normalMap_ = value; }
        }

        protected override object DoBuild()
        {
            ImageFormat format = ImageFormat.Undetermined;
            // The format is reported by the load, so the check below rejects by actual content
            // rather than by file extension.
            TextureImage texture = TextureImage.Load(SourcePath, out format);

            // Check input format:
            if (format == ImageFormat.Dds)
            {
                // The loaded image is disposed before throwing, because no caller receives it on
                // this path.
                texture.Dispose();
                throw new IOException(string.Format("\"{0}\": invalid input format", SourcePath));
            }

            // Build and save:
            try
            {
                // Apply returns the image to keep. The variable is reassigned so that the catch
                // disposes the current instance.
                texture = TextureBuildRule.Apply(texture, NormalMap);
                texture.Save(DestinationPath);
                return texture;
            }
            catch (SystemException)
            {
                // Only SystemException types trigger disposal. Any other exception type leaves the
                // image undisposed.
                texture.Dispose();
                throw;
            }
        }
    }
}
