// Stand-in for the native core library (core.dll): archive file systems (ZipFileSystem, and
// MemoryFileSystem over an archive image in memory), over System.IO.Compression.
namespace Engine.CoreStandIn
{
	using System;
	using System.IO;
	using System.IO.Compression;

	/// <summary>
	/// Files in a zip archive. Entry names are matched ignoring case, with either separator. An
	/// archive opened for reading only refuses writes; an archive that cannot be opened is empty.
	/// </summary>
	internal sealed class ArchiveFileSystem : FileSystemImplementation
	{
		private readonly ZipArchive archive_;
		private readonly FileAccess access_;
		private readonly CompressionLevel level_;

		/// <summary>
		/// Opens an archive on a stream: Read reads it, Write creates it, ReadWrite updates it.
		/// </summary>
		internal ArchiveFileSystem(Stream stream, FileAccess access, CompressionLevel level)
		{
			access_ = access;
			level_ = level;

			if(stream == null)
				return;

			try
			{
				ZipArchiveMode mode = access == FileAccess.Read ? ZipArchiveMode.Read : access == FileAccess.Write ? ZipArchiveMode.Create : ZipArchiveMode.Update;
				archive_ = new ZipArchive(stream, mode, false);
			}
			catch(InvalidDataException)
			{
				stream.Dispose();
			}
		}

		/// <summary>
		/// Opens the archive file on the disk (or through "file://").
		/// </summary>
		internal static ArchiveFileSystem OpenFile(string path, FileAccess access, CompressionLevel level)
		{
			Stream stream = null;
			try
			{
				string resolved = DiskFileSystem.Resolve(FileSystems.StripScheme(path, "file"));
				FileMode mode = access == FileAccess.Read ? FileMode.Open : access == FileAccess.Write ? FileMode.Create : FileMode.OpenOrCreate;
				if(access != FileAccess.Read || File.Exists(resolved))
					stream = new FileStream(resolved, mode, access, FileShare.Read);
			}
			catch(IOException)
			{
			}
			catch(UnauthorizedAccessException)
			{
			}

			return new ArchiveFileSystem(stream, access, level);
		}

		private ZipArchiveEntry Entry(string path)
		{
			if(archive_ == null || archive_.Mode == ZipArchiveMode.Create)
				return null;

			string name = EntryName(path);
			ZipArchiveEntry result = archive_.GetEntry(name);
			if(result != null)
				return result;

			foreach(ZipArchiveEntry entry in archive_.Entries)
				if(String.Equals(EntryName(entry.FullName), name, StringComparison.OrdinalIgnoreCase))
					return entry;

			return null;
		}

		internal override bool Exists(string path)
		{
			return Entry(path) != null;
		}

		internal override Stream Open(string path, FileAccess access)
		{
			ZipArchiveEntry entry = Entry(path);
			byte[] content = null;

			if(entry != null && access != FileAccess.Write)
			{
				using(Stream source = entry.Open())
				using(MemoryStream copy = new MemoryStream())
				{
					source.CopyTo(copy);
					content = copy.ToArray();
				}
			}

			if(access == FileAccess.Read)
			{
				if(entry == null)
					throw new FileNotFoundException("File not found in archive: " + path, path);

				return new MemoryStream(content, false);
			}

			if(archive_ == null || access_ == FileAccess.Read)
				throw new UnauthorizedAccessException("The archive is not open for writing: " + path);

			string name = entry != null ? entry.FullName : EntryName(path);
			return new CommitStream(content, bytes => Store(name, bytes));
		}

		private void Store(string name, byte[] bytes)
		{
			lock(Native.Sync)
			{
				try
				{
					if(archive_.Mode == ZipArchiveMode.Update)
					{
						ZipArchiveEntry old = archive_.GetEntry(name);
						if(old != null)
							old.Delete();
					}

					using(Stream target = archive_.CreateEntry(name, level_).Open())
						target.Write(bytes, 0, bytes.Length);
				}
				catch(ObjectDisposedException)
				{
				}
			}
		}

		public override void Dispose()
		{
			if(archive_ != null)
				archive_.Dispose();
		}
	}
}
