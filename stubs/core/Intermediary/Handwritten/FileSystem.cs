// Stand-in for the native core library (core.dll): the Engine.FileSystem functions written by hand,
// the virtual file systems over System.IO and the files opened through them.
namespace Engine.FileSystem
{
	using System;
	using System.IO;
	using System.IO.Compression;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		/// <summary>
		/// A plain virtual file system reads and writes the disk.
		/// </summary>
		public static IntPtr new_VirtualFileSystem(string name)
		{
			return FileSystems.Register("VirtualFileSystem", name, new DiskFileSystem());
		}

		/// <summary>
		/// The disk: relative paths resolve against the current directory.
		/// </summary>
		public static IntPtr new_WindowsFileSystem(string name)
		{
			return FileSystems.Register("WindowsFileSystem", name, new DiskFileSystem());
		}

		/// <summary>
		/// A zip archive file, opened for the FileAccess given as mode. No caller passes a password,
		/// so none is supported; a compression level of zero stores entries uncompressed.
		/// </summary>
		public static IntPtr new_ZipFileSystem__SWIG_0(string name, string zipName, int mode, string password, float compressionLevel)
		{
			CompressionLevel level = compressionLevel <= 0f ? CompressionLevel.NoCompression : CompressionLevel.Optimal;
			return FileSystems.Register("ZipFileSystem", name, ArchiveFileSystem.OpenFile(zipName, (FileAccess)mode, level));
		}

		public static IntPtr new_ZipFileSystem__SWIG_1(string name, string zipName, int mode, string password)
		{
			return new_ZipFileSystem__SWIG_0(name, zipName, mode, password, 1f);
		}

		public static IntPtr new_ZipFileSystem__SWIG_2(string name, string zipName, int mode)
		{
			return new_ZipFileSystem__SWIG_0(name, zipName, mode, null, 1f);
		}

		/// <summary>
		/// A game archive. Its format is not known, so the stand-in keeps dpk archives as zip
		/// archives: what it writes it reads back.
		/// </summary>
		public static IntPtr new_DpkFileSystem(string name, string archivePath, int mode)
		{
			return FileSystems.Register("DpkFileSystem", name, ArchiveFileSystem.OpenFile(archivePath, (FileAccess)mode, CompressionLevel.Optimal));
		}

		/// <summary>
		/// An archive image in memory, read only. The bytes are copied, so the caller may free them.
		/// </summary>
		public static IntPtr new_MemoryFileSystem(string name, IntPtr data, int size)
		{
			byte[] bytes = new byte[data == IntPtr.Zero ? 0 : System.Math.Max(0, size)];
			if(bytes.Length > 0)
				Marshal.Copy(data, bytes, 0, bytes.Length);

			Stream stream = bytes.Length > 0 ? new MemoryStream(bytes, false) : null;
			return FileSystems.Register("MemoryFileSystem", name, new ArchiveFileSystem(stream, FileAccess.Read, CompressionLevel.Optimal));
		}

		/// <summary>
		/// Files kept as streams in memory.
		/// </summary>
		public static IntPtr new_StreamFileSystem(string name)
		{
			return FileSystems.Register("StreamFileSystem", name, new StreamStoreFileSystem());
		}

		/// <summary>
		/// Owns the file systems given and tries them in order.
		/// </summary>
		public static IntPtr new_MultipleFileSystem(string name, IntPtr[] swigFileSystems, int nFileSystems)
		{
			lock(Native.Sync)
			{
				IntPtr result = FileSystems.Register("MultipleFileSystem", name, null);
				NativeObject owner = Native.Find(result);
				owner.Payload = new MultipleFileSystemImplementation(owner);
				Native.Assign(owner, new object[] { Native.List("FileSystem", swigFileSystems, nFileSystems) });
				return result;
			}
		}

		public static IntPtr VirtualFileSystem_GetDefault()
		{
			return FileSystems.Default.Handle;
		}

		public static void VirtualFileSystem_MakeDefault(HandleRef self)
		{
			NativeObject target = Native.Find(self);
			if(target != null)
				FileSystems.Default = target;
		}

		public static IntPtr VirtualFileSystem_Find(string name)
		{
			NativeObject result = FileSystems.Find(name);
			return result == null ? IntPtr.Zero : result.Handle;
		}

		public static IntPtr VirtualFileSystem_Open(HandleRef self, string name, int mode)
		{
			return FileSystems.Open(Native.Find(self), name, mode);
		}

		public static void VirtualFileSystem_Close(HandleRef self, IntPtr handle)
		{
			FileSystems.Close(handle);
		}

		public static long VirtualFileSystem_GetSize(HandleRef self, IntPtr handle)
		{
			Stream stream = FileSystems.StreamOf(handle, false);
			return stream == null ? 0 : stream.Length;
		}

		public static bool VirtualFileSystem_CanSetSize(HandleRef self, IntPtr handle)
		{
			Stream stream = FileSystems.StreamOf(handle, false);
			return stream != null && stream.CanWrite && stream.CanSeek;
		}

		public static void VirtualFileSystem_SetSize(HandleRef self, IntPtr handle, long size)
		{
			Stream stream = FileSystems.StreamOf(handle, true);
			if(stream != null)
				Attempt(() => stream.SetLength(size));
		}

		public static long VirtualFileSystem_Tell(HandleRef self, IntPtr handle)
		{
			Stream stream = FileSystems.StreamOf(handle, false);
			return stream == null ? 0 : stream.Position;
		}

		public static bool VirtualFileSystem_CanSeek(HandleRef self, IntPtr handle)
		{
			Stream stream = FileSystems.StreamOf(handle, false);
			return stream != null && stream.CanSeek;
		}

		/// <summary>
		/// Origin is a SeekOrigin value; returns the new position.
		/// </summary>
		public static long VirtualFileSystem_Seek(HandleRef self, IntPtr handle, long offset, int origin)
		{
			Stream stream = FileSystems.StreamOf(handle, true);
			long result = 0;
			if(stream != null)
				Attempt(() => result = stream.Seek(offset, (SeekOrigin)origin));

			return result;
		}

		public static bool VirtualFileSystem_CanRead(HandleRef self, IntPtr handle)
		{
			Stream stream = FileSystems.StreamOf(handle, false);
			return stream != null && stream.CanRead;
		}

		/// <summary>
		/// Reads up to size bytes into the caller's buffer; returns the count read.
		/// </summary>
		public static int VirtualFileSystem_Read(HandleRef self, IntPtr handle, IntPtr buffer, int size)
		{
			Stream stream = FileSystems.StreamOf(handle, true);
			int result = 0;
			if(stream != null && size > 0)
			{
				byte[] bytes = new byte[size];
				Attempt(() => result = stream.Read(bytes, 0, size));
				Marshal.Copy(bytes, 0, buffer, result);
			}

			return result;
		}

		public static bool VirtualFileSystem_CanWrite(HandleRef self, IntPtr handle)
		{
			Stream stream = FileSystems.StreamOf(handle, false);
			return stream != null && stream.CanWrite;
		}

		public static void VirtualFileSystem_Write(HandleRef self, IntPtr handle, IntPtr buffer, int size)
		{
			Stream stream = FileSystems.StreamOf(handle, true);
			if(stream != null && size > 0)
			{
				byte[] bytes = new byte[size];
				Marshal.Copy(buffer, bytes, 0, size);
				Attempt(() => stream.Write(bytes, 0, size));
			}
		}

		public static void VirtualFileSystem_Flush(HandleRef self, IntPtr handle)
		{
			Stream stream = FileSystems.StreamOf(handle, true);
			if(stream != null)
				Attempt(stream.Flush);
		}

		/// <summary>
		/// Runs a stream operation; an I/O failure is left pending instead of thrown.
		/// </summary>
		private static void Attempt(Action operation)
		{
			try
			{
				operation();
			}
			catch(IOException exception)
			{
				PendingException.Set(exception);
			}
			catch(NotSupportedException exception)
			{
				PendingException.Set(exception);
			}
			catch(ObjectDisposedException exception)
			{
				PendingException.Set(exception);
			}
			catch(ArgumentException exception)
			{
				PendingException.Set(exception);
			}
		}
	}
}
