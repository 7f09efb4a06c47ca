/*
 * Loads game assets by first asking AssetBuilder to build each source path; the builder returns a
 * built file path and may also hand back the finished object. The built file is read from disk
 * only when no object comes back. Load failures of type SystemException are written to standard
 * error, and the method returns null instead of throwing. Models and script assemblies are cached
 * by built path. Models are cached and handed out as clones, while assemblies are cached and
 * returned as the same instance. The model cache is used only while both ModelCacheEnabled and the
 * project configuration allow it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Engine.Graphics;
using Engine.Imaging;

namespace Engine.Framework
{
    public static class AssetLoader
    {
        /// <summary>
        /// Keyed by built path; a null value records a built path that produced no model.
        /// </summary>
        private static Dictionary<string, NullObject> modelCache_;
        private static Dictionary<string, Assembly> assemblyCache_;
        private static bool modelCacheEnabled_ = true;

        /// <summary>
        /// Forwards to Project.RetailMode; when true, LoadModel skips
        /// ModelBuilder.BuildModelTextures.
        /// </summary>
        public static bool RetailMode
        {
            get { return Project.RetailMode; }
            set { Project.RetailMode = value; }
        }

        public static bool ModelCacheEnabled
        {
            get { return modelCacheEnabled_; }
            set { modelCacheEnabled_ = value; }
        }

        /// <summary>
        /// Both the local switch and the project setting must be on; if either is off, LoadModel
        /// neither reads nor writes the cache.
        /// </summary>
        private static bool IsModelCacheActive
        {
            get { return ModelCacheEnabled && Project.Configuration.ModelCacheEnabled; }
        }

        public static Dictionary<string, NullObject> ModelCache
        {
            get
            {
                // Returns null rather than an empty dictionary when caching is off, so indexing
                // the result needs a null check.
                if (!IsModelCacheActive)
                {
                    return null;
                }
                if (modelCache_ == null)
                {
                    modelCache_ = new Dictionary<string, NullObject>(AssetBuilder.StringComparer);
                }
                return modelCache_;
            }
        }

        public static Dictionary<string, Assembly> ScriptAssemblyCache
        {
            get
            {
                if (assemblyCache_ == null)
                {
                    assemblyCache_ = new Dictionary<string, Assembly>(AssetBuilder.StringComparer);
                }
                return assemblyCache_;
            }
        }

        /// <summary>
        /// Reads the field rather than the ModelCache property, so it still disposes and clears
        /// entries even while caching is switched off.
        /// </summary>
        public static void EmptyModelCache()
        {
            if (modelCache_ == null)
            {
                return;
            }
            foreach (NullObject model in modelCache_.Values)
            {
                if (model != null)
                {
                    model.Dispose();
                }
            }
            modelCache_.Clear();
        }

        /// <summary>
        /// Only drops the dictionary's references; the assemblies themselves are not disposed.
        /// </summary>
        public static void EmptyScriptAssemblyCache()
        {
            if (assemblyCache_ != null)
            {
                assemblyCache_.Clear();
            }
        }

        /// <summary>
        /// Gives the builder one separator style: on Windows "models/tree.mdl" becomes
        /// "models\tree.mdl", and where both separators are '/' the path is unchanged.
        /// </summary>
        private static string NormalizePath(string path)
        {
            return path.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
        }

        public static TextureImage LoadTexture(string path)
        {
            return LoadTexture(path, false);
        }

        public static TextureImage LoadTexture(string path, bool normalMap)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            path = NormalizePath(path);
            TextureImage texture;
            // The builder may return the object through the out parameter; otherwise the returned
            // path names a built file to load.
            string builtPath = AssetBuilder.BuildTexture(path, normalMap, out texture);
            if (texture == null && !string.IsNullOrEmpty(builtPath))
            {
                try
                {
                    texture = TextureImage.Load(builtPath);
                }
                catch (SystemException ex)
                {
                    // The error is reported and swallowed, so texture stays null and the caller
                    // gets null.
                    Console.Error.WriteLine(ex.Message);
                }
            }
            return texture;
        }

        public static TextureAtlas LoadTextureAtlas(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            path = NormalizePath(path);
            TextureAtlas atlas;
            string builtPath = AssetBuilder.BuildTextureAtlas(path, out atlas);
            if (atlas == null && !string.IsNullOrEmpty(builtPath))
            {
                try
                {
                    atlas = TextureAtlas.Load(builtPath);
                }
                catch (SystemException ex)
                {
                    Console.Error.WriteLine(ex.Message);
                }
            }
            return atlas;
        }

        public static NullObject LoadModel(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            path = NormalizePath(path);
            NullObject model;
            string builtPath = AssetBuilder.BuildModel(path, out model);

            // A cache hit counts only when the builder returned no object; the caller receives a
            // new clone, and a cached null returns null without retrying the load.
            if (model == null && !string.IsNullOrEmpty(builtPath) && IsModelCacheActive
                && modelCache_ != null && modelCache_.ContainsKey(builtPath))
            {
                NullObject cached = modelCache_[builtPath];
                return cached != null ? (NullObject)cached.Clone() : null;
            }

            if (model == null && !string.IsNullOrEmpty(builtPath))
            {
                try
                {
                    model = NullObject.Load(builtPath);
                }
                catch (SystemException ex)
                {
                    Console.Error.WriteLine(ex.Message);
                }
            }

            // Runs on each model outside retail mode, including one the builder returned directly,
            // and before caching, so the stored clone is taken afterwards.
            if (model != null && !RetailMode)
            {
                ModelBuilder.BuildModelTextures(model, true);
            }

            // Stores a clone, so the instance returned to the caller is not the cached one; a
            // failed load stores null, and later calls for that built path return null until
            // EmptyModelCache runs.
            if (!string.IsNullOrEmpty(builtPath) && IsModelCacheActive)
            {
                ModelCache[builtPath] = model != null ? (NullObject)model.Clone() : null;
            }
            return model;
        }

        public static Scene LoadScene(string path)
        {
            // Goes through LoadModel, so caching and texture building apply; a loaded model that
            // is not a Scene is disposed and null is returned.
            NullObject model = LoadModel(path);
            if (model != null && !(model is Scene))
            {
                model.Dispose();
                model = null;
            }
            return model as Scene;
        }

        public static LayeredGeometry LoadLayeredGeometry(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            path = NormalizePath(path);
            LayeredGeometry geometry;
            string builtPath = AssetBuilder.BuildLayeredGeometry(path, out geometry);
            // When the builder reports the source path itself as the built path, nothing is loaded
            // and only the builder's out value is returned.
            if (geometry == null && !string.IsNullOrEmpty(builtPath) && builtPath != path)
            {
                try
                {
                    geometry = LayeredGeometry.Load(builtPath);
                }
                catch (SystemException ex)
                {
                    Console.Error.WriteLine(ex.Message);
                }
            }
            return geometry;
        }

        public static ParticleSystem LoadParticleSystem(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            // Loads the path as given, without separator normalization or AssetBuilder, and then
            // builds its texture through TextureAtlasBuilder.
            ParticleSystem particleSystem = null;
            try
            {
                particleSystem = ParticleSystem.Load(path);
            }
            catch (SystemException ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
            if (particleSystem != null)
            {
                TextureAtlasBuilder.BuildParticleSystemTexture(particleSystem);
            }
            return particleSystem;
        }

        public static Assembly LoadScriptAssembly(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            path = NormalizePath(path);
            Assembly assembly;
            string builtPath = AssetBuilder.BuildScriptAssembly(path, out assembly);

            // Cached assemblies come back as the same instance, and this cache is used regardless
            // of ModelCacheEnabled.
            if (assembly == null && !string.IsNullOrEmpty(builtPath)
                && assemblyCache_ != null && assemblyCache_.ContainsKey(builtPath))
            {
                return assemblyCache_[builtPath];
            }

            if (assembly == null && !string.IsNullOrEmpty(builtPath))
            {
                try
                {
                    // The built file's bytes are read through the engine's own FileStream and
                    // loaded from memory.
                    assembly = Assembly.Load(Engine.FileSystem.FileStream.ReadAllBytes(builtPath));
                }
                catch (SystemException ex)
                {
                    Console.Error.WriteLine(ex.Message);
                }
            }

            // Null is cached too, so a failed load for this built path returns null until
            // EmptyScriptAssemblyCache runs.
            if (!string.IsNullOrEmpty(builtPath))
            {
                ScriptAssemblyCache[builtPath] = assembly;
            }
            return assembly;
        }
    }
}
