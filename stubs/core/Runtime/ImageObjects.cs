// Stand-in for the native core library (core.dll): making image objects (Image, ImageLayer,
// SubImage) with their pixels, reading layered files, and the errors image functions leave
// pending for their wrappers.
namespace Engine.CoreStandIn
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Runtime.InteropServices;
	using Engine.Imaging;

	/// <summary>
	/// Helpers of the hand-written imaging functions.
	/// </summary>
	internal static class ImageObjects
	{
		/// <summary>
		/// A new object of an image kind with the given pixels and properties.
		/// </summary>
		internal static NativeObject New(string kind, Pixels pixels, params object[] keysAndValues)
		{
			lock(Native.Sync)
			{
				NativeObject result = Native.Create(kind);
				result.Payload = pixels;
				Native.Assign(result, keysAndValues);
				return result;
			}
		}

		/// <summary>
		/// A new image layer: named, placed at a position, shown, fully opaque.
		/// </summary>
		internal static NativeObject NewLayer(string name, int left, int top, Pixels pixels)
		{
			return New("ImageLayer", pixels, "Name", name ?? String.Empty, "Left", left, "Top", top, "Visible", true, "Opacity", 255);
		}

		/// <summary>
		/// The pixels of the object of a handle, or null.
		/// </summary>
		internal static Pixels PixelsOf(HandleRef self)
		{
			return Pixels.Of(Native.Find(self));
		}

		/// <summary>
		/// Runs an operation; a failure a native call reports (a file missing, unreadable or not
		/// writable, a bad argument) is left pending for the wrapper instead of thrown.
		/// </summary>
		internal static bool Attempt(Action operation)
		{
			try
			{
				operation();
				return true;
			}
			catch(Exception exception) when(exception is IOException || exception is UnauthorizedAccessException || exception is NotSupportedException || exception is ArgumentException || exception is ExternalException)
			{
				PendingException.Set(exception);
				return false;
			}
		}

		/// <summary>
		/// The pixels of an image file, or null with a pending exception.
		/// </summary>
		internal static Pixels Load(string path, out ImageFormat format)
		{
			Pixels result = null;
			ImageFormat found = ImageFormat.Undetermined;
			Attempt(() => result = ImageFiles.Decode(ImageFiles.ReadAll(path), out found));
			format = found;
			return result;
		}

		/// <summary>
		/// A layered file: a Photoshop file's layers, or any other image as one layer named after
		/// the file. Null with a pending exception when it cannot be read.
		/// </summary>
		internal static PsdFile LoadLayers(string path, bool pixels)
		{
			PsdFile result = null;
			Attempt(() =>
			{
				byte[] data = ImageFiles.ReadAll(path);
				if(PsdFile.IsPsd(data))
				{
					result = PsdFile.Read(data, pixels);
					return;
				}

				ImageFormat format;
				using(Pixels image = ImageFiles.Decode(data, out format))
				{
					result = PsdFile.Blank(image.Width, image.Height);
					PsdLayer layer = new PsdLayer { Name = Path.GetFileNameWithoutExtension(path.Replace('\\', '/')), Right = image.Width, Bottom = image.Height };
					if(pixels)
						layer.Argb = image.ReadArgb();
					result.Layers.Add(layer);
				}
			});

			return result;
		}

		/// <summary>
		/// A layered image object holding the layers of a file.
		/// </summary>
		internal static NativeObject NewLayeredImage(PsdFile file)
		{
			lock(Native.Sync)
			{
				NativeObject result = Native.Create("LayeredImage");
				result.Bag["Width"] = file.Width;
				result.Bag["Height"] = file.Height;
				List<object> layers = Native.ListOf(result, "Layer");

				foreach(PsdLayer layer in file.Layers)
				{
					Pixels pixels = Pixels.FromArgb(layer.Width, layer.Height, PixelFormat.Argb, layer.Argb ?? new int[layer.Width * layer.Height]);
					NativeObject item = NewLayer(layer.Name, layer.Left, layer.Top, pixels);
					item.Bag["Visible"] = layer.Visible;
					item.Bag["Opacity"] = layer.Opacity;
					Native.Adopt(result, item);
					layers.Add(item);
				}

				return result;
			}
		}

		/// <summary>
		/// The objects of a list of an object (layers, sub-images), as they are now.
		/// </summary>
		internal static List<NativeObject> Items(NativeObject owner, string noun)
		{
			List<NativeObject> result = new List<NativeObject>();
			if(owner == null)
				return result;

			lock(Native.Sync)
				foreach(object item in Native.ListOf(owner, noun))
					if(item is NativeObject)
						result.Add((NativeObject)item);

			return result;
		}

		internal static int Int(NativeObject target, string key, int defaultValue)
		{
			object value;
			lock(Native.Sync)
				return target != null && target.Bag.TryGetValue(key, out value) && value != null ? Native.Convert(value, defaultValue) : defaultValue;
		}

		internal static string Text(NativeObject target, string key)
		{
			object value;
			lock(Native.Sync)
				return target != null && target.Bag.TryGetValue(key, out value) && value != null ? value.ToString() : String.Empty;
		}

		internal static bool Flag(NativeObject target, string key, bool defaultValue)
		{
			object value;
			lock(Native.Sync)
				return target != null && target.Bag.TryGetValue(key, out value) && value is bool ? (bool)value : defaultValue;
		}
	}
}
