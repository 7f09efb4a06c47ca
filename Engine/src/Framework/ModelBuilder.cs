using System;
using System.Collections.Generic;
using System.IO;
using Engine.Graphics;
namespace Engine.Framework
{
	/// <summary>
	/// An asset builder for <see cref="NullObject"/>s.
	/// </summary>
	public class ModelBuilder : AssetBuilder
	{
		private static readonly string[] extensions_;
		private static readonly string outExtension_;
		private string[] dependencyFiles_;
		private ModelBuildRule rule_;
		static ModelBuilder()
		{
			outExtension_ = ".model";
			extensions_   = new string[] { ".lxo", ".lwo", ".lws", ".3ds", ".ase", ".dae", ".obj" };
			// HasDefaultSourceExtension uses a binary search, which needs the array sorted; the
			// list above may then be written in any order.
			Array.Sort(extensions_, System.StringComparer.Ordinal);
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ModelBuilder"/> class.
		/// </summary>
		public ModelBuilder(string path) : base(path)
		{
		}
		#region DefaultSourceExtensions
		/// <summary>
		/// Gets the default source file extensions.
		/// </summary>
		public static string[] DefaultSourceExtensions
		{
			get {
				return extensions_;
			}
		}
		/// <summary>
		/// Gets a value indicating whether the specified path has an acceptable source file extension.
		/// </summary>
		/// <param name="path">The path to test.</param>
		/// <returns><c>true</c> if the extension is acceptable; otherwise, <c>false</c>.</returns>
		public static bool HasDefaultSourceExtension(string path)
		{
			// The sort is ordinal while the search ignores case; every entry is lower case, so
			// ".OBJ" still finds ".obj".
			return (!string.IsNullOrEmpty(path) &&
				Array.BinarySearch(extensions_, Path.GetExtension(path), System.StringComparer.OrdinalIgnoreCase) >= 0);
		}
		#endregion
		#region Path methods
		/// <summary>
		/// Gets a value indicating whether the specified path has the appropriate destination
		/// file extension.
		/// </summary>
		/// <param name="path">The path to test.</param>
		/// <returns><c>true</c> if the extension is appropriate; otherwise, <c>false</c>.</returns>
		public static bool HasDestinationExtension(string path)
		{
			return (!string.IsNullOrEmpty(path) &&
				path.EndsWith(outExtension_, StringComparison.OrdinalIgnoreCase));
		}
		/// <summary>
		/// Gets the destination path for the build result of the specified source path, after
		/// correcting the destination directory and extension, if necessary.
		/// </summary>
		/// <param name="path">The source path to transform.</param>
		/// <returns>The destination path.</returns>
		public static new string GetDestinationPath(string path)
		{
			return MakeDestinationPath(path, outExtension_);
		}
		/// <summary>
		/// Gets the source path corresponding to the specified destination path, after correcting
		/// the source directory and extension, if necessary.
		/// </summary>
		/// <param name="path">The destination path to transform.</param>
		/// <returns>The source path.</returns>
		public static new string GetSourcePathFromDestinationPath(string path)
		{
			return MakeSourcePathFromDestinationPath(path, outExtension_);
		}
		#endregion
		#region AcceptsPatternsAsSource
		/// <summary>
		/// Gets a value indicating whether this <see cref="AssetBuilder"/> accepts search patterns
		/// instead of literal source paths.
		/// </summary>
		/// <value>This property is always <c>false</c>.</value>
		public override bool AcceptsPatternsAsSource
		{
			get {
				return false;
			}
		}
		#endregion
		#region AllowedSourceExtensions
		/// <summary>
		/// Gets the file name extensions accepted for the source file.
		/// </summary>
		/// <value>The extensions accepted for the source file.</value>
		public override string[] AllowedSourceExtensions
		{
			get {
				return extensions_;
			}
		}
		#endregion
		#region DestinationExtension
		/// <summary>
		/// Gets the file name extension appended to the destination file name.
		/// </summary>
		/// <value>The file name extension appended to the destination file name.</value>
		/// <remarks>
		/// This value is also used by the <see cref="HasDestinationExtension"/> and
		/// <see cref="GetSourcePathFromDestinationPath"/> methods.
		/// </remarks>
		public override string DestinationExtension
		{
			get {
				return outExtension_;
			}
		}
		#endregion
		#region AdditionalDependencyPaths
		/// <summary>
		/// Gets the paths of additional files necessary for the build process.
		/// </summary>
		/// <value>The paths of additional files necessary for the build process.</value>
		public override string[] AdditionalDependencyPaths
		{
			get {
				// Computed once from the build rule and cached, so later changes to the rule's
				// animation paths are not seen; null becomes an empty array.
				if (dependencyFiles_ == null) {
					string[] files = this.ModelBuildRule.AnimationPaths;
					dependencyFiles_ = (files != null ? files : new string[0]);
				}
				return dependencyFiles_;
			}
		}
		#endregion
		#region AssetBuildRule
		/// <summary>
		/// Gets the build rule associated to this asset builder.
		/// </summary>
		/// <value>The <see cref="AssetBuildRule"/>
		/// associated to the source file.</value>
		public override AssetBuildRule AssetBuildRule
		{
			get {
				if (rule_ == null) {
					// Created lazily from the source path and metadata and then reused for the
					// life of this builder.
					rule_ = new ModelBuildRule(SourcePath, FileMetadataCollection);
				}
				return rule_;
			}
		}
		/// <summary>
		/// Gets the build rule associated to this asset builder.
		/// </summary>
		/// <value>The <see cref="AssetBuildRule"/>
		/// associated to the source file.</value>
		public new ModelBuildRule ModelBuildRule
		{
			get {
				return (this.AssetBuildRule as ModelBuildRule);
			}
		}
		#endregion
		/// <summary>
		/// Collects the paths of the textures used by a <see cref="NullObject"/>.
		/// </summary>
		/// <param name="model">The <see cref="NullObject"/> to inspect.</param>
		/// <returns>The collection of texture paths.</returns>
		public static IDictionary<string, bool> GetModelTextures(NullObject model)
		{
			if (model == null) {
				return null;
			}
			// Keys use the shared StringComparer, so two references that differ only as that
			// comparer allows count as one texture.
			Dictionary<string, bool> textures = new Dictionary<string, bool>(StringComparer);
			CollectTextures(model, textures);
			return textures;
		}
		/// <summary>
		/// Builds the textures referenced by a <see cref="NullObject"/>.
		/// </summary>
		/// <param name="model">The <see cref="NullObject"/> with the
		/// <see cref="Map"/>s to build.</param>
		public static void BuildModelTextures(NullObject model)
		{
			BuildModelTextures(model, true);
		}
		/// <summary>
		/// Builds the textures referenced by a <see cref="NullObject"/>.
		/// </summary>
		/// <param name="model">The <see cref="NullObject"/> with the
		/// <see cref="Map"/>s to build.</param>
		/// <param name="postBuild">It is <c>true</c> if the asset has just been built,
		/// <c>false</c> if the asset is being loaded.</param>
		public static void BuildModelTextures(NullObject model, bool postBuild)
		{
			// Nothing is built in retail mode, where textures are expected to exist already in
			// destination form.
			if (model == null || RetailMode) {
				return;
			}
			if (postBuild) {
				foreach (KeyValuePair<string, bool> texture in GetModelTextures(model)) {
					string path        = texture.Key;
					// After a build the model holds destination names, as set by
					// ConvertTexturePaths, so each is mapped back to its source file before
					// building.
					string sourcePath  = TextureBuilder.GetSourcePathFromDestinationPath(path);
					bool normalMap = texture.Value;
					// A source path without an extension is skipped, as it cannot name an
					// importable image.
					if (!string.IsNullOrEmpty(sourcePath) && Path.HasExtension(sourcePath)) {
						BuildTexture(sourcePath, normalMap);
					}
				}
			} else {
				foreach (KeyValuePair<string, bool> texture in GetModelTextures(model)) {
					string path        = texture.Key;
					bool normalMap = texture.Value;
					if (!string.IsNullOrEmpty(path)) {
						// On load the stored names are passed to BuildTexture unchanged.
						BuildTexture(path, normalMap);
					}
				}
			}
		}
		/// <summary>
		/// Builds the asset.
		/// </summary>
		/// <returns>The resource built by this instance.</returns>
		protected override object DoBuild()
		{
			NullObject model = null;
			ModelBuildRule rule = this.ModelBuildRule;
			// Import the model
			if (rule.ObjectType == ImportedObjectType.Scene) {
				model = Scene.Import(SourcePath, rule.ImportOptions);
			} else if (rule.ObjectType == ImportedObjectType.Aggregate) {
				model = Aggregate.Import(SourcePath, rule.ImportOptions);
			} else {
				model = NullObject.Import(SourcePath, rule.ImportOptions);
			}
			// Apply the build rule
			try {
				// The import above is outside the try, so a failing import leaves no model to
				// dispose; from here any SystemException disposes it and rethrows.
				model = rule.Apply(model);
				// Convert Map file paths
				ConvertTexturePaths(model);
				// Save the model
				model.Save(DestinationPath);
				return model;
			} catch (SystemException) {
				model.Dispose();
				throw;
			}
		}
		/// <summary>
		/// Converts the <see cref="Map"/> paths in a <see cref="NullObject"/> to
		/// their destination paths.
		/// </summary>
		/// <param name="obj">The <see cref="NullObject"/> with the
		/// <see cref="Map"/>s to convert.</param>
		private static void ConvertTexturePaths(NullObject obj)
		{
			// A geometric object is not treated as an aggregate, so only aggregates are walked
			// into; scene maps are handled after the children.
			if (obj is GeometricObject) {
				foreach (Material material in ((GeometricObject)obj).Materials) {
					for (int i = 0; i < material.ColorMaps.Count; i++) {
						material.ColorMaps[i] = ConvertTexturePath(material.ColorMaps[i]);
					}
					material.EmissiveMap = ConvertTexturePath(material.EmissiveMap);
					material.SpecularMap = ConvertTexturePath(material.SpecularMap);
					material.ReflectionMap = ConvertTexturePath(material.ReflectionMap);
					material.NormalMap = ConvertTexturePath(material.NormalMap);
				}
			} else if (obj is Aggregate) {
				foreach (NullObject child in ((Aggregate)obj).Objects) {
					ConvertTexturePaths(child);
				}
				// Scene objects
				if (obj is Scene) {
					Scene scene = (Scene)obj;
					scene.IlluminationMap = ConvertTexturePath(scene.IlluminationMap);
					scene.EnvironmentMap = ConvertTexturePath(scene.EnvironmentMap);
				}
			}
		}
		/// <summary>
		/// Converts the path of a <see cref="Map"/>.
		/// </summary>
		/// <param name="map">The <see cref="Map"/> to convert.</param>
		/// <returns>The same <see cref="Map"/> passed as the <paramref name="map"/> parameter,
		/// or a new <see cref="Map"/> where the <see cref="Map.Name"/> is the destination path
		/// instead of the source path.</returns>
		private static Map ConvertTexturePath(Map map)
		{
			if (map != null) {
				string name = map.Name;
				// Names already carrying the texture output extension or ending in .dds are left
				// as they are, so a model can be converted twice without change.
				if (!string.IsNullOrEmpty(name) && !TextureBuilder.HasDestinationExtension(name) &&
					!name.EndsWith(".dds", StringComparison.OrdinalIgnoreCase)) {
					// A new Map replaces the original rather than renaming it; every sampling
					// setting is copied so only the name differs.
					return new Map(TextureBuilder.GetDestinationPath(name)) {
						CoordSet = map.CoordSet,
						Transformation = map.Transformation,
						WrapU = map.WrapU,
						WrapV = map.WrapV,
						WrapW = map.WrapW,
						MinificationFilter = map.MinificationFilter,
						MagnificationFilter = map.MagnificationFilter,
						MipmapFilter = map.MipmapFilter,
						MaxAnisotropy = map.MaxAnisotropy,
						PercentageCloserFiltering = map.PercentageCloserFiltering,
						MinMipmapLod = map.MinMipmapLod,
						MaxMipmapLod = map.MaxMipmapLod,
						MipmapLodBias = map.MipmapLodBias,
						BlendMode = map.BlendMode
					};
				}
			}
			return map;
		}
		/// <summary>
		/// Recursively collects the paths of the textures used by a <see cref="NullObject"/>.
		/// </summary>
		/// <param name="obj">The <see cref="NullObject"/> to inspect.</param>
		/// <param name="textures">The collection of texture paths.</param>
		private static void CollectTextures(NullObject obj,
			Dictionary<string, bool> textures)
		{
			if (obj is GeometricObject) {
				foreach (Material material in ((GeometricObject)obj).Materials) {
					foreach (Map map in material.ColorMaps) {
						// Color map entries are not null checked, unlike the single maps below.
						CollectTexture(textures, map.Name, false);
					}
					if (material.EmissiveMap != null) {
						CollectTexture(textures, material.EmissiveMap.Name, false);
					}
					if (material.SpecularMap != null) {
						CollectTexture(textures, material.SpecularMap.Name, false);
					}
					if (material.ReflectionMap != null) {
						CollectTexture(textures, material.ReflectionMap.Name, false);
					}
					if (material.NormalMap != null) {
						CollectTexture(textures, material.NormalMap.Name, true);
					}
				}
			} else if (obj is Aggregate) {
				foreach (NullObject child in ((Aggregate)obj).Objects) {
					CollectTextures(child, textures);
				}
				// Scene objects
				if (obj is Scene) {
					Scene scene = (Scene)obj;
					if (scene.IlluminationMap != null) {
						CollectTexture(textures, scene.IlluminationMap.Name, false);
					}
					if (scene.EnvironmentMap != null) {
						CollectTexture(textures, scene.EnvironmentMap.Name, false);
					}
				}
			}
		}
		/// <summary>
		/// Collects a path for a texture used by a model.
		/// </summary>
		/// <param name="textures">The collection of texture paths.</param>
		/// <param name="name">The name of the texture to collect.</param>
		/// <param name="normalMap">It is <c>true</c> if the texture is used as a normal map,
		/// <c>false</c> otherwise.</param>
		/// <remarks>
		/// This method replaces the alternate directory separator in the file name with the
		/// directory separator character, and, if a texture is being used alternatively as a
		/// color map and as a normal map, it registers it as a normal map.
		/// </remarks>
		private static void CollectTexture(Dictionary<string, bool> textures, string name,
			bool normalMap)
		{
			// Separators are unified first so "a/b.png" and "a\b.png" share one key.
			name = name.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
			if (normalMap) {
				// A normal map use always wins: a texture first seen as a color map is upgraded,
				// and a later color map use never downgrades it.
				textures[name] = true;
			} else {
				if (!textures.ContainsKey(name)) {
					textures.Add(name, false);
				}
			}
		}
	}
}
