using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Engine.Framework
{
	/// <summary>
	/// Reads rows of comma-separated values from a stream. A value may be quoted with double
	/// quotes; a quoted value may hold commas, line breaks and doubled quotes ("") that stand for
	/// one quote.
	/// </summary>
	public class CsvReader : IDisposable
	{
		/// <summary>
		/// Initializes a reader of a stream in an encoding, optionally detected from a byte order
		/// mark.
		/// </summary>
		public CsvReader(Stream stream, Encoding encoding, bool detectEncodingFromByteOrderMarks)
		{
			reader_ = new StreamReader(stream, encoding, detectEncodingFromByteOrderMarks);
		}

		/// <summary>
		/// Reads the values of the next row, or returns null at the end of the stream. An empty
		/// line gives one empty value.
		/// </summary>
		public string[] ReadRow()
		{
			if (reader_.Peek() < 0)
				return null;

			List<string> values = new List<string>();
			StringBuilder value = new StringBuilder();
			bool quoted = false;
			while (true)
			{
				int c = reader_.Read();
				if (quoted)
				{
					if (c < 0)
						break;
					if (c == '"')
					{
						if (reader_.Peek() == '"')
						{
							reader_.Read();
							value.Append('"');
						}
						else
							quoted = false;
					}
					else
						value.Append((char)c);
				}
				else if (c == '"')
					quoted = true;
				else if (c == ',')
				{
					values.Add(value.ToString());
					value.Length = 0;
				}
				else if (c < 0 || c == '\n')
					break;
				else if (c == '\r')
				{
					if (reader_.Peek() == '\n')
						reader_.Read();
					break;
				}
				else
					value.Append((char)c);
			}
			values.Add(value.ToString());
			return values.ToArray();
		}

		/// <summary>
		/// Closes the reader and its stream.
		/// </summary>
		public void Dispose()
		{
			reader_.Dispose();
		}

		private readonly StreamReader reader_;
	}
}
