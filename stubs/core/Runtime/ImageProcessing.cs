// Stand-in for the native core library (core.dll): image processing on rows of ARGB values
// (sampling, resizing, blurring, blending, flips and turns, normal maps). The filters are plain
// ones (nearest or bilinear, box blur); results have the sizes the native functions give.
namespace Engine.CoreStandIn
{
	using System;
	using Engine.Imaging;

	/// <summary>
	/// Operations on an image given as its width, height and ARGB values row by row.
	/// </summary>
	internal static class ImageProcessing
	{
		/// <summary>
		/// The colour at texture coordinates (0 to 1 across the image).
		/// </summary>
		internal static int Sample(int[] argb, int width, int height, float u, float v, ImageFilter filter, WrapMode wrapMode)
		{
			return SampleAt(argb, width, height, u * width - 0.5f, v * height - 0.5f, filter, wrapMode);
		}

		/// <summary>
		/// The colour at a position in pixels (pixel centres at whole numbers). Point and no
		/// filtering take the nearest pixel, the others interpolate linearly.
		/// </summary>
		internal static int SampleAt(int[] argb, int width, int height, float x, float y, ImageFilter filter, WrapMode wrapMode)
		{
			if(width == 0 || height == 0)
				return 0;

			if(filter == ImageFilter.None || filter == ImageFilter.Point)
				return Fetch(argb, width, height, (int)System.Math.Round(x), (int)System.Math.Round(y), wrapMode);

			int x0 = (int)System.Math.Floor(x), y0 = (int)System.Math.Floor(y);
			float fx = x - x0, fy = y - y0;
			int top = Lerp(Fetch(argb, width, height, x0, y0, wrapMode), Fetch(argb, width, height, x0 + 1, y0, wrapMode), fx);
			int bottom = Lerp(Fetch(argb, width, height, x0, y0 + 1, wrapMode), Fetch(argb, width, height, x0 + 1, y0 + 1, wrapMode), fx);
			return Lerp(top, bottom, fy);
		}

		private static int Fetch(int[] argb, int width, int height, int x, int y, WrapMode wrapMode)
		{
			if(wrapMode == WrapMode.ClampToBorder && (x < 0 || y < 0 || x >= width || y >= height))
				return 0;

			x = Wrap(x, width, wrapMode);
			y = Wrap(y, height, wrapMode);
			return argb[y * width + x];
		}

		private static int Wrap(int value, int size, WrapMode wrapMode)
		{
			switch(wrapMode)
			{
				case WrapMode.Repeat:
					return ((value % size) + size) % size;
				case WrapMode.MirroredRepeat:
					int period = ((value % (2 * size)) + 2 * size) % (2 * size);
					return period < size ? period : 2 * size - 1 - period;
				default:
					return System.Math.Max(0, System.Math.Min(size - 1, value));
			}
		}

		/// <summary>
		/// Each channel of a and b mixed: 0 gives a, 1 gives b.
		/// </summary>
		internal static int Lerp(int a, int b, float amount)
		{
			int result = 0;
			for(int shift = 0; shift < 32; shift += 8)
			{
				float from = (a >> shift) & 0xFF, to = (b >> shift) & 0xFF;
				int value = (int)System.Math.Round(from + (to - from) * amount);
				result |= System.Math.Max(0, System.Math.Min(255, value)) << shift;
			}

			return result;
		}

		/// <summary>
		/// The image resampled to a new size.
		/// </summary>
		internal static int[] Resize(int[] argb, int width, int height, int newWidth, int newHeight, ImageFilter filter)
		{
			newWidth = System.Math.Max(0, newWidth);
			newHeight = System.Math.Max(0, newHeight);
			int[] result = new int[newWidth * newHeight];
			for(int y = 0; y < newHeight; ++y)
				for(int x = 0; x < newWidth; ++x)
					result[y * newWidth + x] = SampleAt(argb, width, height, (x + 0.5f) * width / newWidth - 0.5f, (y + 0.5f) * height / newHeight - 0.5f, filter, WrapMode.Clamp);

			return result;
		}

		/// <summary>
		/// The image at half its size (at least one pixel), each pixel the average of the pixels it covers.
		/// </summary>
		internal static int[] ScaleDown(int[] argb, int width, int height, out int newWidth, out int newHeight)
		{
			newWidth = System.Math.Max(1, width / 2);
			newHeight = System.Math.Max(1, height / 2);
			int[] result = new int[newWidth * newHeight];
			int stepX = width > 1 ? 2 : 1, stepY = height > 1 ? 2 : 1;

			for(int y = 0; y < newHeight; ++y)
			{
				for(int x = 0; x < newWidth; ++x)
				{
					int[] sum = new int[4];
					for(int dy = 0; dy < stepY; ++dy)
						for(int dx = 0; dx < stepX; ++dx)
							Accumulate(sum, argb[(y * stepY + dy) * width + x * stepX + dx]);

					result[y * newWidth + x] = Average(sum, stepX * stepY);
				}
			}

			return result;
		}

		private static void Accumulate(int[] sum, int argb)
		{
			for(int channel = 0; channel < 4; ++channel)
				sum[channel] += (argb >> (channel * 8)) & 0xFF;
		}

		private static int Average(int[] sum, int count)
		{
			int result = 0;
			for(int channel = 0; channel < 4; ++channel)
				result |= ((sum[channel] + count / 2) / count) << (channel * 8);

			return result;
		}

		/// <summary>
		/// A box blur over a square of twice the radius, one pass per direction.
		/// </summary>
		internal static int[] Blur(int[] argb, int width, int height, float radius, WrapMode wrapMode)
		{
			int r = (int)System.Math.Round(radius);
			if(r <= 0 || width == 0 || height == 0)
				return (int[])argb.Clone();

			int[] horizontal = new int[argb.Length];
			int[] result = new int[argb.Length];
			for(int y = 0; y < height; ++y)
			{
				for(int x = 0; x < width; ++x)
				{
					int[] sum = new int[4];
					for(int d = -r; d <= r; ++d)
						Accumulate(sum, Fetch(argb, width, height, x + d, y, wrapMode));
					horizontal[y * width + x] = Average(sum, 2 * r + 1);
				}
			}

			for(int y = 0; y < height; ++y)
			{
				for(int x = 0; x < width; ++x)
				{
					int[] sum = new int[4];
					for(int d = -r; d <= r; ++d)
						Accumulate(sum, Fetch(horizontal, width, height, x, y + d, wrapMode));
					result[y * width + x] = Average(sum, 2 * r + 1);
				}
			}

			return result;
		}

		internal static int[] FlipHorizontal(int[] argb, int width, int height)
		{
			int[] result = new int[argb.Length];
			for(int y = 0; y < height; ++y)
				for(int x = 0; x < width; ++x)
					result[y * width + x] = argb[y * width + width - 1 - x];

			return result;
		}

		internal static int[] FlipVertical(int[] argb, int width, int height)
		{
			int[] result = new int[argb.Length];
			for(int y = 0; y < height; ++y)
				Array.Copy(argb, (height - 1 - y) * width, result, y * width, width);

			return result;
		}

		/// <summary>
		/// The image turned a quarter clockwise; its width and height swap.
		/// </summary>
		internal static int[] Rotate90Clockwise(int[] argb, int width, int height)
		{
			int[] result = new int[argb.Length];
			for(int y = 0; y < height; ++y)
				for(int x = 0; x < width; ++x)
					result[x * height + (height - 1 - y)] = argb[y * width + x];

			return result;
		}

		internal static int[] Rotate180(int[] argb)
		{
			int[] result = (int[])argb.Clone();
			Array.Reverse(result);
			return result;
		}

		/// <summary>
		/// A source colour combined with a destination colour: None replaces, Over draws the source
		/// over by its alpha, Add adds, Lerp mixes; the amount weighs the source.
		/// </summary>
		internal static int Blend(int destination, int source, BlendMode mode, float amount)
		{
			switch(mode)
			{
				case BlendMode.None:
				case BlendMode.Lerp:
					return Lerp(destination, source, amount);
				case BlendMode.Add:
					int result = 0;
					for(int shift = 0; shift < 32; shift += 8)
					{
						int value = ((destination >> shift) & 0xFF) + (int)System.Math.Round(((source >> shift) & 0xFF) * amount);
						result |= System.Math.Min(255, value) << shift;
					}

					return result;
				default:
					float alpha = ((source >> 24) & 0xFF) / 255f * amount;
					int mixed = Lerp(destination, source, alpha);
					int destinationAlpha = (destination >> 24) & 0xFF;
					int outAlpha = (int)System.Math.Round(destinationAlpha + (255 - destinationAlpha) * alpha);
					return (mixed & 0xFFFFFF) | (outAlpha << 24);
			}
		}

		/// <summary>
		/// A normal map of the image read as a height field (its luminance): x and y slopes scaled
		/// by the amplitude, stored as red and green, z as blue, from 0 (-1) to 255 (+1).
		/// </summary>
		internal static int[] NormalMap(int[] argb, int width, int height, float amplitude, WrapMode wrapMode)
		{
			int[] result = new int[argb.Length];
			for(int y = 0; y < height; ++y)
			{
				for(int x = 0; x < width; ++x)
				{
					float dx = (Pixels.Luminance(Fetch(argb, width, height, x + 1, y, wrapMode)) - Pixels.Luminance(Fetch(argb, width, height, x - 1, y, wrapMode))) / 510f * amplitude;
					float dy = (Pixels.Luminance(Fetch(argb, width, height, x, y + 1, wrapMode)) - Pixels.Luminance(Fetch(argb, width, height, x, y - 1, wrapMode))) / 510f * amplitude;
					float length = (float)System.Math.Sqrt(dx * dx + dy * dy + 1f);
					result[y * width + x] = Pixels.Argb(255, Pixels.ToByte((-dx / length + 1f) / 2f), Pixels.ToByte((-dy / length + 1f) / 2f), Pixels.ToByte((1f / length + 1f) / 2f));
				}
			}

			return result;
		}

		/// <summary>
		/// A new image of the given size showing the source scaled by the factors and moved by the
		/// shifts (in pixels of the new image); outside the source it shows the border colour.
		/// </summary>
		internal static int[] Zoom(int[] argb, int width, int height, int newWidth, int newHeight, double xFactor, double yFactor, double xShift, double yShift, int borderArgb, ImageFilter filter)
		{
			newWidth = System.Math.Max(0, newWidth);
			newHeight = System.Math.Max(0, newHeight);
			int[] result = new int[newWidth * newHeight];
			for(int y = 0; y < newHeight; ++y)
			{
				for(int x = 0; x < newWidth; ++x)
				{
					double sx = xFactor == 0 ? 0 : (x + 0.5 - xShift) / xFactor;
					double sy = yFactor == 0 ? 0 : (y + 0.5 - yShift) / yFactor;
					result[y * newWidth + x] = sx < 0 || sy < 0 || sx >= width || sy >= height ? borderArgb
						: SampleAt(argb, width, height, (float)sx - 0.5f, (float)sy - 0.5f, filter, WrapMode.Clamp);
				}
			}

			return result;
		}
	}
}
