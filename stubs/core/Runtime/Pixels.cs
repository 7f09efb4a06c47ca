// Stand-in for the native core library (core.dll): the pixel memory of an image (Image, ImageLayer,
// SubImage and the levels and faces of a TextureImage), in unmanaged memory as the wrappers read it.
namespace Engine.CoreStandIn
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.Imaging;

	/// <summary>
	/// The pixels of one image: rows of <see cref="Pitch"/> bytes from <see cref="Data"/>. Argb
	/// pixels are the bytes blue, green, red, alpha; Rgb pixels blue, green, red; R8G8B8A8 pixels
	/// red, green, blue, alpha; Luminance one byte; the compressed formats are rows of 4x4 blocks.
	/// A view shares the memory of the image it was made from; the memory is freed when the last
	/// image using it is disposed.
	/// </summary>
	internal sealed unsafe class Pixels : IDisposable, ICloneable
	{
		private sealed class Block
		{
			internal IntPtr Address;
			internal int References;
		}

		private Block block_;
		private readonly int offset_;
		private readonly int width_;
		private readonly int height_;
		private readonly PixelFormat format_;
		private readonly int pitch_;

		private Pixels(Block block, int offset, int width, int height, PixelFormat format, int pitch)
		{
			block_ = block;
			offset_ = offset;
			width_ = width;
			height_ = height;
			format_ = format;
			pitch_ = pitch;
			lock(block)
				++block.References;
		}

		/// <summary>
		/// New zeroed pixels. An unknown format gives Argb; a negative size gives an empty image.
		/// </summary>
		internal static Pixels Create(int width, int height, PixelFormat format)
		{
			width = System.Math.Max(0, width);
			height = System.Math.Max(0, height);
			if(format < PixelFormat.Argb || format > PixelFormat.Rgtc2)
				format = PixelFormat.Argb;

			int pitch = IsCompressed(format) ? (width + 3) / 4 * BlockSize(format) : width * BytesPerPixel(format);
			int rows = IsCompressed(format) ? (height + 3) / 4 : height;
			int size = pitch * rows;

			Block block = new Block { Address = Marshal.AllocHGlobal(System.Math.Max(1, size)) };
			byte* memory = (byte*)block.Address;
			for(int index = 0; index < size; ++index)
				memory[index] = 0;

			return new Pixels(block, 0, width, height, format, pitch);
		}

		/// <summary>
		/// New pixels holding the given ARGB values (row by row) in a format.
		/// </summary>
		internal static Pixels FromArgb(int width, int height, PixelFormat format, int[] argb)
		{
			Pixels result = Create(width, height, format);
			result.WriteArgb(argb);
			return result;
		}

		internal int Width
		{
			get { return width_; }
		}

		internal int Height
		{
			get { return height_; }
		}

		internal PixelFormat Format
		{
			get { return format_; }
		}

		/// <summary>
		/// Bytes from one row (or row of blocks) to the next.
		/// </summary>
		internal int Pitch
		{
			get { return pitch_; }
		}

		internal IntPtr Data
		{
			get { return block_ == null ? IntPtr.Zero : new IntPtr(block_.Address.ToInt64() + offset_); }
		}

		/// <summary>
		/// The bytes the pixels span, from the first to the end of the last row.
		/// </summary>
		internal int DataSize
		{
			get
			{
				if(IsCompressed(format_))
					return pitch_ * ((height_ + 3) / 4);

				return height_ == 0 ? 0 : pitch_ * (height_ - 1) + width_ * BytesPerPixel(format_);
			}
		}

		internal bool IsEmpty
		{
			get { return width_ == 0 || height_ == 0; }
		}

		internal static bool IsCompressed(PixelFormat format)
		{
			return format == PixelFormat.Dxt1 || format == PixelFormat.Dxt5 || format == PixelFormat.Rgtc2;
		}

		/// <summary>
		/// Bytes per pixel of an uncompressed format, 0 for a compressed one.
		/// </summary>
		internal static int BytesPerPixel(PixelFormat format)
		{
			switch(format)
			{
				case PixelFormat.Rgb:
					return 3;
				case PixelFormat.Luminance:
					return 1;
				case PixelFormat.Argb:
				case PixelFormat.R8G8B8A8_UNorm:
					return 4;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Bytes of a 4x4 block of a compressed format.
		/// </summary>
		internal static int BlockSize(PixelFormat format)
		{
			return format == PixelFormat.Dxt1 ? 8 : 16;
		}

		internal static int BitsPerPixel(PixelFormat format)
		{
			return IsCompressed(format) ? BlockSize(format) / 2 : BytesPerPixel(format) * 8;
		}

		internal static int ChannelCount(PixelFormat format)
		{
			switch(format)
			{
				case PixelFormat.Luminance:
					return 1;
				case PixelFormat.Rgtc2:
					return 2;
				case PixelFormat.Rgb:
				case PixelFormat.Dxt1:
					return 3;
				default:
					return 4;
			}
		}

		internal static bool HasAlpha(PixelFormat format)
		{
			return format == PixelFormat.Argb || format == PixelFormat.R8G8B8A8_UNorm || format == PixelFormat.Dxt5;
		}

		/// <summary>
		/// A rectangle of these pixels that shares their memory, clipped to the image. A view of
		/// compressed pixels is a copy.
		/// </summary>
		internal Pixels View(int x, int y, int width, int height)
		{
			Clip(ref x, ref y, ref width, ref height);
			if(IsCompressed(format_))
				return Crop(x, y, width, height);

			return new Pixels(block_, offset_ + y * pitch_ + x * BytesPerPixel(format_), width, height, format_, pitch_);
		}

		/// <summary>
		/// A copy of a rectangle of these pixels, clipped to the image.
		/// </summary>
		internal Pixels Crop(int x, int y, int width, int height)
		{
			Clip(ref x, ref y, ref width, ref height);
			int[] source = ReadArgb();
			int[] result = new int[width * height];
			for(int row = 0; row < height; ++row)
				Array.Copy(source, (y + row) * width_ + x, result, row * width, width);

			return FromArgb(width, height, format_, result);
		}

		private void Clip(ref int x, ref int y, ref int width, ref int height)
		{
			x = System.Math.Max(0, System.Math.Min(x, width_));
			y = System.Math.Max(0, System.Math.Min(y, height_));
			width = System.Math.Max(0, System.Math.Min(width, width_ - x));
			height = System.Math.Max(0, System.Math.Min(height, height_ - y));
		}

		/// <summary>
		/// The same pixels in another format.
		/// </summary>
		internal Pixels ConvertTo(PixelFormat format)
		{
			return FromArgb(width_, height_, format, ReadArgb());
		}

		/// <summary>
		/// Every pixel as a 32-bit ARGB value, row by row.
		/// </summary>
		internal int[] ReadArgb()
		{
			int[] result = new int[width_ * height_];
			if(IsCompressed(format_))
			{
				BlockCompression.Decode((byte*)Data, pitch_, width_, height_, format_, result);
				return result;
			}

			for(int y = 0; y < height_; ++y)
				for(int x = 0; x < width_; ++x)
					result[y * width_ + x] = GetArgb(x, y);

			return result;
		}

		/// <summary>
		/// Stores ARGB values, row by row, in this format.
		/// </summary>
		internal void WriteArgb(int[] argb)
		{
			if(IsCompressed(format_))
			{
				BlockCompression.Encode(argb, width_, height_, format_, (byte*)Data, pitch_);
				return;
			}

			for(int y = 0; y < height_; ++y)
				for(int x = 0; x < width_; ++x)
					SetArgb(x, y, argb[y * width_ + x]);
		}

		internal bool Contains(int x, int y)
		{
			return x >= 0 && y >= 0 && x < width_ && y < height_;
		}

		/// <summary>
		/// One pixel as ARGB; zero outside the image.
		/// </summary>
		internal int GetArgb(int x, int y)
		{
			if(!Contains(x, y))
				return 0;

			if(IsCompressed(format_))
				return ReadArgb()[y * width_ + x];

			byte* pixel = (byte*)Data + y * pitch_ + x * BytesPerPixel(format_);
			switch(format_)
			{
				case PixelFormat.Rgb:
					return Argb(255, pixel[2], pixel[1], pixel[0]);
				case PixelFormat.R8G8B8A8_UNorm:
					return Argb(pixel[3], pixel[0], pixel[1], pixel[2]);
				case PixelFormat.Luminance:
					return Argb(255, pixel[0], pixel[0], pixel[0]);
				default:
					return Argb(pixel[3], pixel[2], pixel[1], pixel[0]);
			}
		}

		/// <summary>
		/// Sets one pixel from ARGB; a luminance pixel takes the colour's luminance. Nothing
		/// happens outside the image.
		/// </summary>
		internal void SetArgb(int x, int y, int argb)
		{
			if(!Contains(x, y))
				return;

			if(IsCompressed(format_))
			{
				int[] all = ReadArgb();
				all[y * width_ + x] = argb;
				WriteArgb(all);
				return;
			}

			byte* pixel = (byte*)Data + y * pitch_ + x * BytesPerPixel(format_);
			byte a = (byte)(argb >> 24), r = (byte)(argb >> 16), g = (byte)(argb >> 8), b = (byte)argb;
			switch(format_)
			{
				case PixelFormat.Rgb:
					pixel[0] = b;
					pixel[1] = g;
					pixel[2] = r;
					break;
				case PixelFormat.R8G8B8A8_UNorm:
					pixel[0] = r;
					pixel[1] = g;
					pixel[2] = b;
					pixel[3] = a;
					break;
				case PixelFormat.Luminance:
					pixel[0] = Luminance(argb);
					break;
				default:
					pixel[0] = b;
					pixel[1] = g;
					pixel[2] = r;
					pixel[3] = a;
					break;
			}
		}

		internal static int Argb(int a, int r, int g, int b)
		{
			return (a << 24) | (r << 16) | (g << 8) | b;
		}

		/// <summary>
		/// The grey value of a colour (Rec. 601 weights).
		/// </summary>
		internal static byte Luminance(int argb)
		{
			int r = (argb >> 16) & 0xFF, g = (argb >> 8) & 0xFF, b = argb & 0xFF;
			return (byte)((r * 299 + g * 587 + b * 114 + 500) / 1000);
		}

		/// <summary>
		/// A colour channel from 0 to 1 as a byte, rounded and clamped.
		/// </summary>
		internal static int ToByte(float value)
		{
			return System.Math.Max(0, System.Math.Min(255, (int)System.Math.Round(value * 255f)));
		}

		internal static int ToArgb(Color4 color)
		{
			return Argb(ToByte(color.A), ToByte(color.R), ToByte(color.G), ToByte(color.B));
		}

		internal static int ToArgb(Color3 color)
		{
			return Argb(255, ToByte(color.R), ToByte(color.G), ToByte(color.B));
		}

		/// <summary>
		/// A copy with memory of its own.
		/// </summary>
		public object Clone()
		{
			Pixels result = Create(width_, height_, format_);
			int rowBytes = IsCompressed(format_) ? pitch_ : width_ * BytesPerPixel(format_);
			int rows = IsCompressed(format_) ? (height_ + 3) / 4 : height_;
			for(int row = 0; row < rows; ++row)
				Buffer.MemoryCopy((byte*)Data + row * pitch_, (byte*)result.Data + row * result.pitch_, result.pitch_, rowBytes);

			return result;
		}

		public void Dispose()
		{
			Block block = block_;
			block_ = null;
			if(block == null)
				return;

			lock(block)
			{
				if(--block.References == 0)
				{
					Marshal.FreeHGlobal(block.Address);
					block.Address = IntPtr.Zero;
				}
			}
		}

		/// <summary>
		/// The pixels of an image object. An image made without pixels (by a factory that only
		/// knows its size) gets zeroed Argb pixels of the size in its properties.
		/// </summary>
		internal static Pixels Of(NativeObject image)
		{
			if(image == null)
				return null;

			lock(Native.Sync)
			{
				Pixels result = image.Payload as Pixels;
				if(result == null)
				{
					object width, height;
					image.Bag.TryGetValue("Width", out width);
					image.Bag.TryGetValue("Height", out height);
					result = Create(width is int ? (int)width : 0, height is int ? (int)height : 0, PixelFormat.Argb);
					image.Payload = result;
				}

				return result;
			}
		}

		/// <summary>
		/// Gives an image object new pixels; its old ones are released.
		/// </summary>
		internal static void Replace(NativeObject image, Pixels pixels)
		{
			if(image == null)
			{
				pixels.Dispose();
				return;
			}

			IDisposable old;
			lock(Native.Sync)
			{
				old = image.Payload as IDisposable;
				image.Payload = pixels;
			}

			if(old != null && old != pixels)
				old.Dispose();
		}
	}
}
