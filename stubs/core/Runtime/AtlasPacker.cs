// Stand-in for the native core library (core.dll): the placing of images in a texture atlas
// (TextureAtlas.FromLayeredImage, LayeredGeometry.Import): rows of images, tallest first.
namespace Engine.CoreStandIn
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Places rectangles side by side in rows, with padding around each, and finds the atlas
	/// size that holds them.
	/// </summary>
	internal static class AtlasPacker
	{
		/// <summary>
		/// Places rectangles of the given sizes. With a width and height given (above zero) the
		/// atlas has that size and false is returned when they do not fit; otherwise the atlas is
		/// made wide enough for a roughly square result, rounded up to powers of two when asked.
		/// Empty rectangles are placed at the origin.
		/// </summary>
		internal static bool Pack(int[] widths, int[] heights, int padding, bool powerOfTwo, ref int width, ref int height, out int[] x, out int[] y)
		{
			int count = widths.Length;
			x = new int[count];
			y = new int[count];
			padding = System.Math.Max(0, padding);

			List<int> order = new List<int>();
			long area = 0;
			int widest = 0;
			for(int index = 0; index < count; ++index)
			{
				if(widths[index] <= 0 || heights[index] <= 0)
					continue;

				order.Add(index);
				area += (long)(widths[index] + padding) * (heights[index] + padding);
				widest = System.Math.Max(widest, widths[index] + 2 * padding);
			}

			order.Sort((a, b) => heights[b] != heights[a] ? heights[b].CompareTo(heights[a]) : a.CompareTo(b));

			bool fixedSize = width > 0 && height > 0;
			if(!fixedSize)
			{
				width = System.Math.Max(1, System.Math.Max(widest, (int)System.Math.Ceiling(System.Math.Sqrt(area))));
				if(powerOfTwo)
					width = NextPowerOfTwo(width);
			}

			int cursorX = padding, cursorY = padding, rowHeight = 0;
			foreach(int index in order)
			{
				if(cursorX + widths[index] + padding > width && cursorX > padding)
				{
					cursorX = padding;
					cursorY += rowHeight + padding;
					rowHeight = 0;
				}

				x[index] = cursorX;
				y[index] = cursorY;
				cursorX += widths[index] + padding;
				rowHeight = System.Math.Max(rowHeight, heights[index]);
			}

			int usedHeight = order.Count == 0 ? 1 : cursorY + rowHeight + padding;
			if(fixedSize)
				return usedHeight <= height && widest <= width;

			height = powerOfTwo ? NextPowerOfTwo(usedHeight) : usedHeight;
			return true;
		}

		internal static int NextPowerOfTwo(int value)
		{
			int result = 1;
			while(result < value)
				result <<= 1;

			return result;
		}
	}
}
