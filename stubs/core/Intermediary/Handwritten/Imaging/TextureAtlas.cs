// Stand-in for the native core library (core.dll): the Engine.Imaging functions of TextureAtlas and
// SubImage written by hand: the layers of a layered image packed into one texture, each kept as a
// named sub-image at its place in it.
namespace Engine.Imaging
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr new_TextureAtlas__SWIG_0(int width, int height, int format, bool mipmapped)
		{
			return TextureImages.New("TextureAtlas", width, height, (PixelFormat)format, mipmapped, false).Handle;
		}

		public static IntPtr new_TextureAtlas__SWIG_1(int width, int height, int format)
		{
			return new_TextureAtlas__SWIG_0(width, height, format, false);
		}

		/// <summary>
		/// An atlas of a texture's first image with one sub-image covering it.
		/// </summary>
		public static IntPtr TextureAtlas_FromTextureImage(HandleRef image)
		{
			NativeObject source = Native.Find(image);
			return source == null ? IntPtr.Zero : TextureAtlas_FromImage(new HandleRef(null, TextureImages.Image(source, 0, 0).Handle));
		}

		public static IntPtr TextureAtlas_FromImage(HandleRef image)
		{
			Pixels pixels = ImageObjects.PixelsOf(image);
			if(pixels == null)
				return IntPtr.Zero;

			List<PsdLayer> layers = new List<PsdLayer> { new PsdLayer { Name = ImageObjects.Text(Native.Find(image), "Name"), Right = pixels.Width, Bottom = pixels.Height, Argb = pixels.ReadArgb() } };
			return PackAtlas(layers, false, 0, pixels.Width, pixels.Height, pixels.Format, 0);
		}

		/// <summary>
		/// Packs layers into a new atlas: each layer's pixels at a place of their own (rows of
		/// layers, tallest first, padding around each), kept as a sub-image of the layer's name
		/// there. Without a size the atlas is as small as the packing allows (powers of two when
		/// asked); layers that do not fit a given size leave a pending ArgumentException.
		/// </summary>
		private static IntPtr PackAtlas(List<PsdLayer> layers, bool pow2, int padding, int width, int height, PixelFormat format, int backArgb)
		{
			if(format == PixelFormat.Unknown)
				format = PixelFormat.Argb;

			int[] widths = layers.ConvertAll(layer => layer.Width).ToArray();
			int[] heights = layers.ConvertAll(layer => layer.Height).ToArray();
			int[] x, y;
			if(!AtlasPacker.Pack(widths, heights, padding, pow2, ref width, ref height, out x, out y))
			{
				PendingException.Set(new ArgumentException(String.Format("The layers do not fit in {0}x{1} pixels.", width, height)));
				return IntPtr.Zero;
			}

			int[] page = new int[width * height];
			for(int index = 0; index < page.Length; ++index)
				page[index] = backArgb;

			for(int index = 0; index < layers.Count; ++index)
			{
				int[] argb = layers[index].Argb;
				if(argb != null)
					for(int row = 0; row < heights[index]; ++row)
						Array.Copy(argb, row * widths[index], page, (y[index] + row) * width + x[index], widths[index]);
			}

			NativeObject atlas = TextureImages.FromPixels("TextureAtlas", Pixels.FromArgb(width, height, format, page));
			for(int index = 0; index < layers.Count; ++index)
			{
				Pixels pixels = Pixels.FromArgb(widths[index], heights[index], format, layers[index].Argb ?? new int[widths[index] * heights[index]]);
				NativeObject subImage = ImageObjects.New("SubImage", pixels, "Name", layers[index].Name ?? String.Empty, "X", x[index], "Y", y[index], "Rotated", false);
				lock(Native.Sync)
				{
					Native.Adopt(atlas, subImage);
					Native.ListOf(atlas, "SubImage").Add(subImage);
				}
			}

			return atlas.Handle;
		}

		/// <summary>
		/// The layers of a layered image object with their pixels.
		/// </summary>
		private static List<PsdLayer> LayersOf(HandleRef image)
		{
			List<PsdLayer> result = new List<PsdLayer>();
			foreach(NativeObject layer in ImageObjects.Items(Native.Find(image), "Layer"))
			{
				Pixels pixels = Pixels.Of(layer);
				result.Add(new PsdLayer { Name = ImageObjects.Text(layer, "Name"), Right = pixels.Width, Bottom = pixels.Height, Argb = pixels.ReadArgb() });
			}

			return result;
		}

		public static IntPtr TextureAtlas_FromLayeredImage__SWIG_0(HandleRef image, bool pow2, int padding)
		{
			return PackAtlas(LayersOf(image), pow2, padding, 0, 0, PixelFormat.Argb, 0);
		}

		public static IntPtr TextureAtlas_FromLayeredImage__SWIG_1(HandleRef image, bool pow2)
		{
			return PackAtlas(LayersOf(image), pow2, 0, 0, 0, PixelFormat.Argb, 0);
		}

		public static IntPtr TextureAtlas_FromLayeredImage__SWIG_2(HandleRef image)
		{
			return PackAtlas(LayersOf(image), false, 0, 0, 0, PixelFormat.Argb, 0);
		}

		public static IntPtr TextureAtlas_FromLayeredImage__SWIG_3(HandleRef image, bool pow2, int padding, int format)
		{
			return PackAtlas(LayersOf(image), pow2, padding, 0, 0, (PixelFormat)format, 0);
		}

		public static IntPtr TextureAtlas_FromLayeredImage__SWIG_4(HandleRef image, bool pow2, int padding, int format, int backArgb)
		{
			return PackAtlas(LayersOf(image), pow2, padding, 0, 0, (PixelFormat)format, backArgb);
		}

		public static IntPtr TextureAtlas_FromLayeredImage__SWIG_5(HandleRef image, int width, int height, int padding)
		{
			return PackAtlas(LayersOf(image), false, padding, width, height, PixelFormat.Argb, 0);
		}

		public static IntPtr TextureAtlas_FromLayeredImage__SWIG_6(HandleRef image, int width, int height)
		{
			return PackAtlas(LayersOf(image), false, 0, width, height, PixelFormat.Argb, 0);
		}

		public static IntPtr TextureAtlas_FromLayeredImage__SWIG_7(HandleRef image, int width, int height, int padding, int format)
		{
			return PackAtlas(LayersOf(image), false, padding, width, height, (PixelFormat)format, 0);
		}

		public static IntPtr TextureAtlas_FromLayeredImage__SWIG_8(HandleRef image, int width, int height, int padding, int format, int backArgb)
		{
			return PackAtlas(LayersOf(image), false, padding, width, height, (PixelFormat)format, backArgb);
		}

		/// <summary>
		/// An atlas file: a Photoshop file is packed layer by layer; another image file gives an
		/// atlas of its pixels without sub-images.
		/// </summary>
		public static IntPtr TextureAtlas_Load(string path)
		{
			PsdFile file = ImageObjects.LoadLayers(path, true);
			if(file == null)
				return IntPtr.Zero;

			if(file.Layers.Count == 1 && file.Composite == null && file.Layers[0].Left == 0 && file.Layers[0].Top == 0)
				return TextureImages.FromPixels("TextureAtlas", Pixels.FromArgb(file.Width, file.Height, PixelFormat.Argb, file.Layers[0].Argb)).Handle;

			return PackAtlas(file.Layers, false, 0, 0, 0, PixelFormat.Argb, 0);
		}

		/// <summary>
		/// The layers of a layered file packed into an atlas.
		/// </summary>
		public static IntPtr TextureAtlas_Import__SWIG_0(string path, bool pow2, int padding)
		{
			PsdFile file = ImageObjects.LoadLayers(path, true);
			return file == null ? IntPtr.Zero : PackAtlas(file.Layers, pow2, padding, 0, 0, PixelFormat.Argb, 0);
		}

		public static IntPtr TextureAtlas_Import__SWIG_1(string path, bool pow2)
		{
			return TextureAtlas_Import__SWIG_0(path, pow2, 0);
		}

		public static IntPtr TextureAtlas_Import__SWIG_2(string path)
		{
			return TextureAtlas_Import__SWIG_0(path, false, 0);
		}

		/// <summary>
		/// The sub-image whose rectangle holds the point, or zero.
		/// </summary>
		public static IntPtr TextureAtlas_GetSubImageAt(HandleRef self, int x, int y)
		{
			foreach(NativeObject subImage in ImageObjects.Items(Native.Find(self), "SubImage"))
				if(Pixels.Of(subImage).Contains(x - ImageObjects.Int(subImage, "X", 0), y - ImageObjects.Int(subImage, "Y", 0)))
					return subImage.Handle;

			return IntPtr.Zero;
		}

		public static int SubImage_GetLeft(HandleRef self)
		{
			return Native.Get(self, "X", 0);
		}

		public static int SubImage_GetTop(HandleRef self)
		{
			return Native.Get(self, "Y", 0);
		}

		public static int SubImage_GetRight(HandleRef self)
		{
			return Native.Get(self, "X", 0) + Image_GetWidth(self);
		}

		public static int SubImage_GetBottom(HandleRef self)
		{
			return Native.Get(self, "Y", 0) + Image_GetHeight(self);
		}
	}
}
