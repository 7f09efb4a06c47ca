// Stand-in for the native core library (core.dll): what every virtual file system of the stand-in
// does, over System.IO.
namespace Engine.CoreStandIn
{
	using System;
	using System.IO;

	/// <summary>
	/// A file system behind a VirtualFileSystem object: it opens files as streams. Paths come as
	/// the game writes them (backslashes, any case).
	/// </summary>
	internal abstract class FileSystemImplementation : IDisposable
	{
		/// <summary>
		/// Opens a file. Read needs an existing file (FileNotFoundException otherwise); Write
		/// creates or truncates; ReadWrite opens or creates.
		/// </summary>
		internal abstract Stream Open(string path, FileAccess access);

		internal abstract bool Exists(string path);

		public virtual void Dispose()
		{
		}

		/// <summary>
		/// A path with forward slashes and without a leading "./" or "/", as archive entries are named.
		/// </summary>
		internal static string EntryName(string path)
		{
			string result = path.Replace('\\', '/');
			while(result.StartsWith("./", StringComparison.Ordinal))
				result = result.Substring(2);

			return result.TrimStart('/');
		}
	}
}
