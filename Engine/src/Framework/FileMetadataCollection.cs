using System;
using System.IO;
using System.Xml;

namespace Engine.Framework
{
	/// <summary>
	/// The metadata (for example build rules) of the files of one folder, kept in the file
	/// <see cref="FileName"/> in that folder. Each file's <see cref="FileMetadata"/> is keyed by
	/// its file name or a pattern such as "*.png".
	/// </summary>
	public class FileMetadataCollection : PropertySetCollection
	{
		/// <summary>
		/// The name of the metadata file in a folder.
		/// </summary>
		public const string FileName = "metadata.xml";

		private FileMetadataCollection( XmlDocument xmlDocument )
			: base( xmlDocument )
		{
		}

		/// <summary>
		/// Loads the metadata of the given folder, or returns null when it has no metadata file.
		/// </summary>
		public static FileMetadataCollection LoadIfExist( string directory )
		{
			string path = GetPath( directory );
			if ( !File.Exists( path ) )
				return null;
			XmlDocument document = new XmlDocument();
			document.Load( path );
			return new FileMetadataCollection( document );
		}

		/// <summary>
		/// Returns whether the given folder has a metadata file.
		/// </summary>
		public static bool Exist( string directory )
		{
			return File.Exists( GetPath( directory ) );
		}

		/// <summary>
		/// Returns when the metadata file of the given folder was last written.
		/// </summary>
		public static DateTime GetLastWriteTime( string directory )
		{
			return File.GetLastWriteTime( GetPath( directory ) );
		}

		private static string GetPath( string directory )
		{
			return Path.Combine( directory, FileName );
		}
	}
}
