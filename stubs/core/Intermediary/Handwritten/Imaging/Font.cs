// Stand-in for the native core library (core.dll): the Engine.Imaging functions of Font written by
// hand: text metrics and line breaking (see FontMetrics), for Font and RenderableFont objects
// alike. No font file is needed.
namespace Engine.Imaging
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static int Font_GetGlyphHeight(HandleRef self)
		{
			return FontMetrics.Of(self).GlyphHeight;
		}

		public static int Font_GetLineHeight(HandleRef self)
		{
			return FontMetrics.Of(self).LineHeight;
		}

		public static void Font_GetTextSize(HandleRef self, string text, out int width, out int height)
		{
			FontMetrics metrics = FontMetrics.Of(self);
			width = metrics.TextWidth(text);
			height = metrics.TextHeight(text);
		}

		public static int Font_GetTextWidth(HandleRef self, string text)
		{
			return FontMetrics.Of(self).TextWidth(text);
		}

		public static int Font_GetTextHeight(HandleRef self, string text)
		{
			return FontMetrics.Of(self).TextHeight(text);
		}

		public static string Font_BreakText(HandleRef self, string text, int width)
		{
			return FontMetrics.Of(self).BreakText(text, width);
		}

		/// <summary>
		/// Text typed onto an image is logged; no glyphs are drawn into its pixels.
		/// </summary>
		public static void Font_Type(HandleRef self, string text, int x, int y, int color, HandleRef image)
		{
			DrawLog.Text(text, x, y, null, null, Native.Get(self, "Name", String.Empty), Native.Get(self, "Size", FontMetrics.DefaultSize));
		}
	}
}
