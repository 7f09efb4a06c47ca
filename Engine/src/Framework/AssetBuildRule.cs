/*
 * Records which AssetBuilder subclass builds a file and offers static lookups that reach a rule
 * through AssetBuilder.ForFile. The constructor reads a stored type name and keeps the type only
 * if it is found in the executing assembly, is not abstract, derives from AssetBuilder and has a
 * public constructor taking one string; otherwise the cached type stays null. The AssetBuilderType
 * getter falls back to AssetBuilder.GetDefaultBuilderType for the path when no name is stored, and
 * the setter stores the type's full name for the next load.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;

#pragma warning disable 1591   // XML Documentation

namespace Engine.Framework
{
    public class AssetBuildRule : FileMetadata
    {
        private Type assetBuilderType_;

        public AssetBuildRule(string path, FileMetadataCollection directory)
            : base(path, directory)
        {
            // Resolve asset builder type.
            if (Contains("AssetBuilderType"))
            {
                string typeName = GetValue<string>("AssetBuilderType");
                if (!string.IsNullOrEmpty(typeName))
                {
                    // Resolve mapped type and checkthat it is of compatible
                    // type.
                    Type type = Assembly.GetExecutingAssembly()
                        .GetType(typeName);
                    if (type != null && !type.IsAbstract &&
                        type.IsSubclassOf(typeof(AssetBuilder)))
                    {
                        // See whether public constructor found.
                        if (type.GetConstructor(new Type[] {
                            typeof(string) }) != null)
                        {
                            assetBuilderType_ = type;
                        }
                    }
                }
            }
        }

        public static AssetBuildRule ForFile(string path)
        {
            AssetBuilder builder = AssetBuilder.ForFile(path);
            // A file with no builder gives a null rule instead of an exception.
            return builder == null ? null : builder.AssetBuildRule;
        }

        public static AssetBuildRule ForFile(string path,
            FileMetadataCollection directory)
        {
            AssetBuilder builder = AssetBuilder.ForFile(path, directory);
            return builder == null ? null : builder.AssetBuildRule;
        }

        [Browsable(false)]
        public Type AssetBuilderType
        {
            get
            {
                // Only a missing entry triggers the default; a stored name that failed to resolve
                // yields null here.
                if (!Contains("AssetBuilderType"))
                    return AssetBuilder.GetDefaultBuilderType(Path);
                return assetBuilderType_;
            }
            set
            {
                assetBuilderType_ = value;
                // The full name is what the constructor later passes to GetType on the executing
                // assembly.
                SetValue<string>("AssetBuilderType", assetBuilderType_.FullName);
            }
        }

        protected bool ShouldSerializeAssetBuilderType()
        {
            return Contains("AssetBuilderType");
        }
    }
}
