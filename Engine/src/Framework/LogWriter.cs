using System;
using System.IO;
using System.Text;

namespace Engine.Framework
{
	/// <summary>
	/// Captures the console output while passing it on, and keeps its last lines for display in
	/// the game.
	/// </summary>
	public class LogWriter : TextWriter
	{
		/// <summary>
		/// Starts capturing <see cref="Console.Out"/>.
		/// </summary>
		public LogWriter()
		{
			out_ = Console.Out;
			Console.SetOut(this);
		}

		/// <summary>
		/// Gets the last lines written, the newest last.
		/// </summary>
		public string Text
		{
			get
			{
				lock (text_)
					return text_.ToString();
			}
		}

		public override Encoding Encoding
		{
			get { return out_.Encoding; }
		}

		public override void Write(char value)
		{
			out_.Write(value);
			lock (text_)
			{
				text_.Append(value);
				if (value == '\n' && ++lineCount_ > maxLineCount_)
				{
					int end = text_.ToString().IndexOf('\n');
					text_.Remove(0, end + 1);
					lineCount_--;
				}
			}
		}

		/// <summary>
		/// Stops capturing and gives the console its output back.
		/// </summary>
		public override void Close()
		{
			if (Console.Out != out_)
				Console.SetOut(out_);
			base.Close();
		}

		private const int maxLineCount_ = 20;

		private readonly TextWriter out_;
		private readonly StringBuilder text_ = new StringBuilder();
		private int lineCount_;
	}
}
