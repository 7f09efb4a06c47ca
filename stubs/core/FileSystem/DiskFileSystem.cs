// Stand-in for the native core library (core.dll): the file system of the disk (WindowsFileSystem,
// LowLevelFileSystem and the default one), over System.IO.
namespace Engine.CoreStandIn
{
	using System;
	using System.IO;

	/// <summary>
	/// Files on the disk. Relative paths resolve against the current directory, as the native
	/// file system did. Paths with backslashes and in any case are found on case-sensitive file
	/// systems too: each part that does not exist as written is looked up ignoring case.
	/// </summary>
	internal sealed class DiskFileSystem : FileSystemImplementation
	{
		internal override Stream Open(string path, FileAccess access)
		{
			string resolved = Resolve(path);

			switch(access)
			{
				case FileAccess.Read:
					return new FileStream(resolved, FileMode.Open, FileAccess.Read, FileShare.Read);

				case FileAccess.Write:
					return new FileStream(resolved, FileMode.Create, FileAccess.Write, FileShare.None);

				default:
					return new FileStream(resolved, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
			}
		}

		internal override bool Exists(string path)
		{
			return File.Exists(Resolve(path));
		}

		/// <summary>
		/// The path on this machine: separators made native, and each part that does not exist as
		/// written replaced by an entry of its folder that matches it ignoring case. Parts that
		/// match nothing stay as written (a file to be created).
		/// </summary>
		internal static string Resolve(string path)
		{
			char separator = Path.DirectorySeparatorChar;
			string native = path.Replace('\\', separator).Replace('/', separator);

			if(separator == '\\' || File.Exists(native) || Directory.Exists(native))
				return native;

			string[] parts = native.Split(separator);
			string current = Path.IsPathRooted(native) ? separator.ToString() : String.Empty;
			bool searching = true;

			for(int index = 0; index < parts.Length; ++index)
			{
				string part = parts[index];
				if(part.Length == 0)
					continue;

				string candidate = current.Length == 0 ? part : Path.Combine(current, part);

				if(searching && part != "." && part != ".." && !File.Exists(candidate) && !Directory.Exists(candidate))
				{
					string folder = current.Length == 0 ? "." : current;
					string match = null;

					if(Directory.Exists(folder))
					{
						foreach(string entry in Directory.EnumerateFileSystemEntries(folder))
						{
							if(String.Equals(Path.GetFileName(entry), part, StringComparison.OrdinalIgnoreCase))
							{
								match = Path.GetFileName(entry);
								break;
							}
						}
					}

					if(match != null)
						candidate = current.Length == 0 ? match : Path.Combine(current, match);
					else
						searching = false;
				}

				current = candidate;
			}

			return current;
		}
	}
}
