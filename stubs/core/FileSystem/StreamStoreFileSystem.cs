// Stand-in for the native core library (core.dll): StreamFileSystem, files kept as named streams in
// memory.
namespace Engine.CoreStandIn
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	/// <summary>
	/// Files held in memory by name (matched ignoring case and separator): what is written and
	/// closed reads back until the file system is deleted.
	/// </summary>
	internal sealed class StreamStoreFileSystem : FileSystemImplementation
	{
		private readonly Dictionary<string, byte[]> files_ = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

		internal override bool Exists(string path)
		{
			lock(Native.Sync)
				return files_.ContainsKey(EntryName(path));
		}

		internal override Stream Open(string path, FileAccess access)
		{
			string name = EntryName(path);
			byte[] content;

			lock(Native.Sync)
				files_.TryGetValue(name, out content);

			if(access == FileAccess.Read)
			{
				if(content == null)
					throw new FileNotFoundException("File not found: " + path, path);

				return new MemoryStream(content, false);
			}

			return new CommitStream(access == FileAccess.Write ? null : content, bytes => Store(name, bytes));
		}

		private void Store(string name, byte[] bytes)
		{
			lock(Native.Sync)
				files_[name] = bytes;
		}
	}
}
