// Stand-in for the native core library (core.dll): the registry of virtual file systems by name,
// the default file system, and the files opened through them.
namespace Engine.CoreStandIn
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	/// <summary>
	/// File systems by name, the default one, and open files by handle. A path "name://rest"
	/// addresses the file system of that name; "file://rest" always reaches the disk, bypassing
	/// archives. Any other path goes to the file system it is opened on.
	/// </summary>
	internal static class FileSystems
	{
		private static readonly Dictionary<string, NativeObject> byName_ = new Dictionary<string, NativeObject>(StringComparer.OrdinalIgnoreCase);
		private static readonly Dictionary<IntPtr, OpenFile> files_ = new Dictionary<IntPtr, OpenFile>();
		private static readonly DiskFileSystem disk_ = new DiskFileSystem();
		private static NativeObject default_;
		private static NativeObject builtIn_;

		private sealed class OpenFile
		{
			internal Stream Stream;
			internal FileAccess Access;
		}

		static FileSystems()
		{
			Native.Freed += Forget;
		}

		/// <summary>
		/// Makes a file system object: it gets its implementation and is known by its name.
		/// </summary>
		internal static IntPtr Register(string kind, string name, FileSystemImplementation implementation)
		{
			lock(Native.Sync)
			{
				NativeObject result = Native.Create(kind);
				result.Bag["Name"] = name;
				result.Payload = implementation;

				if(name != null)
					byName_[name] = result;

				return result.Handle;
			}
		}

		private static void Forget(NativeObject target)
		{
			object name;
			NativeObject known;

			if(target.Bag.TryGetValue("Name", out name) && name is string && byName_.TryGetValue((string)name, out known) && known == target)
				byName_.Remove((string)name);

			if(default_ == target)
				default_ = null;
		}

		/// <summary>
		/// The default file system: the one last made default, else the disk (a WindowsFileSystem
		/// named "file", made on first use).
		/// </summary>
		internal static NativeObject Default
		{
			get
			{
				lock(Native.Sync)
					return default_ != null && !default_.Deleted ? default_ : BuiltIn();
			}

			set
			{
				lock(Native.Sync)
					default_ = value;
			}
		}

		private static NativeObject BuiltIn()
		{
			if(builtIn_ == null)
			{
				builtIn_ = Native.Create("WindowsFileSystem");
				builtIn_.Bag["Name"] = "file";
				builtIn_.Payload = disk_;
			}

			return builtIn_;
		}

		/// <summary>
		/// The file system of a name, or null. "file" is the disk unless a file system took that name.
		/// </summary>
		internal static NativeObject Find(string name)
		{
			lock(Native.Sync)
			{
				NativeObject result;
				if(name != null && byName_.TryGetValue(name, out result) && !result.Deleted)
					return result;

				return String.Equals(name, "file", StringComparison.OrdinalIgnoreCase) ? BuiltIn() : null;
			}
		}

		/// <summary>
		/// A path without its "scheme://" prefix when the scheme is the one given.
		/// </summary>
		internal static string StripScheme(string path, string scheme)
		{
			string prefix = scheme + "://";
			return path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? path.Substring(prefix.Length) : path;
		}

		/// <summary>
		/// The implementation a path reaches from a file system, and the path inside it.
		/// </summary>
		private static FileSystemImplementation Route(NativeObject fileSystem, ref string path)
		{
			int scheme = path.IndexOf("://", StringComparison.Ordinal);
			if(scheme > 0)
			{
				string name = path.Substring(0, scheme);
				path = path.Substring(scheme + 3);

				if(String.Equals(name, "file", StringComparison.OrdinalIgnoreCase))
					return disk_;

				fileSystem = Find(name);
				if(fileSystem == null)
					throw new FileNotFoundException("No file system named " + name + ": " + path, path);
			}

			FileSystemImplementation result = fileSystem == null ? null : fileSystem.Payload as FileSystemImplementation;
			return result ?? disk_;
		}

		/// <summary>
		/// True when the file exists where the default file system (or the path's scheme) finds it.
		/// </summary>
		internal static bool Exists(string path)
		{
			if(String.IsNullOrEmpty(path))
				return false;

			try
			{
				string inner = path;
				return Route(Default, ref inner).Exists(inner);
			}
			catch(IOException)
			{
				return false;
			}
		}

		/// <summary>
		/// Opens a file through the default file system (or the path's scheme).
		/// </summary>
		internal static Stream OpenStream(string path, FileAccess access)
		{
			string inner = path;
			return Route(Default, ref inner).Open(inner, access);
		}

		/// <summary>
		/// Opens a file on a file system and returns its handle. The mode is a FileAccess value
		/// (Read 1, Write 2, ReadWrite 3). A failure leaves a pending exception and returns zero.
		/// </summary>
		internal static IntPtr Open(NativeObject fileSystem, string path, int mode)
		{
			FileAccess access = mode == (int)FileAccess.Write ? FileAccess.Write : mode == (int)FileAccess.ReadWrite ? FileAccess.ReadWrite : FileAccess.Read;

			try
			{
				if(path == null)
					throw new ArgumentNullException("path");

				string inner = path;
				Stream stream = Route(fileSystem ?? Default, ref inner).Open(inner, access);

				lock(Native.Sync)
				{
					IntPtr handle = Native.NewHandle();
					files_.Add(handle, new OpenFile { Stream = stream, Access = access });
					return handle;
				}
			}
			catch(Exception exception)
			{
				if(exception is IOException || exception is UnauthorizedAccessException || exception is ArgumentException || exception is NotSupportedException)
				{
					PendingException.Set(exception is DirectoryNotFoundException ? new FileNotFoundException(exception.Message, path, exception) : exception);
					return IntPtr.Zero;
				}

				throw;
			}
		}

		/// <summary>
		/// The stream of an open file, or null (with a pending IOException when asked).
		/// </summary>
		internal static Stream StreamOf(IntPtr handle, bool failIfUnknown)
		{
			lock(Native.Sync)
			{
				OpenFile file;
				if(files_.TryGetValue(handle, out file))
					return file.Stream;
			}

			if(failIfUnknown)
				PendingException.Set(new IOException("The file handle is not open."));

			return null;
		}

		internal static void Close(IntPtr handle)
		{
			OpenFile file;
			lock(Native.Sync)
			{
				if(!files_.TryGetValue(handle, out file))
					return;

				files_.Remove(handle);
			}

			try
			{
				file.Stream.Dispose();
			}
			catch(IOException exception)
			{
				PendingException.Set(exception);
			}
		}
	}
}
