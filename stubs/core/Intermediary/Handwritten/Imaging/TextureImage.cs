// Stand-in for the native core library (core.dll): the Engine.Imaging functions of TextureImage
// written by hand: textures made of images per mipmap level and cube face (see TextureImages),
// their files, and the image operations applied to every level and face.
namespace Engine.Imaging
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr new_TextureImage__SWIG_0(int width, int height, int format, bool mipmapped, bool cubemap)
		{
			return TextureImages.New("TextureImage", width, height, (PixelFormat)format, mipmapped, cubemap).Handle;
		}

		public static IntPtr new_TextureImage__SWIG_1(int width, int height, int format, bool mipmapped)
		{
			return new_TextureImage__SWIG_0(width, height, format, mipmapped, false);
		}

		public static IntPtr new_TextureImage__SWIG_2(int width, int height, int format)
		{
			return new_TextureImage__SWIG_0(width, height, format, false, false);
		}

		/// <summary>
		/// A texture of one level holding a copy of an image.
		/// </summary>
		public static IntPtr TextureImage_FromImage(HandleRef image)
		{
			Pixels pixels = ImageObjects.PixelsOf(image);
			return pixels == null ? IntPtr.Zero : TextureImages.FromPixels("TextureImage", (Pixels)pixels.Clone()).Handle;
		}

		/// <summary>
		/// The colour a latitude-longitude image shows in a direction (y up); in the lower half
		/// of a hemisphere image there is only the back colour.
		/// </summary>
		private static int LatLong(Pixels image, int[] argb, double x, double y, double z, bool hemisphere, int backArgb)
		{
			double length = System.Math.Sqrt(x * x + y * y + z * z);
			double polar = System.Math.Acos(System.Math.Max(-1.0, System.Math.Min(1.0, y / length)));
			double v = hemisphere ? polar / (System.Math.PI / 2) : polar / System.Math.PI;
			if(v > 1.0 || image.IsEmpty)
				return backArgb;

			double u = 0.5 + System.Math.Atan2(x, -z) / (2 * System.Math.PI);
			return ImageProcessing.Sample(argb, image.Width, image.Height, (float)u, (float)v, ImageFilter.Linear, WrapMode.Repeat);
		}

		/// <summary>
		/// A dome texture: the upper half of the sky of a latitude-longitude image seen from
		/// below, zenith in the middle, horizon on the inscribed circle, the back colour outside.
		/// </summary>
		public static IntPtr TextureImage_CreateDome__SWIG_0(HandleRef latLongImage, int width, int height, int backArgb)
		{
			Pixels source = ImageObjects.PixelsOf(latLongImage) ?? Pixels.Create(0, 0, PixelFormat.Argb);
			int[] sourceArgb = source.ReadArgb();
			width = System.Math.Max(0, width);
			height = System.Math.Max(0, height);
			int[] argb = new int[width * height];
			for(int y = 0; y < height; ++y)
			{
				for(int x = 0; x < width; ++x)
				{
					double s = (x + 0.5) / width * 2 - 1, t = (y + 0.5) / height * 2 - 1;
					double radius = System.Math.Sqrt(s * s + t * t);
					double angle = radius * System.Math.PI / 2;
					argb[y * width + x] = radius > 1.0 ? backArgb
						: LatLong(source, sourceArgb, radius == 0 ? 0 : s / radius * System.Math.Sin(angle), System.Math.Cos(angle), radius == 0 ? 0 : t / radius * System.Math.Sin(angle), false, backArgb);
				}
			}

			return TextureImages.FromPixels("TextureImage", Pixels.FromArgb(width, height, PixelFormat.Argb, argb)).Handle;
		}

		public static IntPtr TextureImage_CreateDome__SWIG_1(HandleRef latLongImage, int width, int height)
		{
			return TextureImage_CreateDome__SWIG_0(latLongImage, width, height, 0);
		}

		/// <summary>
		/// A cube map of a latitude-longitude image: faces +x, -x, +y, -y, +z, -z.
		/// </summary>
		public static IntPtr TextureImage_CreateCubemap__SWIG_0(HandleRef latLongImage, int width, int height, bool hemisphere, int backArgb)
		{
			Pixels source = ImageObjects.PixelsOf(latLongImage) ?? Pixels.Create(0, 0, PixelFormat.Argb);
			int[] sourceArgb = source.ReadArgb();
			width = System.Math.Max(0, width);
			height = System.Math.Max(0, height);
			Pixels[] faces = new Pixels[6];
			for(int face = 0; face < 6; ++face)
			{
				int[] argb = new int[width * height];
				for(int y = 0; y < height; ++y)
				{
					for(int x = 0; x < width; ++x)
					{
						double s = (x + 0.5) / width * 2 - 1, t = (y + 0.5) / height * 2 - 1;
						double[] direction =
							face == 0 ? new[] { 1, -t, -s } : face == 1 ? new[] { -1, -t, s } :
							face == 2 ? new[] { s, 1, t } : face == 3 ? new[] { s, -1, -t } :
							face == 4 ? new[] { s, -t, 1 } : new[] { -s, -t, -1 };
						argb[y * width + x] = LatLong(source, sourceArgb, direction[0], direction[1], direction[2], hemisphere, backArgb);
					}
				}

				faces[face] = Pixels.FromArgb(width, height, PixelFormat.Argb, argb);
			}

			return TextureImages.FromPixels("TextureImage", faces).Handle;
		}

		public static IntPtr TextureImage_CreateCubemap__SWIG_1(HandleRef latLongImage, int width, int height, bool hemisphere)
		{
			return TextureImage_CreateCubemap__SWIG_0(latLongImage, width, height, hemisphere, 0);
		}

		public static IntPtr TextureImage_CreateCubemap__SWIG_2(HandleRef latLongImage, int width, int height)
		{
			return TextureImage_CreateCubemap__SWIG_0(latLongImage, width, height, false, 0);
		}

		public static IntPtr TextureImage_Load__SWIG_0(string path)
		{
			ImageFormat format;
			return TextureImage_Load__SWIG_1(path, out format);
		}

		/// <summary>
		/// A texture of one level with the pixels of an image file.
		/// </summary>
		public static IntPtr TextureImage_Load__SWIG_1(string path, out ImageFormat format)
		{
			Pixels pixels = ImageObjects.Load(path, out format);
			return pixels == null ? IntPtr.Zero : TextureImages.FromPixels("TextureImage", pixels).Handle;
		}

		/// <summary>
		/// Saves the first level's first face.
		/// </summary>
		public static void TextureImage_Save__SWIG_0(HandleRef self, string path)
		{
			TextureImage_Save__SWIG_1(self, path, (int)ImageFormat.Undetermined);
		}

		public static void TextureImage_Save__SWIG_1(HandleRef self, string path, int format)
		{
			Pixels pixels = TextureImages.Base(Native.Find(self));
			ImageObjects.Attempt(() => ImageFiles.Save(pixels, path, (ImageFormat)format, 0f));
		}

		/// <summary>
		/// The level an image of the texture is on, or -1.
		/// </summary>
		public static int TextureImage_GetLevelOfImage(HandleRef self, HandleRef image)
		{
			NativeObject texture = Native.Find(self);
			int index = TextureImages.Images(texture).IndexOf(Native.Find(image));
			return index < 0 ? -1 : index / TextureImages.Faces(texture);
		}

		/// <summary>
		/// The face an image is on a level, or -1.
		/// </summary>
		public static int TextureImage_GetFaceOfImage(HandleRef self, int level, HandleRef image)
		{
			NativeObject texture = Native.Find(self);
			int index = TextureImages.Images(texture).IndexOf(Native.Find(image));
			int faces = TextureImages.Faces(texture);
			return index < 0 || index / faces != level ? -1 : index % faces;
		}

		public static IntPtr TextureImage_GetImage__SWIG_0(HandleRef self, int level, int face)
		{
			NativeObject image = TextureImages.Image(Native.Find(self), level, face);
			return image == null ? IntPtr.Zero : image.Handle;
		}

		public static IntPtr TextureImage_GetImage__SWIG_1(HandleRef self, int level)
		{
			return TextureImage_GetImage__SWIG_0(self, level, 0);
		}

		public static IntPtr TextureImage_GetBaseImage(HandleRef self)
		{
			return TextureImage_GetImage__SWIG_0(self, 0, 0);
		}

		public static void TextureImage_GenerateMipmaps(HandleRef self)
		{
			TextureImages.GenerateMipmaps(Native.Find(self));
		}

		public static void TextureImage_GenerateNormalMapMipmaps__SWIG_0(HandleRef self)
		{
			TextureImages.GenerateMipmaps(Native.Find(self));
		}

		public static void TextureImage_GenerateNormalMapMipmaps__SWIG_1(HandleRef self, bool storeDenormalizedLengthInAlpha)
		{
			TextureImages.GenerateMipmaps(Native.Find(self));
		}

		public static void TextureImage_ReleaseMipmaps(HandleRef self)
		{
			TextureImages.ReleaseMipmaps(Native.Find(self));
		}

		public static int TextureImage_GetWidth(HandleRef self)
		{
			return TextureImages.Base(Native.Find(self)).Width;
		}

		public static int TextureImage_GetHeight(HandleRef self)
		{
			return TextureImages.Base(Native.Find(self)).Height;
		}

		public static int TextureImage_GetPixelFormat(HandleRef self)
		{
			return (int)TextureImages.Base(Native.Find(self)).Format;
		}

		public static int TextureImage_GetNumberOfColorChannels(HandleRef self)
		{
			return Pixels.ChannelCount(TextureImages.Base(Native.Find(self)).Format);
		}

		public static bool TextureImage_InternalHasAlphaChannel(HandleRef self)
		{
			return Pixels.HasAlpha(TextureImages.Base(Native.Find(self)).Format);
		}

		public static bool TextureImage_InternalIsCompressed(HandleRef self)
		{
			return Pixels.IsCompressed(TextureImages.Base(Native.Find(self)).Format);
		}

		public static bool TextureImage_InternalIsFloatingPoint(HandleRef self)
		{
			return false;
		}

		public static int TextureImage_GetBitDepth(HandleRef self)
		{
			return Pixels.BitsPerPixel(TextureImages.Base(Native.Find(self)).Format);
		}

		public static int TextureImage_GetNumberOfMipmapLevels(HandleRef self)
		{
			return TextureImages.Levels(Native.Find(self));
		}

		public static bool TextureImage_InternalIsMipmapped(HandleRef self)
		{
			return TextureImages.Levels(Native.Find(self)) > 1;
		}

		public static int TextureImage_GetNumberOfFaces(HandleRef self)
		{
			NativeObject texture = Native.Find(self);
			TextureImages.Images(texture);
			return TextureImages.Faces(texture);
		}

		public static bool TextureImage_InternalIsCubemap(HandleRef self)
		{
			return TextureImage_GetNumberOfFaces(self) == 6;
		}

		public static bool TextureImage_InternalIsEmpty(HandleRef self)
		{
			return TextureImages.Base(Native.Find(self)).IsEmpty;
		}

		/// <summary>
		/// Runs an image function on every level and face.
		/// </summary>
		private static void ForEachImage(HandleRef self, Action<HandleRef> operation)
		{
			foreach(NativeObject image in TextureImages.Images(Native.Find(self)))
				operation(new HandleRef(null, image.Handle));
		}

		public static void TextureImage_Fill__SWIG_0(HandleRef self, int argb)
		{
			ForEachImage(self, image => Image_Fill__SWIG_0(image, argb));
		}

		public static void TextureImage_Fill__SWIG_1(HandleRef self, ref Color4 color)
		{
			TextureImage_Fill__SWIG_0(self, Pixels.ToArgb(color));
		}

		public static void TextureImage_Invert__SWIG_0(HandleRef self, int mask)
		{
			ForEachImage(self, image => Image_Invert__SWIG_0(image, mask));
		}

		public static void TextureImage_Invert__SWIG_1(HandleRef self)
		{
			ForEachImage(self, image => Image_Invert__SWIG_1(image));
		}

		public static void TextureImage_MakeOpaque(HandleRef self)
		{
			ForEachImage(self, image => Image_MakeOpaque(image));
		}

		public static void TextureImage_ConvertTo__SWIG_0(HandleRef self, int format, float quality, bool errorDiffusion)
		{
			ForEachImage(self, image => Image_ConvertTo__SWIG_0(image, format, quality, errorDiffusion));
		}

		public static void TextureImage_ConvertTo__SWIG_1(HandleRef self, int format, float quality)
		{
			TextureImage_ConvertTo__SWIG_0(self, format, quality, false);
		}

		public static void TextureImage_ConvertTo__SWIG_2(HandleRef self, int format)
		{
			TextureImage_ConvertTo__SWIG_0(self, format, 1f, false);
		}

		public static void TextureImage_ConvertToNormalMap__SWIG_0(HandleRef self, int format)
		{
			ForEachImage(self, image => Image_ConvertToNormalMap__SWIG_0(image, format));
		}

		public static void TextureImage_ConvertToNormalMap__SWIG_1(HandleRef self, int format, float amplitude)
		{
			ForEachImage(self, image => Image_ConvertToNormalMap__SWIG_1(image, format, amplitude));
		}

		public static void TextureImage_ConvertToNormalMap__SWIG_2(HandleRef self, int format, float amplitude, int wrapMode)
		{
			ForEachImage(self, image => Image_ConvertToNormalMap__SWIG_2(image, format, amplitude, wrapMode));
		}

		/// <summary>
		/// Halves the texture: a mipmapped texture drops its first level, another one halves its
		/// images.
		/// </summary>
		public static void TextureImage_ScaleDown(HandleRef self)
		{
			NativeObject texture = Native.Find(self);
			List<Pixels[]> levels = TextureImages.PixelLevels(texture);
			if(levels.Count > 1)
			{
				List<Pixels[]> kept = new List<Pixels[]>();
				for(int level = 1; level < levels.Count; ++level)
					kept.Add(Array.ConvertAll(levels[level], pixels => (Pixels)pixels.Clone()));
				TextureImages.SetLevels(texture, kept, ImageObjects.Flag(texture, "Cubemap", false));
			}
			else
				ForEachImage(self, image => Image_ScaleDown(image));
		}

		public static void TextureImage_ScaleDownNormalMap__SWIG_0(HandleRef self)
		{
			TextureImage_ScaleDown(self);
		}

		public static void TextureImage_ScaleDownNormalMap__SWIG_1(HandleRef self, bool storeDenormalizedLengthInAlpha)
		{
			TextureImage_ScaleDown(self);
		}

		public static void TextureImage_Resize__SWIG_0(HandleRef self, int width, int height, int filter, float sharpness)
		{
			TextureImage_Resize__SWIG_1(self, width, height, filter);
		}

		/// <summary>
		/// Resizes the first level's faces; a mipmapped texture gets its mipmaps again.
		/// </summary>
		public static void TextureImage_Resize__SWIG_1(HandleRef self, int width, int height, int filter)
		{
			NativeObject texture = Native.Find(self);
			bool mipmapped = TextureImages.Levels(texture) > 1;
			TextureImages.ReleaseMipmaps(texture);
			ForEachImage(self, image => Image_Resize__SWIG_1(image, width, height, filter));
			if(mipmapped)
				TextureImages.GenerateMipmaps(texture);
		}

		public static void TextureImage_ResizeNormalMap(HandleRef self, int width, int height, int filter)
		{
			TextureImage_Resize__SWIG_1(self, width, height, filter);
		}

		public static void TextureImage_Blend__SWIG_0(HandleRef self, int mode, int argb, float amount)
		{
			ForEachImage(self, image => Image_Blend__SWIG_0(image, mode, argb, amount));
		}

		public static void TextureImage_Blend__SWIG_1(HandleRef self, int mode, int argb)
		{
			TextureImage_Blend__SWIG_0(self, mode, argb, 1f);
		}

		public static void TextureImage_Blend__SWIG_2(HandleRef self, int mode, ref Color4 color, float amount)
		{
			TextureImage_Blend__SWIG_0(self, mode, Pixels.ToArgb(color), amount);
		}

		public static void TextureImage_Blend__SWIG_3(HandleRef self, int mode, ref Color4 color)
		{
			TextureImage_Blend__SWIG_0(self, mode, Pixels.ToArgb(color), 1f);
		}

		/// <summary>
		/// Blends the other texture's first level and face into every image of this one.
		/// </summary>
		public static void TextureImage_Blend__SWIG_4(HandleRef self, int mode, HandleRef image, float amount)
		{
			NativeObject source = TextureImages.Image(Native.Find(image), 0, 0);
			if(source == null)
			{
				PendingException.Set(new ArgumentNullException("image"));
				return;
			}

			ForEachImage(self, target => Image_Blend__SWIG_4(target, mode, new HandleRef(null, source.Handle), amount));
		}

		public static void TextureImage_Blend__SWIG_5(HandleRef self, int mode, HandleRef image)
		{
			TextureImage_Blend__SWIG_4(self, mode, image, 1f);
		}
	}
}
