using System;
using System.IO;

namespace Engine.FileSystem
{
	/// <summary>
	/// Exposes a file of a <see cref="VirtualFileSystem"/> as a stream. Paths are resolved by the
	/// file system, so they may name files inside an archive.
	/// </summary>
	public class FileStream : Stream
	{
		#region Constructors

		/// <summary>
		/// Opens a file of the default file system.
		/// </summary>
		public FileStream(string path, FileMode mode, FileAccess access)
			: this(VirtualFileSystem.Default, path, mode, access)
		{
		}

		/// <summary>
		/// Opens a file of a file system. The access decides how the file is opened (writing
		/// creates it); an Append mode starts at the end of the file.
		/// </summary>
		public FileStream(VirtualFileSystem fileSystem, string path, FileMode mode, FileAccess access)
		{
			if (fileSystem == null)
				throw new ArgumentNullException("fileSystem");
			fileSystem_ = fileSystem;
			handle_ = fileSystem.Open(path, (int)access);
			if (mode == FileMode.Append)
				Seek(0, SeekOrigin.End);
		}

		#endregion

		#region Static methods

		/// <summary>
		/// Reads all the bytes of a file of the default file system.
		/// </summary>
		public static byte[] ReadAllBytes(string path)
		{
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				byte[] bytes = new byte[stream.Length];
				int offset = 0;
				while (offset < bytes.Length)
				{
					int count = stream.Read(bytes, offset, bytes.Length - offset);
					if (count <= 0)
						throw new EndOfStreamException(path);
					offset += count;
				}
				return bytes;
			}
		}

		#endregion

		#region Stream members

		public override bool CanRead
		{
			get { return handle_ != IntPtr.Zero && fileSystem_.CanRead(handle_); }
		}

		public override bool CanSeek
		{
			get { return handle_ != IntPtr.Zero && fileSystem_.CanSeek(handle_); }
		}

		public override bool CanWrite
		{
			get { return handle_ != IntPtr.Zero && fileSystem_.CanWrite(handle_); }
		}

		public override long Length
		{
			get { return fileSystem_.GetSize(Handle); }
		}

		public override long Position
		{
			get { return fileSystem_.Tell(Handle); }
			set { Seek(value, SeekOrigin.Begin); }
		}

		public override unsafe int Read(byte[] buffer, int offset, int count)
		{
			CheckRange(buffer, offset, count);
			if (count == 0)
				return 0;
			fixed (byte* p = buffer)
				return fileSystem_.Read(Handle, (IntPtr)(p + offset), count);
		}

		public override unsafe void Write(byte[] buffer, int offset, int count)
		{
			CheckRange(buffer, offset, count);
			if (count == 0)
				return;
			fixed (byte* p = buffer)
				fileSystem_.Write(Handle, (IntPtr)(p + offset), count);
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			return fileSystem_.Seek(Handle, offset, origin);
		}

		public override void SetLength(long value)
		{
			fileSystem_.SetSize(Handle, value);
		}

		public override void Flush()
		{
			if (handle_ != IntPtr.Zero)
				fileSystem_.Flush(handle_);
		}

		protected override void Dispose(bool disposing)
		{
			if (handle_ != IntPtr.Zero)
			{
				IntPtr handle = handle_;
				handle_ = IntPtr.Zero;
				fileSystem_.Close(handle);
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Implementation

		private IntPtr Handle
		{
			get
			{
				if (handle_ == IntPtr.Zero)
					throw new ObjectDisposedException(GetType().Name);
				return handle_;
			}
		}

		private static void CheckRange(byte[] buffer, int offset, int count)
		{
			if (buffer == null)
				throw new ArgumentNullException("buffer");
			if (offset < 0 || count < 0 || offset + count > buffer.Length)
				throw new ArgumentOutOfRangeException("count");
		}

		private readonly VirtualFileSystem fileSystem_;
		private IntPtr handle_;

		#endregion
	}
}
