// Stand-in for the native core library (core.dll): the Engine.Graphics functions of RenderableFont
// written by hand: drawing text draws nothing, but each text is written to the draw log
// (CORE_STANDIN_LOG, see DrawLog).
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		/// <summary>
		/// Only the text, position, optional box and the font's stored name and size reach the draw
		/// log in this stub; the colour, opacity, blend mode and alignment passed to every overload
		/// below are dropped, and nothing is logged unless DrawLog.Enabled is set.
		/// </summary>
		private static void LogTypedText(HandleRef self, string text, float x, float y, float? width, float? height)
		{
			if(DrawLog.Enabled)
				DrawLog.Text(text, x, y, width, height, Native.Get(self, "Name", String.Empty), Native.Get(self, "Size", FontMetrics.DefaultSize));
		}

		public static void RenderableFont_Type__SWIG_0(HandleRef self, string text, int x, int y, ref global::Engine.Imaging.Color3 color) => LogTypedText(self, text, x, y, null, null);
		public static void RenderableFont_Type__SWIG_1(HandleRef self, string text, int x, int y, ref global::Engine.Imaging.Color3 color, float opacity) => LogTypedText(self, text, x, y, null, null);
		public static void RenderableFont_Type__SWIG_2(HandleRef self, string text, int x, int y, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) => LogTypedText(self, text, x, y, null, null);
		public static void RenderableFont_Type__SWIG_3(HandleRef self, string text, float x, float y, ref global::Engine.Imaging.Color3 color) => LogTypedText(self, text, x, y, null, null);
		public static void RenderableFont_Type__SWIG_4(HandleRef self, string text, float x, float y, ref global::Engine.Imaging.Color3 color, float opacity) => LogTypedText(self, text, x, y, null, null);
		public static void RenderableFont_Type__SWIG_5(HandleRef self, string text, float x, float y, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) => LogTypedText(self, text, x, y, null, null);
		public static void RenderableFont_Type__SWIG_6(HandleRef self, string text, int x, int y, int alignment, ref global::Engine.Imaging.Color3 color) => LogTypedText(self, text, x, y, null, null);
		public static void RenderableFont_Type__SWIG_7(HandleRef self, string text, int x, int y, int alignment, ref global::Engine.Imaging.Color3 color, float opacity) => LogTypedText(self, text, x, y, null, null);
		public static void RenderableFont_Type__SWIG_8(HandleRef self, string text, int x, int y, int alignment, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) => LogTypedText(self, text, x, y, null, null);
		public static void RenderableFont_Type__SWIG_9(HandleRef self, string text, float x, float y, int alignment, ref global::Engine.Imaging.Color3 color) => LogTypedText(self, text, x, y, null, null);
		public static void RenderableFont_Type__SWIG_10(HandleRef self, string text, float x, float y, int alignment, ref global::Engine.Imaging.Color3 color, float opacity) => LogTypedText(self, text, x, y, null, null);
		public static void RenderableFont_Type__SWIG_11(HandleRef self, string text, float x, float y, int alignment, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) => LogTypedText(self, text, x, y, null, null);
		/// <summary>
		/// Only this overload and the five after it pass a width and height; the twelve above log
		/// null for both.
		/// </summary>
		public static void RenderableFont_Type__SWIG_12(HandleRef self, string text, int x, int y, int width, int height, int alignment, ref global::Engine.Imaging.Color3 color) => LogTypedText(self, text, x, y, width, height);
		public static void RenderableFont_Type__SWIG_13(HandleRef self, string text, int x, int y, int width, int height, int alignment, ref global::Engine.Imaging.Color3 color, float opacity) => LogTypedText(self, text, x, y, width, height);
		public static void RenderableFont_Type__SWIG_14(HandleRef self, string text, int x, int y, int width, int height, int alignment, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) => LogTypedText(self, text, x, y, width, height);
		public static void RenderableFont_Type__SWIG_15(HandleRef self, string text, float x, float y, float width, float height, int alignment, ref global::Engine.Imaging.Color3 color) => LogTypedText(self, text, x, y, width, height);
		public static void RenderableFont_Type__SWIG_16(HandleRef self, string text, float x, float y, float width, float height, int alignment, ref global::Engine.Imaging.Color3 color, float opacity) => LogTypedText(self, text, x, y, width, height);
		public static void RenderableFont_Type__SWIG_17(HandleRef self, string text, float x, float y, float width, float height, int alignment, ref global::Engine.Imaging.Color3 color, float opacity, int blendMode) => LogTypedText(self, text, x, y, width, height);
	}
}
