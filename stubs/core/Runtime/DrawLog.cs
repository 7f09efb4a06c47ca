// Stand-in for the native core library (core.dll): the log of what the stand-in is asked to draw,
// so that a run can be followed without a picture. It is written only when the environment
// variable CORE_STANDIN_LOG is set: to standard error when its value is 1, true, yes, on or stderr,
// else appended to the file it names.
namespace Engine.CoreStandIn
{
	using System;
	using System.Globalization;
	using System.IO;
	using System.Text;

	/// <summary>
	/// One line per text and per geometry layer drawn:
	/// <c>text 10,20 "Hello\nworld" font="Arial" size=12</c> (a text drawn in a box adds its size
	/// after the position, e.g. <c>text 10,20 300x40 "..."</c>), and
	/// <c>layer 120,300 200x50 "PlayButtonNormal" geometry="interface\\title_menu.psd"</c>.
	/// Strings are quoted with backslash escapes.
	/// </summary>
	internal static class DrawLog
	{
		private static readonly object sync_ = new object();
		private static readonly TextWriter writer_ = Open(Environment.GetEnvironmentVariable("CORE_STANDIN_LOG"));

		internal static bool Enabled
		{
			get { return writer_ != null; }
		}

		private static TextWriter Open(string setting)
		{
			if(String.IsNullOrEmpty(setting))
				return null;

			switch(setting.Trim().ToLowerInvariant())
			{
				case "1":
				case "true":
				case "yes":
				case "on":
				case "stderr":
					return Console.Error;
			}

			try
			{
				FileStream stream = new FileStream(setting, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
				return new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true };
			}
			catch(Exception exception)
			{
				if(exception is IOException || exception is UnauthorizedAccessException || exception is ArgumentException || exception is NotSupportedException)
				{
					Console.Error.WriteLine("CORE_STANDIN_LOG: {0}; drawing is logged to standard error.", exception.Message);
					return Console.Error;
				}

				throw;
			}
		}

		/// <summary>
		/// A text drawn at a position, in a box when width and height are given.
		/// </summary>
		internal static void Text(string text, float x, float y, float? width, float? height, string font, float size)
		{
			if(writer_ == null)
				return;

			StringBuilder line = new StringBuilder("text ").Append(Number(x)).Append(',').Append(Number(y));
			if(width.HasValue && height.HasValue)
				line.Append(' ').Append(Number(width.Value)).Append('x').Append(Number(height.Value));

			line.Append(' ').Append(Quote(text)).Append(" font=").Append(Quote(font)).Append(" size=").Append(Number(size));
			Write(line.ToString());
		}

		/// <summary>
		/// A geometry layer drawn at its bounds.
		/// </summary>
		internal static void Layer(string layer, int x, int y, int width, int height, string geometry)
		{
			if(writer_ == null)
				return;

			Write(String.Format(CultureInfo.InvariantCulture, "layer {0},{1} {2}x{3} {4} geometry={5}", x, y, width, height, Quote(layer), Quote(geometry)));
		}

		private static void Write(string line)
		{
			lock(sync_)
				writer_.WriteLine(line);
		}

		private static string Number(float value)
		{
			return value.ToString("0.##", CultureInfo.InvariantCulture);
		}

		private static string Quote(string value)
		{
			StringBuilder result = new StringBuilder("\"");
			foreach(char character in value ?? String.Empty)
			{
				switch(character)
				{
					case '\\':
						result.Append("\\\\");
						break;
					case '"':
						result.Append("\\\"");
						break;
					case '\n':
						result.Append("\\n");
						break;
					case '\r':
						result.Append("\\r");
						break;
					case '\t':
						result.Append("\\t");
						break;
					default:
						result.Append(character);
						break;
				}
			}

			return result.Append('"').ToString();
		}
	}
}
