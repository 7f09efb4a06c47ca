// Stand-in for the native core library (core.dll): font metrics. No font file is read: every
// measure is derived from the font's size (and width, height or aspect ratio), so text lays out
// the same way on every machine, with or without the font.
namespace Engine.CoreStandIn
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The measures of a font: every character advances half the font's width (a tenth more when
	/// bold); a glyph is the font's height tall and a line 1.2 times that.
	/// </summary>
	internal sealed class FontMetrics
	{
		/// <summary>
		/// The size of a font made without one.
		/// </summary>
		internal const float DefaultSize = 12f;

		private readonly float advance_;
		private readonly float height_;

		private FontMetrics(float advance, float height)
		{
			advance_ = advance;
			height_ = height;
		}

		/// <summary>
		/// The metrics of a font object (a Font or a RenderableFont) from its properties.
		/// </summary>
		internal static FontMetrics Of(HandleRef font)
		{
			float size = Native.Get(font, "Size", 0f);
			if(size <= 0f)
				size = DefaultSize;

			float width = Native.Get(font, "Width", 0f);
			float height = Native.Get(font, "Height", 0f);
			float aspectRatio = System.Math.Abs(Native.Get(font, "AspectRatio", 1f));

			if(height <= 0f)
				height = size;
			if(width <= 0f)
				width = size * (aspectRatio > 0f ? aspectRatio : 1f);

			float advance = width / 2f * (Native.Get(font, "Bold", false) ? 1.1f : 1f);
			return new FontMetrics(advance, height);
		}

		internal int GlyphHeight
		{
			get { return (int)System.Math.Ceiling(height_); }
		}

		internal int LineHeight
		{
			get { return (int)System.Math.Ceiling(height_ * 1.2f); }
		}

		/// <summary>
		/// The width of the widest line.
		/// </summary>
		internal int TextWidth(string text)
		{
			int result = 0;
			foreach(string line in Lines(text))
				result = System.Math.Max(result, LineWidth(line, 0, line.Length));

			return result;
		}

		/// <summary>
		/// The height of the lines of a text; a text ending in a line break has an empty last line.
		/// </summary>
		internal int TextHeight(string text)
		{
			return String.IsNullOrEmpty(text) ? 0 : Lines(text).Count * LineHeight;
		}

		private int LineWidth(string line, int start, int length)
		{
			int characters = 0;
			for(int index = start; index < start + length; ++index)
				if(line[index] != '\r')
					++characters;

			return (int)System.Math.Ceiling(characters * advance_ - 0.0001f);
		}

		private static List<string> Lines(string text)
		{
			return new List<string>((text ?? String.Empty).Split('\n'));
		}

		/// <summary>
		/// The text with spaces turned into line breaks where a line would be wider than the
		/// width; a word wider than the width stays whole on its own line.
		/// </summary>
		internal string BreakText(string text, int width)
		{
			if(String.IsNullOrEmpty(text))
				return text ?? String.Empty;

			char[] result = text.ToCharArray();
			int lineStart = 0, lastSpace = -1;
			for(int index = 0; index < result.Length; ++index)
			{
				if(result[index] == '\n')
				{
					lineStart = index + 1;
					lastSpace = -1;
					continue;
				}

				if(result[index] == ' ')
				{
					lastSpace = index;
					continue;
				}

				if(lastSpace > lineStart && LineWidth(text, lineStart, index + 1 - lineStart) > width)
				{
					result[lastSpace] = '\n';
					lineStart = lastSpace + 1;
					lastSpace = -1;
				}
			}

			return new string(result);
		}
	}
}
