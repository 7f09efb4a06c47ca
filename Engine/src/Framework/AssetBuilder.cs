namespace Engine.Framework
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Design.Serialization;
	using System.IO;
	using System.Reflection;
	using Engine;
	using Engine.Graphics;
	using Engine.Imaging;
	
	public abstract class AssetBuilder
	{
		static readonly string outDirectoryName_ = ".out";
		static readonly char[] wildcardChars_ = new char[] { '*', '?' };
		/// <summary>
		/// True on every platform other than the Windows family and Xbox. It drives
		/// StringComparison and StringComparer, which are used for extension matching, sorting and
		/// ".out" detection.
		/// </summary>
		static readonly bool caseSensitive_;

		string sourcePath_;
		string[] sourcePaths_;
		string destinationPath_;
		FileMetadataCollection metadataDirectory_;
		AssetBuildRule metadata_;
		/// <summary>
		/// Remembers that a metadata load found nothing, so the getter does not retry the load on
		/// every access.
		/// </summary>
		bool metadataNotExist_;
		/// <summary>
		/// When set, Build skips the NeedToBuild check entirely.
		/// </summary>
		bool forceRebuild_;

		static AssetBuilder()
		{
			PlatformID system = Environment.OSVersion.Platform;
			caseSensitive_ = ( system != PlatformID.Win32NT && system != PlatformID.Win32S &&
				system != PlatformID.Win32Windows && system != PlatformID.WinCE && system != PlatformID.Xbox );
		}

		public AssetBuilder( string path )
		{
			sourcePath_ = path;
		}

		public static HashSet<Assembly> ReferencedAssemblies
		{
			get { return Project.ReferencedAssemblies; }
		}

		public static bool RetailMode
		{
			get { return Project.RetailMode; }
			set { Project.RetailMode = value; }
		}

		public static bool CaseSensitive
		{
			get { return caseSensitive_; }
		}

		public static StringComparison StringComparison
		{
			get { return ( caseSensitive_ ) ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase; }
		}

		public static StringComparer StringComparer
		{
			get { return ( caseSensitive_ ) ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase; }
		}

		public static string DestinationDirectoryName
		{
			get { return outDirectoryName_; }
		}

		public string SourcePath
		{
			get { return sourcePath_; }
		}

		public bool SourceIsPattern
		{
			get
			{
				if ( string.IsNullOrEmpty( sourcePath_ ) )
					return false;

				return ( sourcePath_.IndexOfAny( wildcardChars_ ) >= 0 );
			}
		}

		public string SourceDirectory
		{
			get
			{
				if ( string.IsNullOrEmpty( sourcePath_ ) )
					return null;

				return Path.GetDirectoryName( sourcePath_ );
			}
		}

		public string SourceFileName
		{
			get
			{
				if ( string.IsNullOrEmpty( sourcePath_ ) )
					return sourcePath_;

				return Path.GetFileName( sourcePath_ );
			}
		}

		public string SourceFileNameWithoutExtension
		{
			get
			{
				if ( string.IsNullOrEmpty( sourcePath_ ) )
					return sourcePath_;

				return Path.GetFileNameWithoutExtension( sourcePath_ );
			}
		}

		public string SourceExtension
		{
			get
			{
				if ( string.IsNullOrEmpty( sourcePath_ ) )
					return sourcePath_;

				return Path.GetExtension( sourcePath_ );
			}
		}

		public string[] SourcePaths
		{
			// Computed once and cached, so later changes to RetailMode or to the directory
			// contents are not seen by this instance.
			get
			{
				if ( sourcePaths_ == null )
				{
					string dir = SourceDirectory;
					// Only a "*" file name expands; a source with a normal name, or a builder that
					// rejects patterns, yields a one-element array holding SourcePath.
					if ( SourceFileNameWithoutExtension == "*" && dir != null && AcceptsPatternsAsSource )
					{
						if ( RetailMode )
						{
							sourcePaths_ = new string[ 0 ];
						}
						else
						{
							string tempExt = SourceExtension;
							List<string> tempPaths = new List<string>();
							DirectoryInfo tempInfo = new DirectoryInfo( dir );
							// For "*.*" each allowed extension is searched separately. Matches are
							// then filtered on the exact extension using the platform's case rule,
							// which drops names that the file-system pattern lets through with a
							// different or longer extension.
							if ( tempExt == ".*" )
							{
								string[] allowed = AllowedSourceExtensions;
								for ( int i = 0; i < allowed.Length; i++ )
								{
									string tempAllowed = allowed[ i ];
									FileInfo[] files = tempInfo.GetFiles( "*" + tempAllowed );
									for ( int j = 0; j < files.Length; j++ )
									{
										FileInfo file = files[ j ];
										if ( string.Equals( file.Extension, tempAllowed, StringComparison ) )
											tempPaths.Add( file.Name );
									}
								}
							}
							else
							{
								FileInfo[] files = tempInfo.GetFiles( "*" + tempExt );
								for ( int i = 0; i < files.Length; i++ )
								{
									FileInfo file = files[ i ];
									if ( string.Equals( file.Extension, tempExt, StringComparison ) )
										tempPaths.Add( file.Name );
								}
							}
							string[] list = tempPaths.ToArray();
							// Sorting makes the order of the returned files the same on every run
							// regardless of file-system enumeration order.
							Array.Sort<string>( list, StringComparer );
							int k = 0;
							// Names from FileInfo.Name carry no directory, so each is joined back
							// to the pattern's directory.
							for ( int l = list.Length; k < l; k++ )
								list[ k ] = Path.Combine( dir, list[ k ] );
							sourcePaths_ = list;
						}
					}
					else
						sourcePaths_ = new string[] { SourcePath };
				}
				return sourcePaths_;
			}
		}

		public string DestinationPath
		{
			get
			{
				// Cached after the first computation. Pattern-accepting builders use the pattern
				// form (directory-named output); others append DestinationExtension to the full
				// source file name.
				if ( destinationPath_ == null && sourcePath_ != null )
				{
					destinationPath_ = ( AcceptsPatternsAsSource ) ? MakeDestinationPathFromPattern( sourcePath_, DestinationExtension ) : MakeDestinationPath( sourcePath_, DestinationExtension );
				}
				return destinationPath_;
			}
		}

		public string DestinationDirectory
		{
			get
			{
				string path = DestinationPath;
				if ( string.IsNullOrEmpty( path ) )
					return null;
				return Path.GetDirectoryName( path );
			}
		}

		public string DestinationFileName
		{
			get
			{
				string path = DestinationPath;
				if ( string.IsNullOrEmpty( path ) )
					return path;
				return Path.GetFileName( path );
			}
		}

		public abstract bool AcceptsPatternsAsSource { get; }

		public abstract string[] AllowedSourceExtensions { get; }

		public abstract string DestinationExtension { get; }

		public virtual string[] AdditionalDependencyPaths
		{
			get
			{
				return null;
			}
		}

		public FileMetadataCollection FileMetadataCollection
		{
			get
			{
				// Loaded lazily from the source directory, but never in retail mode and never
				// again after a load has returned null.
				if ( metadataDirectory_ == null && !metadataNotExist_ && !RetailMode )
				{
					string path = SourceDirectory;
					metadataDirectory_ = ( path != null ) ? FileMetadataCollection.LoadIfExist( path ) : null;
					metadataNotExist_ = ( metadataDirectory_ == null );
				}
				return metadataDirectory_;
			}
			// Used by ForFile to inject an already-loaded collection. Passing null marks the
			// metadata as absent, so the getter will not try loading it later.
			private set
			{
				metadataDirectory_ = value;
				metadataNotExist_ = ( metadataDirectory_ == null );
			}
		}

		public virtual AssetBuildRule AssetBuildRule
		{
			get
			{
				// Built once from SourcePath and the current metadata collection, which may be
				// null.
				if ( metadata_ == null )
					metadata_ = new AssetBuildRule( SourcePath, FileMetadataCollection );
				return metadata_;
			}
		}

		public bool ForceRebuild
		{
			get { return forceRebuild_; }
			set { forceRebuild_ = value; }
		}

		public virtual bool NeedToBuild
		{
			// The checks run from cheapest to costliest, and any one of them can return true. A
			// missing or empty destination always rebuilds. A source written at or after the
			// destination's time counts as newer, because the comparison is >= 0, so equal
			// timestamps also rebuild.
			get
			{
				if ( RetailMode )
					return false;

				string destPath = DestinationPath;
				if ( string.IsNullOrEmpty( destPath ) )
					return true;

				if ( !File.Exists( destPath ) )
					return true;

				if ( new FileInfo( destPath ).Length == 0 )
					return true;

				DateTime destTime = File.GetLastWriteTime( destPath );

				// In pattern mode every matched file is checked. A pattern that matches no files
				// falls through to the metadata and dependency checks.
				if ( SourceFileNameWithoutExtension == "*" && AcceptsPatternsAsSource )
				{
					string[] paths = SourcePaths;
					for ( int i = 0; i < paths.Length; i++ )
					{
						string path = paths[ i ];
						if ( !File.Exists( path ) || DateTime.Compare( File.GetLastWriteTime( path ), destTime ) >= 0 )
							return true;
					}
				}
				else
				{
					string sourcePath = SourcePath;
					if ( !File.Exists( sourcePath ) || DateTime.Compare( File.GetLastWriteTime( sourcePath ), destTime ) >= 0 )
						return true;
				}

				string sourceDir = SourceDirectory;

				// Directory metadata changed strictly after the destination triggers a rebuild for
				// pattern builders, or for single-file builders whose rule has entries.
				if ( FileMetadataCollection.Exist( sourceDir ) )
				{
					if ( DateTime.Compare( FileMetadataCollection.GetLastWriteTime( sourceDir ), destTime ) > 0 )
					{
						if ( AcceptsPatternsAsSource )
							return true;

						if ( !AssetBuildRule.IsEmpty )
							return true;
					}
				}

				string[] dependencyPaths = AdditionalDependencyPaths;
				if ( dependencyPaths != null )
				{
					// Empty or missing dependency paths are skipped rather than forcing a rebuild.
					foreach ( string path in dependencyPaths )
					{
						if ( !string.IsNullOrEmpty( path ) && File.Exists( path ) &&
							DateTime.Compare( File.GetLastWriteTime( path ), destTime ) >= 0 )
						{
							return true;
						}
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Array.BinarySearch requires each DefaultSourceExtensions array to be sorted in
		/// case-insensitive ordinal order. Textures are tried before models, then C# sources, and
		/// null means the extension is unknown or absent.
		/// </summary>
		public static Type GetDefaultBuilderType( string path )
		{
			if ( string.IsNullOrEmpty( path ) )
				return null;

			string ext = Path.GetExtension( path );

			int i = Array.BinarySearch<string>( TextureBuilder.DefaultSourceExtensions, ext, StringComparer.OrdinalIgnoreCase );
			if ( i >= 0 )
				return typeof( TextureBuilder );

			i = Array.BinarySearch<string>( ModelBuilder.DefaultSourceExtensions, ext, StringComparer.OrdinalIgnoreCase );
			if ( i >= 0 )
				return typeof( ModelBuilder );

			i = Array.BinarySearch<string>( CsAssemblyBuilder.DefaultSourceExtensions, ext, StringComparer.OrdinalIgnoreCase );
			if ( i >= 0 )
				return typeof( CsAssemblyBuilder );

			return null;
		}

		public static AssetBuilder ForFile( string path )
		{
			// Metadata is read from the file's own directory; in retail mode none is loaded and
			// the overload below receives null.
			FileMetadataCollection meta = ( !string.IsNullOrEmpty( path ) && !RetailMode ) ? FileMetadataCollection.LoadIfExist( Path.GetDirectoryName( path ) ) : null;
			return ForFile( path, meta );
		}

		public static AssetBuilder ForFile( string path, FileMetadataCollection directory )
		{
			if ( string.IsNullOrEmpty( path ) )
				return null;

			// May rewrite path into a "*.ext" pattern, and the builder is then constructed for
			// that pattern rather than the single file.
			Type type = GetBuilderType( ref path, directory );
			if ( type == null )
				return null;

			// Requires every builder type to have a public constructor taking the source path as a
			// single string.
			AssetBuilder builder = (AssetBuilder)Activator.CreateInstance( type, new object[] { path } );
			builder.FileMetadataCollection = directory;
			return builder;
		}

		/// <summary>
		/// Convenience form that builds, disposes the produced texture and keeps only the
		/// destination path.
		/// </summary>
		public static string BuildTexture( string path )
		{
			TextureImage texture;
			string temp = BuildTexture( path, false, out texture );
			if ( texture != null )
				texture.Dispose();
			return temp;
		}

		public static string BuildTexture( string path, bool normalMap )
		{
			TextureImage texture;
			string temp = BuildTexture( path, normalMap, out texture );
			if ( texture != null )
				texture.Dispose();
			return temp;
		}

		/// <summary>
		/// Paths already in texture-output form, and ".dds" files, are returned untouched.
		/// SystemException and ApplicationException are reported to standard error and turned into
		/// a null result; other exception types propagate to the caller.
		/// </summary>
		public static string BuildTexture( string path, bool normalMap, out TextureImage texture )
		{
			texture = null;

			if ( string.IsNullOrEmpty( path ) || TextureBuilder.HasDestinationExtension( path ) ||
				path.EndsWith( ".dds", StringComparison.OrdinalIgnoreCase ) )
			{
				return path;
			}

			// Retail mode only predicts where the built file would be and does not check that it
			// exists.
			if ( RetailMode )
				return TextureBuilder.GetDestinationPath( path );

			try
			{
				TextureBuilder builder = new TextureBuilder( path );
				if ( !RetailMode )
				{
					builder.NormalMap = normalMap;
					object result;
					builder.Build( out result );
					texture = (TextureImage)result;
				}
				return builder.DestinationPath;
			}
			catch ( SystemException ex )
			{
				Console.Error.WriteLine( ex.Message );
				return null;
			}
			catch ( ApplicationException ex )
			{
				Console.Error.WriteLine( ex.Message );
				return null;
			}
		}

		public static string BuildModel( string path )
		{
			NullObject model;
			string temp = BuildModel( path, out model );
			if ( model != null )
				model.Dispose();
			return temp;
		}

		public static string BuildModel( string path, out NullObject model )
		{
			model = null;

			if ( string.IsNullOrEmpty( path ) || ModelBuilder.HasDestinationExtension( path ) )
				return path;

			if ( RetailMode )
				return ModelBuilder.GetDestinationPath( path );

			try
			{
				ModelBuilder builder = new ModelBuilder( path );
				if ( !RetailMode )
				{
					object result;
					builder.Build( out result );
					model = (NullObject)result;
				}
				return builder.DestinationPath;
			}
			catch ( SystemException ex )
			{
				Console.Error.WriteLine( ex.Message );
				return null;
			}
			catch ( ApplicationException ex )
			{
				Console.Error.WriteLine( ex.Message );
				return null;
			}
		}

		public static string BuildLayeredGeometry( string path )
		{
			LayeredGeometry geometry;
			string temp = BuildLayeredGeometry( path, out geometry );
			if ( geometry != null )
				geometry.Dispose();
			return temp;
		}

		public static string BuildLayeredGeometry( string path, out LayeredGeometry geometry )
		{
			geometry = null;

			if ( string.IsNullOrEmpty( path ) || LayeredGeometryBuilder.HasDestinationExtension( path ) )
				return path;

			if ( RetailMode )
				return LayeredGeometryBuilder.GetDestinationPath( path );

			try
			{
				LayeredGeometryBuilder builder = new LayeredGeometryBuilder( path );
				if ( !RetailMode )
				{
					object result;
					builder.Build( out result );
					geometry = (LayeredGeometry)result;
				}
				return builder.DestinationPath;
			}
			catch ( SystemException ex )
			{
				Console.Error.WriteLine( ex.Message );
				return null;
			}
			catch ( ApplicationException ex )
			{
				Console.Error.WriteLine( ex.Message );
				return null;
			}
		}

		public static string BuildTextureAtlas( string path )
		{
			TextureAtlas atlas;
			string temp = BuildTextureAtlas( path, out atlas );
			if ( atlas != null )
				atlas.Dispose();
			return temp;
		}

		public static string BuildTextureAtlas( string path, out TextureAtlas atlas )
		{
			atlas = null;

			if ( string.IsNullOrEmpty( path ) || TextureAtlasBuilder.HasDestinationExtension( path ) )
				return path;

			path = MakeAllFilesPattern( path );

			if ( RetailMode )
				return TextureAtlasBuilder.GetDestinationPath( path );

			try
			{
				TextureAtlasBuilder builder = new TextureAtlasBuilder( path );
				if ( !RetailMode )
				{
					object result;
					builder.Build( out result );
					atlas = (TextureAtlas)result;
				}
				return builder.DestinationPath;
			}
			catch ( SystemException ex )
			{
				Console.Error.WriteLine( ex.Message );
				return null;
			}
			catch ( ApplicationException ex )
			{
				Console.Error.WriteLine( ex.Message );
				return null;
			}
		}

		/// <summary>
		/// Assembly is not disposable, so unlike the other convenience forms nothing is released
		/// here.
		/// </summary>
		public static string BuildScriptAssembly( string path )
		{
			Assembly assembly;
			return BuildScriptAssembly( path, out assembly );
		}

		public static string BuildScriptAssembly( string path, out Assembly assembly )
		{
			assembly = null;

			// Unlike the other helpers, an empty path or a path already ending in ".assembly"
			// returns null instead of the input.
			if ( string.IsNullOrEmpty( path ) || AssemblyBuilder.HasDestinationExtension( path ) )
				return null;

			// Any single script is widened to all scripts of the same extension in its directory,
			// so they compile into one assembly.
			path = MakeAllFilesPattern( path );

			if ( RetailMode )
				return AssemblyBuilder.GetDestinationPath( path );

			try
			{
				AssemblyBuilder builder = new CsAssemblyBuilder( path );
				if ( !RetailMode )
				{
					object result;
					builder.Build( out result );
					assembly = (Assembly)result;
				}
				return builder.DestinationPath;
			}
			catch ( SystemException ex )
			{
				Console.Error.WriteLine( ex.Message );
				return null;
			}
			catch ( ApplicationException ex )
			{
				Console.Error.WriteLine( ex.Message );
				return null;
			}
		}

		/// <summary>
		/// Disposes the build result when it is IDisposable, for callers that only need the file on
		/// disk.
		/// </summary>
		public void Build()
		{
			object result;
			Build( out result );
			if ( result is IDisposable )
				( (IDisposable)result ).Dispose();
		}

		/// <summary>
		/// Preconditions are checked in order: not in retail mode, a source path present, and
		/// wildcards allowed only for pattern builders. The build then happens only if ForceRebuild
		/// or NeedToBuild is true.
		/// </summary>
		public void Build( out object result )
		{
			result = null;

			if ( RetailMode )
				throw new InvalidOperationException( "Could not build in retail mode" );

			if ( string.IsNullOrEmpty( SourcePath ) )
				throw new IOException( "Source path is empty" );

			if ( SourceFileNameWithoutExtension == "*" || SourceExtension == ".*" )
				if ( !AcceptsPatternsAsSource )
					throw new NotSupportedException( "Wildcard characters not supported" );

			bool b = ForceRebuild;
			if ( !b )
				b = NeedToBuild;
			if ( !b )
				return;

			// Refuses to overwrite a destination that is itself a Subversion item.
			if ( Subversion.IsSvnItem( DestinationPath ) )
				throw new IOException( string.Format( "File \"{0}\" is an SVN item and cannot be updated", DestinationPath ) );

			// The rule's builder type must equal this object's exact runtime type; a derived or
			// base builder type fails.
			if ( AssetBuildRule.AssetBuilderType != GetType() )
				throw new InvalidOperationException( "Builder type mismatch" );

			// Creates the ".out" folder if needed, hides it and registers it with Subversion as
			// ignored before any output is written.
			DirectoryInfo dir = new DirectoryInfo( DestinationDirectory );
			dir.Create();
			dir.Attributes |= FileAttributes.Hidden;
			Subversion.Ignore( dir.FullName );

			// Preform build process
			try
			{
				// On failure any partial destination file is deleted so that a later NeedToBuild
				// sees it as missing. Errors from that delete are swallowed, and "throw;" rethrows
				// the original exception with its stack trace.
				result = DoBuild();
			}
			catch ( SystemException )
			{
				try
				{
					if ( File.Exists( DestinationPath ) )
						File.Delete( DestinationPath );
				}
				catch ( SystemException ) { }
				throw;
			}
			catch ( ApplicationException )
			{
				try
				{
					if ( File.Exists( DestinationPath ) )
						File.Delete( DestinationPath );
				}
				catch ( SystemException ) { }
				throw;
			}
		}

		protected abstract object DoBuild();

		protected static string MakeAllFilesPattern( string path )
		{
			if ( string.IsNullOrEmpty( path ) ||
				Path.GetFileNameWithoutExtension( path ) == "*" )
			{
				return path;
			}

			return Path.Combine( Path.GetDirectoryName( path ), "*" + Path.GetExtension( path ) );
		}

		/// <summary>
		/// Example: "Art/rock.png" with ".bin" gives "Art/.out/rock.png.bin"; the source extension
		/// is kept in the output name.
		/// </summary>
		protected static string MakeDestinationPath( string srcPath, string destExtension )
		{
			if ( string.IsNullOrEmpty( srcPath ) )
				return srcPath;
			string dir = Path.GetDirectoryName( srcPath );
			string file = Path.GetFileName( srcPath ) + destExtension;
			return Path.Combine( Path.Combine( dir, DestinationDirectoryName ), file );
		}

		protected static string MakeDestinationPathFromPattern( string srcPath, string destExtension )
		{
			if ( string.IsNullOrEmpty( srcPath ) )
				return srcPath;

			string file = Path.GetFileNameWithoutExtension( srcPath );
			if ( file == "*" )
			{
				string dir = Path.GetDirectoryName( srcPath );
				string ext = Path.GetExtension( srcPath );
				if ( ext == ".*" )
				{
					file = Path.GetFileName( dir ) + destExtension;
					return Path.Combine( Path.Combine( dir, DestinationDirectoryName ), file );
				}
				file = Path.GetFileName( dir ) + ext + destExtension;
				return Path.Combine( Path.Combine( dir, DestinationDirectoryName ), file );
			}
			else
				return MakeDestinationPath( srcPath, destExtension );
		}

		/// <summary>
		/// Reverses MakeDestinationPath: "Art/.out/rock.png.bin" with ".bin" becomes
		/// "Art/rock.png". It returns null if the extension or the ".out" folder is missing, or
		/// nothing remains after stripping.
		/// </summary>
		protected static string MakeSourcePathFromDestinationPath( string destPath, string destExtension )
		{
			if ( destPath == null )
				return null;
			if ( !destPath.EndsWith( destExtension, StringComparison.OrdinalIgnoreCase ) )
				return null;
			destPath = destPath.Substring( 0, destPath.Length - destExtension.Length );
			if ( destPath.Length == 0 )
				return null;
			string dir = Path.GetDirectoryName( destPath );
			if ( !dir.EndsWith( outDirectoryName_, StringComparison ) )
				return null;
			dir = dir.Substring( 0, dir.Length - outDirectoryName_.Length );
			return Path.Combine( dir, Path.GetFileName( destPath ) );
		}

		/// <summary>
		/// An explicit AssetBuilderType rule for the exact path wins first. Next comes a rule on
		/// the directory's "*.ext" pattern, which also switches path to that pattern. Only then is
		/// the extension default used.
		/// </summary>
		static Type GetBuilderType( ref string path, FileMetadataCollection directory )
		{
			if ( string.IsNullOrEmpty( path ) )
				return null;

			AssetBuildRule meta = new AssetBuildRule( path, directory );
			if ( meta.Contains( "AssetBuilderType" ) )
				return meta.AssetBuilderType;

			if ( Path.GetFileNameWithoutExtension( path ) != "*" )
			{
				string temp = MakeAllFilesPattern( path );
				meta = new AssetBuildRule( temp, directory );
				if ( meta.Contains( "AssetBuilderType" ) )
				{
					path = temp;
					return meta.AssetBuilderType;
				}
			}

			Type type = GetDefaultBuilderType( path );

			if ( type == typeof( CsAssemblyBuilder ) )
				path = MakeAllFilesPattern( path );

			return type;
		}
	}
}
