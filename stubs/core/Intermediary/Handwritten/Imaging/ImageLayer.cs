// Stand-in for the native core library (core.dll): the Engine.Imaging functions of ImageLayer
// written by hand: a layer is an image (its pixels) placed in a layered image at Left, Top.
namespace Engine.Imaging
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		/// <summary>
		/// A transparent layer over the rectangle from left, top to right, bottom.
		/// </summary>
		public static IntPtr new_ImageLayer(string name, int left, int top, int right, int bottom, int format)
		{
			return ImageObjects.NewLayer(name, left, top, Pixels.Create(right - left, bottom - top, (PixelFormat)format)).Handle;
		}

		/// <summary>
		/// A layer at the origin with a copy of an image's pixels.
		/// </summary>
		public static IntPtr ImageLayer_FromImage(HandleRef image)
		{
			Pixels pixels = ImageObjects.PixelsOf(image);
			return pixels == null ? IntPtr.Zero : ImageObjects.NewLayer(String.Empty, 0, 0, (Pixels)pixels.Clone()).Handle;
		}

		public static IntPtr ImageLayer_Load__SWIG_0(string path)
		{
			ImageFormat format;
			return ImageLayer_Load__SWIG_1(path, out format);
		}

		/// <summary>
		/// A layer at the origin with the pixels of an image file; it has no name yet.
		/// </summary>
		public static IntPtr ImageLayer_Load__SWIG_1(string path, out ImageFormat format)
		{
			Pixels pixels = ImageObjects.Load(path, out format);
			return pixels == null ? IntPtr.Zero : ImageObjects.NewLayer(String.Empty, 0, 0, pixels).Handle;
		}

		public static int ImageLayer_GetX(HandleRef self)
		{
			return Native.Get(self, "Left", 0);
		}

		public static int ImageLayer_GetY(HandleRef self)
		{
			return Native.Get(self, "Top", 0);
		}

		public static int ImageLayer_GetRight(HandleRef self)
		{
			return Native.Get(self, "Left", 0) + Image_GetWidth(self);
		}

		public static int ImageLayer_GetBottom(HandleRef self)
		{
			return Native.Get(self, "Top", 0) + Image_GetHeight(self);
		}

		public static void ImageLayer_SetLocation(HandleRef self, int x, int y)
		{
			Native.SetMany(self, "Left", x, "Top", y);
		}

		public static void ImageLayer_SetSize__SWIG_0(HandleRef self, int width, int height)
		{
			ImageLayer_SetSize__SWIG_2(self, width, height, (int)ImageFilter.Linear);
		}

		public static void ImageLayer_SetSize__SWIG_1(HandleRef self, int width, int height, int filter, float sharpness)
		{
			ImageLayer_SetSize__SWIG_2(self, width, height, filter);
		}

		/// <summary>
		/// Resizes the layer's pixels; its place stays.
		/// </summary>
		public static void ImageLayer_SetSize__SWIG_2(HandleRef self, int width, int height, int filter)
		{
			Image_Resize__SWIG_1(self, width, height, filter);
		}

		public static void ImageLayer_SetBounds__SWIG_0(HandleRef self, int x, int y, int width, int height)
		{
			ImageLayer_SetBounds__SWIG_2(self, x, y, width, height, (int)ImageFilter.Linear);
		}

		public static void ImageLayer_SetBounds__SWIG_1(HandleRef self, int x, int y, int width, int height, int filter, float sharpness)
		{
			ImageLayer_SetBounds__SWIG_2(self, x, y, width, height, filter);
		}

		public static void ImageLayer_SetBounds__SWIG_2(HandleRef self, int x, int y, int width, int height, int filter)
		{
			ImageLayer_SetLocation(self, x, y);
			ImageLayer_SetSize__SWIG_2(self, width, height, filter);
		}
	}
}
