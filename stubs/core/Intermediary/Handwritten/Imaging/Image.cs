// Stand-in for the native core library (core.dll): the Engine.Imaging functions of Image written by
// hand: images with real pixel memory, their pixels, files and processing. ImageLayer and SubImage
// objects are images too and use these functions.
namespace Engine.Imaging
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr new_Image__SWIG_0(int width, int height, int format)
		{
			return ImageObjects.New("Image", Pixels.Create(width, height, (PixelFormat)format)).Handle;
		}

		/// <summary>
		/// An image holding a copy of the caller's pixels, whose rows are followed by modulo bytes.
		/// </summary>
		public static unsafe IntPtr new_Image__SWIG_1(IntPtr data, int width, int height, int modulo, int format)
		{
			Pixels pixels = Pixels.Create(width, height, (PixelFormat)format);
			if(data != IntPtr.Zero)
			{
				int rowBytes = Pixels.IsCompressed(pixels.Format) ? pixels.Pitch : pixels.Width * Pixels.BytesPerPixel(pixels.Format);
				int rows = Pixels.IsCompressed(pixels.Format) ? (pixels.Height + 3) / 4 : pixels.Height;
				for(int row = 0; row < rows; ++row)
					Buffer.MemoryCopy((byte*)data + (long)row * (rowBytes + modulo), (byte*)pixels.Data + (long)row * pixels.Pitch, pixels.Pitch, rowBytes);
			}

			return ImageObjects.New("Image", pixels).Handle;
		}

		/// <summary>
		/// A square luminance image of a round spot: white in the middle falling to black at the
		/// edge, as (1 - distance) raised to the exponent.
		/// </summary>
		public static IntPtr Image_CreateSpot(int size, float exponent)
		{
			int[] argb = new int[System.Math.Max(0, size) * System.Math.Max(0, size)];
			float radius = size / 2f;
			for(int y = 0; y < size; ++y)
			{
				for(int x = 0; x < size; ++x)
				{
					float dx = (x + 0.5f - radius) / radius, dy = (y + 0.5f - radius) / radius;
					float value = (float)System.Math.Pow(System.Math.Max(0.0, 1.0 - System.Math.Sqrt(dx * dx + dy * dy)), exponent);
					int grey = Pixels.ToByte(value);
					argb[y * size + x] = Pixels.Argb(255, grey, grey, grey);
				}
			}

			return ImageObjects.New("Image", Pixels.FromArgb(size, size, PixelFormat.Luminance, argb)).Handle;
		}

		public static IntPtr Image_CreateCheckerboard__SWIG_0(int width, int height, int format)
		{
			return Image_CreateCheckerboard__SWIG_1(width, height, format, unchecked((int)0xFFFFFFFF), unchecked((int)0xFFC0C0C0));
		}

		/// <summary>
		/// An image of squares of 8 pixels in two colours, the even colour in the top left corner.
		/// </summary>
		public static IntPtr Image_CreateCheckerboard__SWIG_1(int width, int height, int format, int evenArgb, int oddArgb)
		{
			width = System.Math.Max(0, width);
			height = System.Math.Max(0, height);
			int[] argb = new int[width * height];
			for(int y = 0; y < height; ++y)
				for(int x = 0; x < width; ++x)
					argb[y * width + x] = ((x / 8 + y / 8) & 1) == 0 ? evenArgb : oddArgb;

			return ImageObjects.New("Image", Pixels.FromArgb(width, height, (PixelFormat)format, argb)).Handle;
		}

		/// <summary>
		/// A light probe of a cube map: a disc in the average colour of the cube map's first level,
		/// on the back colour.
		/// </summary>
		public static IntPtr Image_CreateLightProbe__SWIG_0(HandleRef cubemapImage, int width, int height, int backArgb)
		{
			long[] sum = new long[4];
			long count = 0;
			foreach(Pixels face in TextureImages.PixelLevels(Native.Find(cubemapImage)).Count > 0 ? TextureImages.PixelLevels(Native.Find(cubemapImage))[0] : new Pixels[0])
			{
				foreach(int value in face.ReadArgb())
				{
					for(int channel = 0; channel < 4; ++channel)
						sum[channel] += (value >> (8 * channel)) & 0xFF;
					++count;
				}
			}

			int average = 0;
			for(int channel = 0; channel < 4 && count > 0; ++channel)
				average |= (int)(sum[channel] / count) << (8 * channel);

			width = System.Math.Max(0, width);
			height = System.Math.Max(0, height);
			int[] argb = new int[width * height];
			for(int y = 0; y < height; ++y)
			{
				for(int x = 0; x < width; ++x)
				{
					float dx = (x + 0.5f) / width * 2f - 1f, dy = (y + 0.5f) / height * 2f - 1f;
					argb[y * width + x] = dx * dx + dy * dy <= 1f ? average : backArgb;
				}
			}

			return ImageObjects.New("Image", Pixels.FromArgb(width, height, PixelFormat.Argb, argb)).Handle;
		}

		public static IntPtr Image_CreateLightProbe__SWIG_1(HandleRef cubemapImage, int width, int height)
		{
			return Image_CreateLightProbe__SWIG_0(cubemapImage, width, height, 0);
		}

		/// <summary>
		/// An image over a rectangle of another that shares its pixels; disposing either leaves the
		/// other valid.
		/// </summary>
		public static IntPtr Image_View(HandleRef image, int x, int y, int width, int height)
		{
			Pixels source = ImageObjects.PixelsOf(image);
			if(source == null)
			{
				PendingException.Set(new ArgumentNullException("image"));
				return IntPtr.Zero;
			}

			return ImageObjects.New("Image", source.View(x, y, width, height)).Handle;
		}

		public static IntPtr Image_Load__SWIG_0(string path)
		{
			ImageFormat format;
			return Image_Load__SWIG_1(path, out format);
		}

		public static IntPtr Image_Load__SWIG_1(string path, out ImageFormat format)
		{
			Pixels pixels = ImageObjects.Load(path, out format);
			return pixels == null ? IntPtr.Zero : ImageObjects.New("Image", pixels).Handle;
		}

		public static void Image_Save__SWIG_0(HandleRef self, string path)
		{
			Image_Save__SWIG_2(self, path, (int)ImageFormat.Undetermined, 0f);
		}

		public static void Image_Save__SWIG_1(HandleRef self, string path, int format)
		{
			Image_Save__SWIG_2(self, path, format, 0f);
		}

		public static void Image_Save__SWIG_2(HandleRef self, string path, int format, float quality)
		{
			Pixels pixels = ImageObjects.PixelsOf(self);
			if(pixels != null)
				ImageObjects.Attempt(() => ImageFiles.Save(pixels, path, (ImageFormat)format, quality));
		}

		/// <summary>
		/// JPEG keeps no alpha, so its quality is not used.
		/// </summary>
		public static void Image_Save__SWIG_3(HandleRef self, string path, int format, float quality, float alphaQuality)
		{
			Image_Save__SWIG_2(self, path, format, quality);
		}

		/// <summary>
		/// Copies the pixels into another image in its format; an image of another size gets them
		/// resampled to its size.
		/// </summary>
		public static void Image_CopyTo(HandleRef self, HandleRef image)
		{
			Pixels source = ImageObjects.PixelsOf(self), target = ImageObjects.PixelsOf(image);
			if(source == null || target == null)
			{
				PendingException.Set(new ArgumentNullException("image"));
				return;
			}

			int[] argb = source.ReadArgb();
			if(source.Width != target.Width || source.Height != target.Height)
				argb = ImageProcessing.Resize(argb, source.Width, source.Height, target.Width, target.Height, ImageFilter.Linear);

			target.WriteArgb(argb);
		}

		public static IntPtr Image_GetData(HandleRef self)
		{
			Pixels pixels = ImageObjects.PixelsOf(self);
			return pixels == null ? IntPtr.Zero : pixels.Data;
		}

		public static int Image_GetWidth(HandleRef self)
		{
			Pixels pixels = ImageObjects.PixelsOf(self);
			return pixels == null ? 0 : pixels.Width;
		}

		public static int Image_GetHeight(HandleRef self)
		{
			Pixels pixels = ImageObjects.PixelsOf(self);
			return pixels == null ? 0 : pixels.Height;
		}

		/// <summary>
		/// The bytes after each row's pixels up to the next row (more than zero in a view).
		/// </summary>
		public static int Image_GetModulo(HandleRef self)
		{
			Pixels pixels = ImageObjects.PixelsOf(self);
			return pixels == null || Pixels.IsCompressed(pixels.Format) ? 0 : pixels.Pitch - pixels.Width * Pixels.BytesPerPixel(pixels.Format);
		}

		/// <summary>
		/// The pixels from one row to the next.
		/// </summary>
		public static int Image_GetRowLength(HandleRef self)
		{
			Pixels pixels = ImageObjects.PixelsOf(self);
			return pixels == null ? 0 : Pixels.IsCompressed(pixels.Format) ? pixels.Width : pixels.Pitch / Pixels.BytesPerPixel(pixels.Format);
		}

		public static int Image_GetPixelFormat(HandleRef self)
		{
			Pixels pixels = ImageObjects.PixelsOf(self);
			return pixels == null ? 0 : (int)pixels.Format;
		}

		public static int Image_GetNumberOfColorChannels(HandleRef self)
		{
			Pixels pixels = ImageObjects.PixelsOf(self);
			return pixels == null ? 0 : Pixels.ChannelCount(pixels.Format);
		}

		public static bool Image_InternalHasAlphaChannel(HandleRef self)
		{
			Pixels pixels = ImageObjects.PixelsOf(self);
			return pixels != null && Pixels.HasAlpha(pixels.Format);
		}

		public static bool Image_InternalIsCompressed(HandleRef self)
		{
			Pixels pixels = ImageObjects.PixelsOf(self);
			return pixels != null && Pixels.IsCompressed(pixels.Format);
		}

		public static bool Image_InternalIsFloatingPoint(HandleRef self)
		{
			// Fixed at false in this stub, whatever the image's pixel format.
			return false;
		}

		public static int Image_GetBitDepth(HandleRef self)
		{
			Pixels pixels = ImageObjects.PixelsOf(self);
			return pixels == null ? 0 : Pixels.BitsPerPixel(pixels.Format);
		}

		public static int Image_GetDataSize(HandleRef self)
		{
			Pixels pixels = ImageObjects.PixelsOf(self);
			return pixels == null ? 0 : pixels.DataSize;
		}

		public static int Image_GetPitch(HandleRef self)
		{
			Pixels pixels = ImageObjects.PixelsOf(self);
			return pixels == null ? 0 : pixels.Pitch;
		}

		public static bool Image_InternalIsEmpty(HandleRef self)
		{
			Pixels pixels = ImageObjects.PixelsOf(self);
			return pixels == null || pixels.IsEmpty;
		}

		private static int ArgbAt(HandleRef self, int x, int y)
		{
			Pixels pixels = ImageObjects.PixelsOf(self);
			return pixels == null ? 0 : pixels.GetArgb(x, y);
		}

		/// <summary>
		/// The pixel's grey value (a luminance image's byte).
		/// </summary>
		public static byte Image_GetPixelByte(HandleRef self, int x, int y)
		{
			// Any format is reduced to one grey value here, so reading a colour image as a byte
			// gives its luminance rather than a stored channel.
			return Pixels.Luminance(ArgbAt(self, x, y));
		}

		public static int Image_GetPixelArgb(HandleRef self, int x, int y)
		{
			return ArgbAt(self, x, y);
		}

		public static float Image_GetPixelSingle(HandleRef self, int x, int y)
		{
			// Derived from the 8-bit grey value, so results come in steps of 1/255; grey 128 gives
			// about 0.502.
			return Image_GetPixelByte(self, x, y) / 255f;
		}

		public static Color3 Image_GetPixelColor3(HandleRef self, int x, int y)
		{
			return (Color3)Color4.FromArgb(ArgbAt(self, x, y));
		}

		public static Color4 Image_GetPixelColor4(HandleRef self, int x, int y)
		{
			return Color4.FromArgb(ArgbAt(self, x, y));
		}

		public static void Image_SetPixelArgb(HandleRef self, int x, int y, int argb)
		{
			Pixels pixels = ImageObjects.PixelsOf(self);
			// An image without pixels is skipped silently here, while View, CopyTo, ReplaceChannel
			// and image blending set an ArgumentNullException.
			if(pixels != null)
				pixels.SetArgb(x, y, argb);
		}

		public static void Image_SetPixelColor3(HandleRef self, int x, int y, ref Color3 color)
		{
			Image_SetPixelArgb(self, x, y, Pixels.ToArgb(color));
		}

		public static void Image_SetPixelColor4(HandleRef self, int x, int y, ref Color4 color)
		{
			Image_SetPixelArgb(self, x, y, Pixels.ToArgb(color));
		}

		/// <summary>
		/// The colour at texture coordinates; without a wrap mode the edges are clamped.
		/// </summary>
		private static int SampleArgb(HandleRef self, float u, float v, int filter, int wrapMode)
		{
			Pixels pixels = ImageObjects.PixelsOf(self);
			// Each sample reads the whole image into an ARGB array first, so sampling many points
			// costs a full image read per call in this stub.
			return pixels == null ? 0 : ImageProcessing.Sample(pixels.ReadArgb(), pixels.Width, pixels.Height, u, v, (ImageFilter)filter, (WrapMode)wrapMode);
		}

		public static byte Image_SampleByte__SWIG_0(HandleRef self, float u, float v, int filter)
		{
			return Pixels.Luminance(SampleArgb(self, u, v, filter, (int)WrapMode.Clamp));
		}

		public static byte Image_SampleByte__SWIG_1(HandleRef self, float u, float v, int filter, int wrapMode)
		{
			return Pixels.Luminance(SampleArgb(self, u, v, filter, wrapMode));
		}

		public static int Image_SampleArgb__SWIG_0(HandleRef self, float u, float v, int filter)
		{
			return SampleArgb(self, u, v, filter, (int)WrapMode.Clamp);
		}

		public static int Image_SampleArgb__SWIG_1(HandleRef self, float u, float v, int filter, int wrapMode)
		{
			return SampleArgb(self, u, v, filter, wrapMode);
		}

		public static float Image_SampleSingle__SWIG_0(HandleRef self, float u, float v, int filter)
		{
			return Image_SampleByte__SWIG_0(self, u, v, filter) / 255f;
		}

		public static float Image_SampleSingle__SWIG_1(HandleRef self, float u, float v, int filter, int wrapMode)
		{
			return Image_SampleByte__SWIG_1(self, u, v, filter, wrapMode) / 255f;
		}

		public static Color3 Image_SampleColor3__SWIG_0(HandleRef self, float u, float v, int filter)
		{
			return (Color3)Color4.FromArgb(SampleArgb(self, u, v, filter, (int)WrapMode.Clamp));
		}

		public static Color3 Image_SampleColor3__SWIG_1(HandleRef self, float u, float v, int filter, int wrapMode)
		{
			return (Color3)Color4.FromArgb(SampleArgb(self, u, v, filter, wrapMode));
		}

		public static Color4 Image_SampleColor4__SWIG_0(HandleRef self, float u, float v, int filter)
		{
			return Color4.FromArgb(SampleArgb(self, u, v, filter, (int)WrapMode.Clamp));
		}

		public static Color4 Image_SampleColor4__SWIG_1(HandleRef self, float u, float v, int filter, int wrapMode)
		{
			return Color4.FromArgb(SampleArgb(self, u, v, filter, wrapMode));
		}

		/// <summary>
		/// The bits of each channel in an ARGB value for a channel mask (red 1, green 2, blue 4,
		/// alpha 8).
		/// </summary>
		private static int ChannelBits(int mask)
		{
			return ((mask & 1) != 0 ? 0x00FF0000 : 0) | ((mask & 2) != 0 ? 0x0000FF00 : 0) | ((mask & 4) != 0 ? 0x000000FF : 0) | ((mask & 8) != 0 ? unchecked((int)0xFF000000) : 0);
		}

		/// <summary>
		/// Runs an operation on the image's ARGB values; the result (same size) is stored back.
		/// </summary>
		private static void Update(HandleRef self, Func<int[], int, int, int[]> operation)
		{
			Pixels pixels = ImageObjects.PixelsOf(self);
			if(pixels != null)
				pixels.WriteArgb(operation(pixels.ReadArgb(), pixels.Width, pixels.Height));
		}

		/// <summary>
		/// Gives the image new pixels of the given size made from its ARGB values, in its format
		/// (or another).
		/// </summary>
		private static void Rebuild(HandleRef self, PixelFormat format, Func<int[], int, int, Tuple<int[], int, int>> operation)
		{
			NativeObject target = Native.Find(self);
			Pixels pixels = Pixels.Of(target);
			if(pixels == null)
				return;

			Tuple<int[], int, int> result = operation(pixels.ReadArgb(), pixels.Width, pixels.Height);
			Pixels.Replace(target, Pixels.FromArgb(result.Item2, result.Item3, format == PixelFormat.Unknown ? pixels.Format : format, result.Item1));
		}

		/// <summary>
		/// Puts the grey values of another image (resampled to this size) into the channels of
		/// the mask.
		/// </summary>
		public static void Image_ReplaceChannel(HandleRef self, int channel, HandleRef image)
		{
			Pixels source = ImageObjects.PixelsOf(image);
			if(source == null)
			{
				PendingException.Set(new ArgumentNullException("image"));
				return;
			}

			int bits = ChannelBits(channel);
			Update(self, (argb, width, height) =>
			{
				int[] other = ImageProcessing.Resize(source.ReadArgb(), source.Width, source.Height, width, height, ImageFilter.Linear);
				for(int index = 0; index < argb.Length; ++index)
				{
					int grey = Pixels.Luminance(other[index]);
					argb[index] = (argb[index] & ~bits) | (Pixels.Argb(grey, grey, grey, grey) & bits);
				}

				return argb;
			});
		}

		/// <summary>
		/// A luminance image of one channel (the first of the mask: red, green, blue, alpha).
		/// </summary>
		public static IntPtr Image_SeparateChannel(HandleRef self, int channel)
		{
			Pixels pixels = ImageObjects.PixelsOf(self);
			if(pixels == null)
				return IntPtr.Zero;

			// With several bits set only the first in red, green, blue order is used, and a mask
			// of 0 selects alpha (shift 24).
			int shift = (channel & 1) != 0 ? 16 : (channel & 2) != 0 ? 8 : (channel & 4) != 0 ? 0 : 24;
			int[] argb = pixels.ReadArgb();
			for(int index = 0; index < argb.Length; ++index)
			{
				int value = (argb[index] >> shift) & 0xFF;
				argb[index] = Pixels.Argb(255, value, value, value);
			}

			return ImageObjects.New("Image", Pixels.FromArgb(pixels.Width, pixels.Height, PixelFormat.Luminance, argb)).Handle;
		}

		public static void Image_Fill__SWIG_0(HandleRef self, int argb)
		{
			Update(self, (values, width, height) =>
			{
				for(int index = 0; index < values.Length; ++index)
					values[index] = argb;
				return values;
			});
		}

		public static void Image_Fill__SWIG_1(HandleRef self, ref Color4 color)
		{
			Image_Fill__SWIG_0(self, Pixels.ToArgb(color));
		}

		public static void Image_Invert__SWIG_0(HandleRef self, int mask)
		{
			int bits = ChannelBits(mask);
			Update(self, (argb, width, height) =>
			{
				for(int index = 0; index < argb.Length; ++index)
					argb[index] ^= bits;
				return argb;
			});
		}

		/// <summary>
		/// Inverts the colour; the alpha stays.
		/// </summary>
		public static void Image_Invert__SWIG_1(HandleRef self)
		{
			Image_Invert__SWIG_0(self, 7);
		}

		public static void Image_MakeOpaque(HandleRef self)
		{
			Update(self, (argb, width, height) =>
			{
				for(int index = 0; index < argb.Length; ++index)
					argb[index] |= unchecked((int)0xFF000000);
				return argb;
			});
		}

		/// <summary>
		/// Converts the pixels to a format; Unknown keeps the format.
		/// </summary>
		public static void Image_ConvertTo__SWIG_0(HandleRef self, int format, float quality, bool errorDiffusion)
		{
			// In this stub quality and errorDiffusion are ignored; the pixels pass through ARGB
			// values unchanged and only their format is rebuilt.
			Rebuild(self, (PixelFormat)format, (argb, width, height) => Tuple.Create(argb, width, height));
		}

		public static void Image_ConvertTo__SWIG_1(HandleRef self, int format, float quality)
		{
			Image_ConvertTo__SWIG_0(self, format, quality, false);
		}

		public static void Image_ConvertTo__SWIG_2(HandleRef self, int format)
		{
			Image_ConvertTo__SWIG_0(self, format, 1f, false);
		}

		public static void Image_ConvertToNormalMap__SWIG_0(HandleRef self, int format)
		{
			Image_ConvertToNormalMap__SWIG_2(self, format, 1f, (int)WrapMode.Repeat);
		}

		public static void Image_ConvertToNormalMap__SWIG_1(HandleRef self, int format, float amplitude)
		{
			Image_ConvertToNormalMap__SWIG_2(self, format, amplitude, (int)WrapMode.Repeat);
		}

		/// <summary>
		/// Turns a height map (its grey values) into a normal map.
		/// </summary>
		public static void Image_ConvertToNormalMap__SWIG_2(HandleRef self, int format, float amplitude, int wrapMode)
		{
			Rebuild(self, (PixelFormat)format, (argb, width, height) => Tuple.Create(ImageProcessing.NormalMap(argb, width, height, amplitude, (WrapMode)wrapMode), width, height));
		}

		public static void Image_FlipHorizontal(HandleRef self)
		{
			Update(self, ImageProcessing.FlipHorizontal);
		}

		public static void Image_FlipVertical(HandleRef self)
		{
			Update(self, ImageProcessing.FlipVertical);
		}

		public static void Image_Rotate90Clockwise(HandleRef self)
		{
			Rebuild(self, PixelFormat.Unknown, (argb, width, height) => Tuple.Create(ImageProcessing.Rotate90Clockwise(argb, width, height), height, width));
		}

		public static void Image_Rotate90CounterClockwise(HandleRef self)
		{
			// Counter-clockwise is built as a clockwise quarter turn followed by a half turn, with
			// width and height swapped as for the clockwise case.
			Rebuild(self, PixelFormat.Unknown, (argb, width, height) => Tuple.Create(ImageProcessing.Rotate180(ImageProcessing.Rotate90Clockwise(argb, width, height)), height, width));
		}

		public static void Image_Rotate180(HandleRef self)
		{
			Update(self, (argb, width, height) => ImageProcessing.Rotate180(argb));
		}

		/// <summary>
		/// Keeps a rectangle of the image (clipped to it).
		/// </summary>
		public static void Image_Crop(HandleRef self, int x, int y, int width, int height)
		{
			NativeObject target = Native.Find(self);
			Pixels pixels = Pixels.Of(target);
			if(pixels != null)
				Pixels.Replace(target, pixels.Crop(x, y, width, height));
		}

		public static void Image_ScaleDown(HandleRef self)
		{
			Rebuild(self, PixelFormat.Unknown, (argb, width, height) =>
			{
				int newWidth, newHeight;
				int[] result = ImageProcessing.ScaleDown(argb, width, height, out newWidth, out newHeight);
				return Tuple.Create(result, newWidth, newHeight);
			});
		}

		public static void Image_ScaleDownNormalMap__SWIG_0(HandleRef self)
		{
			// The normal map is scaled down as an ordinary image here, with no step of its own for
			// normal vectors.
			Image_ScaleDown(self);
		}

		public static void Image_ScaleDownNormalMap__SWIG_1(HandleRef self, bool storeDenormalizedLengthInAlpha)
		{
			// storeDenormalizedLengthInAlpha is ignored in this stub; the result is the same as
			// the overload without it.
			Image_ScaleDown(self);
		}

		public static void Image_Resize__SWIG_0(HandleRef self, int width, int height, int filter, float sharpness)
		{
			// sharpness is ignored in this stub, and a negative width or height becomes 0.
			Rebuild(self, PixelFormat.Unknown, (argb, oldWidth, oldHeight) => Tuple.Create(ImageProcessing.Resize(argb, oldWidth, oldHeight, width, height, (ImageFilter)filter), System.Math.Max(0, width), System.Math.Max(0, height)));
		}

		public static void Image_Resize__SWIG_1(HandleRef self, int width, int height, int filter)
		{
			Image_Resize__SWIG_0(self, width, height, filter, 0f);
		}

		public static void Image_ResizeNormalMap(HandleRef self, int width, int height, int filter)
		{
			// A normal map is resized as an ordinary image here, with no sharpness and no step of
			// its own for normal vectors.
			Image_Resize__SWIG_0(self, width, height, filter, 0f);
		}

		public static void Image_Zoom__SWIG_0(HandleRef self, int width, int height, double xFactor, double yFactor, double xShift, double yShift, int filter, float sharpness)
		{
			Image_Zoom__SWIG_2(self, width, height, xFactor, yFactor, xShift, yShift, 0, filter, sharpness);
		}

		public static void Image_Zoom__SWIG_1(HandleRef self, int width, int height, double xFactor, double yFactor, double xShift, double yShift, int filter)
		{
			Image_Zoom__SWIG_2(self, width, height, xFactor, yFactor, xShift, yShift, 0, filter, 0f);
		}

		/// <summary>
		/// A new image of the given size showing this one scaled by the factors and moved by the
		/// shifts, the border colour around it.
		/// </summary>
		public static void Image_Zoom__SWIG_2(HandleRef self, int width, int height, double xFactor, double yFactor, double xShift, double yShift, int borderArgb, int filter, float sharpness)
		{
			// sharpness is ignored in this stub; the new size clamps negative values to 0 as in
			// Resize.
			Rebuild(self, PixelFormat.Unknown, (argb, oldWidth, oldHeight) => Tuple.Create(
				ImageProcessing.Zoom(argb, oldWidth, oldHeight, width, height, xFactor, yFactor, xShift, yShift, borderArgb, (ImageFilter)filter), System.Math.Max(0, width), System.Math.Max(0, height)));
		}

		public static void Image_Zoom__SWIG_3(HandleRef self, int width, int height, double xFactor, double yFactor, double xShift, double yShift, int borderArgb, int filter)
		{
			Image_Zoom__SWIG_2(self, width, height, xFactor, yFactor, xShift, yShift, borderArgb, filter, 0f);
		}

		public static void Image_Blend__SWIG_0(HandleRef self, int mode, int argb, float amount)
		{
			Update(self, (values, width, height) =>
			{
				for(int index = 0; index < values.Length; ++index)
					values[index] = ImageProcessing.Blend(values[index], argb, (BlendMode)mode, amount);
				return values;
			});
		}

		public static void Image_Blend__SWIG_1(HandleRef self, int mode, int argb)
		{
			Image_Blend__SWIG_0(self, mode, argb, 1f);
		}

		public static void Image_Blend__SWIG_2(HandleRef self, int mode, ref Color4 color, float amount)
		{
			Image_Blend__SWIG_0(self, mode, Pixels.ToArgb(color), amount);
		}

		public static void Image_Blend__SWIG_3(HandleRef self, int mode, ref Color4 color)
		{
			Image_Blend__SWIG_0(self, mode, Pixels.ToArgb(color), 1f);
		}

		/// <summary>
		/// Blends another image (resampled to this size) over this one.
		/// </summary>
		public static void Image_Blend__SWIG_4(HandleRef self, int mode, HandleRef image, float amount)
		{
			Pixels source = ImageObjects.PixelsOf(image);
			if(source == null)
			{
				PendingException.Set(new ArgumentNullException("image"));
				return;
			}

			Update(self, (values, width, height) =>
			{
				int[] other = ImageProcessing.Resize(source.ReadArgb(), source.Width, source.Height, width, height, ImageFilter.Linear);
				for(int index = 0; index < values.Length; ++index)
					values[index] = ImageProcessing.Blend(values[index], other[index], (BlendMode)mode, amount);
				return values;
			});
		}

		public static void Image_Blend__SWIG_5(HandleRef self, int mode, HandleRef image)
		{
			Image_Blend__SWIG_4(self, mode, image, 1f);
		}

		public static void Image_Blur__SWIG_0(HandleRef self, float radius)
		{
			Image_Blur__SWIG_1(self, radius, (int)WrapMode.Clamp);
		}

		public static void Image_Blur__SWIG_1(HandleRef self, float radius, int wrapMode)
		{
			Update(self, (argb, width, height) => ImageProcessing.Blur(argb, width, height, radius, (WrapMode)wrapMode));
		}
	}
}
