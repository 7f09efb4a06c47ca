// Stand-in for the native core library (core.dll): the Engine.Imaging functions of LayeredImage
// written by hand: loading Photoshop files into named layers, layers of a texture atlas, and the
// operations on all layers.
namespace Engine.Imaging
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		/// <summary>
		/// A layered image of an atlas's size with one layer per sub-image, at its place in the
		/// atlas, with a copy of its pixels.
		/// </summary>
		public static IntPtr LayeredImage_FromTextureAtlas(HandleRef atlas)
		{
			NativeObject source = Native.Find(atlas);
			if(source == null)
				return IntPtr.Zero;

			Pixels page = TextureImages.Base(source);
			PsdFile file = PsdFile.Blank(page.Width, page.Height);
			foreach(NativeObject subImage in ImageObjects.Items(source, "SubImage"))
			{
				Pixels pixels = Pixels.Of(subImage);
				int x = ImageObjects.Int(subImage, "X", 0), y = ImageObjects.Int(subImage, "Y", 0);
				file.Layers.Add(new PsdLayer { Name = ImageObjects.Text(subImage, "Name"), Left = x, Top = y, Right = x + pixels.Width, Bottom = y + pixels.Height, Argb = pixels.ReadArgb() });
			}

			return ImageObjects.NewLayeredImage(file).Handle;
		}

		public static IntPtr LayeredImage_Load__SWIG_0(string path)
		{
			ImageFormat format;
			return LayeredImage_Load__SWIG_1(path, out format);
		}

		/// <summary>
		/// A Photoshop file's layers (bottom first) with their names, places, visibility, opacity
		/// and pixels; any other image file gives one layer named after the file.
		/// </summary>
		public static IntPtr LayeredImage_Load__SWIG_1(string path, out ImageFormat format)
		{
			format = ImageFormat.Undetermined;
			PsdFile file = ImageObjects.LoadLayers(path, true);
			return file == null ? IntPtr.Zero : ImageObjects.NewLayeredImage(file).Handle;
		}

		/// <summary>
		/// The topmost shown layer whose rectangle holds the point, or zero.
		/// </summary>
		public static IntPtr LayeredImage_GetLayerAt(HandleRef self, int x, int y)
		{
			List<NativeObject> layers = ImageObjects.Items(Native.Find(self), "Layer");
			for(int index = layers.Count - 1; index >= 0; --index)
			{
				NativeObject layer = layers[index];
				Pixels pixels = Pixels.Of(layer);
				int left = ImageObjects.Int(layer, "Left", 0), top = ImageObjects.Int(layer, "Top", 0);
				if(ImageObjects.Flag(layer, "Visible", true) && pixels.Contains(x - left, y - top))
					return layer.Handle;
			}

			return IntPtr.Zero;
		}

		public static void LayeredImage_ConvertTo__SWIG_0(HandleRef self, int format, float quality, bool errorDiffusion)
		{
			foreach(NativeObject layer in ImageObjects.Items(Native.Find(self), "Layer"))
				Image_ConvertTo__SWIG_0(new HandleRef(null, layer.Handle), format, quality, errorDiffusion);
		}

		public static void LayeredImage_ConvertTo__SWIG_1(HandleRef self, int format, float quality)
		{
			LayeredImage_ConvertTo__SWIG_0(self, format, quality, false);
		}

		public static void LayeredImage_ConvertTo__SWIG_2(HandleRef self, int format)
		{
			LayeredImage_ConvertTo__SWIG_0(self, format, 1f, false);
		}

		public static void LayeredImage_Resize__SWIG_0(HandleRef self, int width, int height)
		{
			LayeredImage_Resize__SWIG_2(self, width, height, (int)ImageFilter.Linear);
		}

		public static void LayeredImage_Resize__SWIG_1(HandleRef self, int width, int height, int filter, float sharpness)
		{
			LayeredImage_Resize__SWIG_2(self, width, height, filter);
		}

		/// <summary>
		/// Scales the image to a new size: every layer's place and pixels with it.
		/// </summary>
		public static void LayeredImage_Resize__SWIG_2(HandleRef self, int width, int height, int filter)
		{
			NativeObject target = Native.Find(self);
			int oldWidth = ImageObjects.Int(target, "Width", 0), oldHeight = ImageObjects.Int(target, "Height", 0);
			if(target == null || oldWidth <= 0 || oldHeight <= 0)
			{
				Native.SetMany(self, "Width", width, "Height", height);
				return;
			}

			double scaleX = (double)width / oldWidth, scaleY = (double)height / oldHeight;
			foreach(NativeObject layer in ImageObjects.Items(target, "Layer"))
			{
				HandleRef handle = new HandleRef(null, layer.Handle);
				int left = ImageLayer_GetX(handle), top = ImageLayer_GetY(handle);
				int right = ImageLayer_GetRight(handle), bottom = ImageLayer_GetBottom(handle);
				int newLeft = (int)System.Math.Round(left * scaleX), newTop = (int)System.Math.Round(top * scaleY);
				ImageLayer_SetBounds__SWIG_2(handle, newLeft, newTop, (int)System.Math.Round(right * scaleX) - newLeft, (int)System.Math.Round(bottom * scaleY) - newTop, filter);
			}

			Native.SetMany(self, "Width", width, "Height", height);
		}
	}
}
