// Stand-in for the native core library (core.dll): MultipleFileSystem, which tries the file
// systems it was made of in order.
namespace Engine.CoreStandIn
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	/// <summary>
	/// Opens a file from the first member file system that has it; a file to write goes to the
	/// first member that accepts it.
	/// </summary>
	internal sealed class MultipleFileSystemImplementation : FileSystemImplementation
	{
		private readonly NativeObject owner_;

		internal MultipleFileSystemImplementation(NativeObject owner)
		{
			owner_ = owner;
		}

		private IEnumerable<FileSystemImplementation> Members()
		{
			List<FileSystemImplementation> result = new List<FileSystemImplementation>();
			lock(Native.Sync)
			{
				foreach(object item in Native.ListOf(owner_, "FileSystem"))
				{
					NativeObject member = item as NativeObject;
					if(member != null && member.Payload is FileSystemImplementation)
						result.Add((FileSystemImplementation)member.Payload);
				}
			}

			return result;
		}

		internal override bool Exists(string path)
		{
			foreach(FileSystemImplementation member in Members())
				if(member.Exists(path))
					return true;

			return false;
		}

		internal override Stream Open(string path, FileAccess access)
		{
			Exception failure = null;

			foreach(FileSystemImplementation member in Members())
			{
				if(access == FileAccess.Read && !member.Exists(path))
					continue;

				try
				{
					return member.Open(path, access);
				}
				catch(IOException exception)
				{
					failure = failure ?? exception;
				}
				catch(UnauthorizedAccessException exception)
				{
					failure = failure ?? exception;
				}
			}

			throw failure ?? new FileNotFoundException("File not found: " + path, path);
		}
	}
}
