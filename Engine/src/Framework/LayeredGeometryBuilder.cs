/*
 * Builds a .geometry asset from a layered image file with a .psd or .pdd extension. The static
 * members convert paths between source and destination form using that output extension. The build
 * rule is created lazily from SourcePath and FileMetadataCollection on first access, then cached.
 * DoBuild loads the layered image and packs its layers into a texture atlas. It lets the rule
 * transform the atlas, wraps the atlas in a clamped color map and imports the layers into a
 * LayeredGeometry. It then saves the geometry to DestinationPath and returns it.
 */
using System;

using Engine.Graphics;
using Engine.Imaging;

namespace Engine.Framework
{
    public class LayeredGeometryBuilder : AssetBuilder
    {
        #region Class

        #region Fields

        private static readonly string[] extensions_;
        private static readonly string outExtension_;

        #endregion

        #region Constructors

        static LayeredGeometryBuilder()
        {
            outExtension_ = ".geometry";

            // extensions must be sorted in order to use Array.BinarySearch later.
            extensions_ = new string[] { ".psd", ".pdd" };
            Array.Sort(extensions_, StringComparer.Ordinal);
        }

        public LayeredGeometryBuilder(string path)
            : base(path)
        {
        }

        #endregion

        #region Methods

        public static bool HasDestinationExtension(string path)
        {
            // The match ignores case, so "tree.GEOMETRY" returns true, and a null or empty path
            // returns false without calling EndsWith.
            return !String.IsNullOrEmpty(path) && path.EndsWith(outExtension_, StringComparison.OrdinalIgnoreCase);
        }

        public static string GetDestinationPath(string path)
        {
            return MakeDestinationPath(path, outExtension_);
        }

        public static string GetSourcePathFromDestinationPath(string path)
        {
            return MakeSourcePathFromDestinationPath(path, outExtension_);
        }

        #endregion

        #endregion

        #region Fields

        private LayeredGeometryBuildRule rule_;

        #endregion

        #region AssetBuilder

        public override bool AcceptsPatternsAsSource
        {
            get
            {
                return false;
            }
        }

        public override string[] AllowedSourceExtensions
        {
            get
            {
                // Hands out the shared sorted static array, the same instance for every builder.
                return extensions_;
            }
        }

        public override string DestinationExtension
        {
            get
            {
                return outExtension_;
            }
        }

        public override AssetBuildRule AssetBuildRule
        {
            get
            {
                // The rule is built from the values at first access and reused on every later
                // call.
                if (rule_ == null)
                {
                    rule_ = new LayeredGeometryBuildRule(SourcePath, FileMetadataCollection);
                }
                return rule_;
            }
        }

        #endregion

        #region Properties

        public LayeredGeometryBuildRule LayeredGeometryBuildRule
        {
            get
            {
                // This cast yields null if a subclass overrides AssetBuildRule to return a
                // different rule type.
                return AssetBuildRule as LayeredGeometryBuildRule;
            }
        }

        #endregion

        #region AssetBuilder

        protected override object DoBuild()
        {
            // The using block disposes the layered image once the build finishes, whether it
            // succeeds or throws.
            using (var layeredImage = LayeredImage.Load(SourcePath))
            {
                var textureAtlas = TextureAtlas.FromLayeredImage(layeredImage, LayeredGeometryBuildRule.PowerOfTwo, LayeredGeometryBuildRule.Padding, PixelFormat.Argb);
                // If the rule throws a SystemException, the atlas created above is disposed before
                // the exception is rethrown, so it is not leaked.
                try
                {
                    textureAtlas = LayeredGeometryBuildRule.Apply(textureAtlas);
                }
                catch (SystemException)
                {
                    textureAtlas.Dispose();
                    throw;
                }

                var geometry = new LayeredGeometry(SourceFileNameWithoutExtension);

                var colorMap = new Map(DestinationPath, AccessMode.Static, textureAtlas);
                // Clamp stops texture coordinates at the atlas edges instead of repeating the
                // image.
                colorMap.SetWrapMode(WrapMode.Clamp);
                geometry.ColorMap = colorMap;

                // On a failed import or save the geometry, which now holds the color map, is
                // disposed and the error rethrown. On success the caller owns the returned
                // geometry.
                try
                {
                    geometry.ImportLayers(layeredImage, textureAtlas);
                    geometry.Save(DestinationPath);
                }
                catch (SystemException)
                {
                    geometry.Dispose();
                    throw;
                }
                return geometry;
            }
        }

        #endregion
    }
}
