// Stand-in for the native core library (core.dll): the block-compressed pixel formats (DXT1, DXT5,
// RGTC2). Decoding follows the formats; encoding is the plainest one: each 4x4 block holds its
// average colour.
namespace Engine.CoreStandIn
{
	using Engine.Imaging;

	/// <summary>
	/// Converts between ARGB values and rows of 4x4 blocks.
	/// </summary>
	internal static unsafe class BlockCompression
	{
		/// <summary>
		/// Decodes the blocks into ARGB values, row by row.
		/// </summary>
		internal static void Decode(byte* data, int pitch, int width, int height, PixelFormat format, int[] argb)
		{
			int[] colors = new int[4];
			byte[] first = new byte[8], second = new byte[8];
			int blockSize = Pixels.BlockSize(format);

			for(int by = 0; by * 4 < height; ++by)
			{
				for(int bx = 0; bx * 4 < width; ++bx)
				{
					byte* block = data + by * pitch + bx * blockSize;
					if(format == PixelFormat.Dxt1)
						Palette(block, colors, true);
					else if(format == PixelFormat.Dxt5)
					{
						Palette(block + 8, colors, false);
						Ramp(block, first);
					}
					else
					{
						Ramp(block, first);
						Ramp(block + 8, second);
					}

					for(int y = 0; y < 4 && by * 4 + y < height; ++y)
					{
						for(int x = 0; x < 4 && bx * 4 + x < width; ++x)
						{
							int index = y * 4 + x;
							int value;
							if(format == PixelFormat.Rgtc2)
								value = Pixels.Argb(255, first[RampIndex(block, index)], second[RampIndex(block + 8, index)], 0);
							else
							{
								byte* indices = format == PixelFormat.Dxt1 ? block + 4 : block + 12;
								value = colors[(indices[y] >> (x * 2)) & 3];
								if(format == PixelFormat.Dxt5)
									value = (value & 0xFFFFFF) | (first[RampIndex(block, index)] << 24);
							}

							argb[(by * 4 + y) * width + bx * 4 + x] = value;
						}
					}
				}
			}
		}

		/// <summary>
		/// Encodes ARGB values into blocks of their average colour.
		/// </summary>
		internal static void Encode(int[] argb, int width, int height, PixelFormat format, byte* data, int pitch)
		{
			int blockSize = Pixels.BlockSize(format);
			for(int by = 0; by * 4 < height; ++by)
			{
				for(int bx = 0; bx * 4 < width; ++bx)
				{
					long a = 0, r = 0, g = 0, b = 0;
					int count = 0;
					for(int y = by * 4; y < by * 4 + 4 && y < height; ++y)
					{
						for(int x = bx * 4; x < bx * 4 + 4 && x < width; ++x)
						{
							int value = argb[y * width + x];
							a += (value >> 24) & 0xFF;
							r += (value >> 16) & 0xFF;
							g += (value >> 8) & 0xFF;
							b += value & 0xFF;
							++count;
						}
					}

					byte* block = data + by * pitch + bx * blockSize;
					for(int index = 0; index < blockSize; ++index)
						block[index] = 0;

					if(format == PixelFormat.Rgtc2)
					{
						block[0] = block[1] = (byte)(r / count);
						block[8] = block[9] = (byte)(g / count);
						continue;
					}

					byte* color = format == PixelFormat.Dxt1 ? block : block + 8;
					int packed = (int)((r / count) >> 3 << 11 | (g / count) >> 2 << 5 | (b / count) >> 3);
					color[0] = color[2] = (byte)packed;
					color[1] = color[3] = (byte)(packed >> 8);

					if(format == PixelFormat.Dxt5)
						block[0] = block[1] = (byte)(a / count);
				}
			}
		}

		/// <summary>
		/// The four colours of a DXT colour block. The three-colour mode (with transparent black)
		/// exists only in DXT1.
		/// </summary>
		private static void Palette(byte* block, int[] colors, bool threeColorMode)
		{
			int c0 = block[0] | block[1] << 8, c1 = block[2] | block[3] << 8;
			int r0 = Expand(c0 >> 11, 5), g0 = Expand((c0 >> 5) & 63, 6), b0 = Expand(c0 & 31, 5);
			int r1 = Expand(c1 >> 11, 5), g1 = Expand((c1 >> 5) & 63, 6), b1 = Expand(c1 & 31, 5);

			colors[0] = Pixels.Argb(255, r0, g0, b0);
			colors[1] = Pixels.Argb(255, r1, g1, b1);
			if(c0 > c1 || !threeColorMode)
			{
				colors[2] = Pixels.Argb(255, (2 * r0 + r1) / 3, (2 * g0 + g1) / 3, (2 * b0 + b1) / 3);
				colors[3] = Pixels.Argb(255, (r0 + 2 * r1) / 3, (g0 + 2 * g1) / 3, (b0 + 2 * b1) / 3);
			}
			else
			{
				colors[2] = Pixels.Argb(255, (r0 + r1) / 2, (g0 + g1) / 2, (b0 + b1) / 2);
				colors[3] = 0;
			}
		}

		private static int Expand(int value, int bits)
		{
			return (value << (8 - bits)) | (value >> (2 * bits - 8));
		}

		/// <summary>
		/// The eight values of a DXT5 alpha or RGTC channel block.
		/// </summary>
		private static void Ramp(byte* block, byte[] values)
		{
			int v0 = block[0], v1 = block[1];
			values[0] = (byte)v0;
			values[1] = (byte)v1;
			if(v0 > v1)
			{
				for(int index = 1; index < 7; ++index)
					values[index + 1] = (byte)(((7 - index) * v0 + index * v1) / 7);
			}
			else
			{
				for(int index = 1; index < 5; ++index)
					values[index + 1] = (byte)(((5 - index) * v0 + index * v1) / 5);
				values[6] = 0;
				values[7] = 255;
			}
		}

		/// <summary>
		/// The 3-bit index of a pixel in a DXT5 alpha or RGTC channel block.
		/// </summary>
		private static int RampIndex(byte* block, int pixel)
		{
			long bits = 0;
			for(int index = 0; index < 6; ++index)
				bits |= (long)block[2 + index] << (8 * index);

			return (int)((bits >> (3 * pixel)) & 7);
		}
	}
}
