using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Engine.FileSystem
{
	/// <summary>
	/// A buffered <see cref="FileStream"/> over a file of the default file system.
	/// </summary>
	public class BufferedFileStream : Stream
	{
		/// <summary>
		/// Opens a file of the default file system with a buffer.
		/// </summary>
		public BufferedFileStream(string path, FileMode mode, FileAccess access)
		{
			stream_ = new BufferedStream(new FileStream(path, mode, access));
		}

		/// <summary>
		/// Opens an existing file for reading.
		/// </summary>
		public static BufferedFileStream OpenRead(string path)
		{
			return new BufferedFileStream(path, FileMode.Open, FileAccess.Read);
		}

		/// <summary>
		/// Creates or overwrites a file for writing.
		/// </summary>
		public static BufferedFileStream Create(string path)
		{
			return new BufferedFileStream(path, FileMode.Create, FileAccess.Write);
		}

		/// <summary>
		/// Reads the lines of a text file.
		/// </summary>
		public static string[] ReadAllLines(string path, Encoding encoding)
		{
			List<string> lines = new List<string>();
			using (StreamReader reader = new StreamReader(OpenRead(path), encoding))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
					lines.Add(line);
			}
			return lines.ToArray();
		}

		public override bool CanRead { get { return stream_.CanRead; } }
		public override bool CanSeek { get { return stream_.CanSeek; } }
		public override bool CanWrite { get { return stream_.CanWrite; } }
		public override long Length { get { return stream_.Length; } }

		public override long Position
		{
			get { return stream_.Position; }
			set { stream_.Position = value; }
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			return stream_.Read(buffer, offset, count);
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			stream_.Write(buffer, offset, count);
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			return stream_.Seek(offset, origin);
		}

		public override void SetLength(long value)
		{
			stream_.SetLength(value);
		}

		public override void Flush()
		{
			stream_.Flush();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				stream_.Dispose();
			base.Dispose(disposing);
		}

		private readonly BufferedStream stream_;
	}
}
