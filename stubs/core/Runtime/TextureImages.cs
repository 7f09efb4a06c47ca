// Stand-in for the native core library (core.dll): the images of a TextureImage (or TextureAtlas),
// one per mipmap level and cube face, each an Image object the texture owns.
namespace Engine.CoreStandIn
{
	using System;
	using System.Collections.Generic;
	using Engine.Imaging;

	/// <summary>
	/// A texture keeps its images in its list "Image", level by level with the faces of a level
	/// together, and its number of faces (1, or 6 for a cube map) in its property "Faces".
	/// </summary>
	internal static class TextureImages
	{
		/// <summary>
		/// A new texture of zeroed images: one face or six, one level or a full mipmap chain.
		/// </summary>
		internal static NativeObject New(string kind, int width, int height, PixelFormat format, bool mipmapped, bool cubemap)
		{
			NativeObject result;
			lock(Native.Sync)
				result = Native.Create(kind);

			int faces = cubemap ? 6 : 1;
			List<Pixels[]> levels = new List<Pixels[]>();
			for(int w = System.Math.Max(0, width), h = System.Math.Max(0, height); ; w = System.Math.Max(1, w / 2), h = System.Math.Max(1, h / 2))
			{
				Pixels[] level = new Pixels[faces];
				for(int face = 0; face < faces; ++face)
					level[face] = Pixels.Create(w, h, format);

				levels.Add(level);
				if(!mipmapped || (w <= 1 && h <= 1))
					break;
			}

			SetLevels(result, levels, cubemap);
			return result;
		}

		/// <summary>
		/// A new texture of one level made of the given face pixels.
		/// </summary>
		internal static NativeObject FromPixels(string kind, params Pixels[] faces)
		{
			NativeObject result;
			lock(Native.Sync)
				result = Native.Create(kind);

			SetLevels(result, new List<Pixels[]> { faces }, faces.Length == 6);
			return result;
		}

		internal static int Faces(NativeObject texture)
		{
			return System.Math.Max(1, ImageObjects.Int(texture, "Faces", 1));
		}

		/// <summary>
		/// The images level by level. A texture made by a factory that only knows its size gets
		/// zeroed images of that size (FaceSize: a cube map).
		/// </summary>
		internal static List<NativeObject> Images(NativeObject texture)
		{
			List<NativeObject> result = ImageObjects.Items(texture, "Image");
			if(result.Count > 0 || texture == null)
				return result;

			int faceSize = ImageObjects.Int(texture, "FaceSize", 0);
			int width = faceSize > 0 ? faceSize : ImageObjects.Int(texture, "Width", 0);
			int height = faceSize > 0 ? faceSize : ImageObjects.Int(texture, "Height", 0);
			Pixels[] faces = new Pixels[faceSize > 0 ? 6 : 1];
			for(int face = 0; face < faces.Length; ++face)
				faces[face] = Pixels.Create(width, height, PixelFormat.Argb);

			SetLevels(texture, new List<Pixels[]> { faces }, faceSize > 0);
			return ImageObjects.Items(texture, "Image");
		}

		internal static int Levels(NativeObject texture)
		{
			return Images(texture).Count / Faces(texture);
		}

		/// <summary>
		/// The image of a level and face, or null.
		/// </summary>
		internal static NativeObject Image(NativeObject texture, int level, int face)
		{
			List<NativeObject> images = Images(texture);
			int faces = Faces(texture);
			int index = level * faces + face;
			return level < 0 || face < 0 || face >= faces || index >= images.Count ? null : images[index];
		}

		/// <summary>
		/// The pixels of the first level's first face, or empty pixels.
		/// </summary>
		internal static Pixels Base(NativeObject texture)
		{
			NativeObject image = Image(texture, 0, 0);
			return image == null ? Pixels.Create(0, 0, PixelFormat.Argb) : Pixels.Of(image);
		}

		/// <summary>
		/// The pixels level by level.
		/// </summary>
		internal static List<Pixels[]> PixelLevels(NativeObject texture)
		{
			List<NativeObject> images = Images(texture);
			int faces = Faces(texture);
			List<Pixels[]> result = new List<Pixels[]>();
			for(int index = 0; index + faces <= images.Count; index += faces)
			{
				Pixels[] level = new Pixels[faces];
				for(int face = 0; face < faces; ++face)
					level[face] = Pixels.Of(images[index + face]);
				result.Add(level);
			}

			return result;
		}

		/// <summary>
		/// Gives a texture new images; the old ones are deleted. The texture owns the new images.
		/// </summary>
		internal static void SetLevels(NativeObject texture, List<Pixels[]> levels, bool cubemap)
		{
			lock(Native.Sync)
			{
				List<object> list = Native.ListOf(texture, "Image");
				foreach(object item in list.ToArray())
				{
					NativeObject image = item as NativeObject;
					if(image != null && image.Owner == texture)
						Native.Free(image);
				}

				list.Clear();
				texture.Bag["Faces"] = levels.Count == 0 ? 1 : levels[0].Length;
				texture.Bag["Cubemap"] = cubemap;
				texture.Bag["Mipmapped"] = levels.Count > 1;

				foreach(Pixels[] level in levels)
				{
					foreach(Pixels face in level)
					{
						NativeObject image = ImageObjects.New("Image", face);
						Native.Adopt(texture, image);
						list.Add(image);
					}
				}
			}
		}

		/// <summary>
		/// Replaces every level below the first by the chain of halved images down to 1x1.
		/// </summary>
		internal static void GenerateMipmaps(NativeObject texture)
		{
			List<Pixels[]> levels = PixelLevels(texture);
			if(levels.Count == 0)
				return;

			List<Pixels[]> result = new List<Pixels[]> { Copy(levels[0]) };
			for(Pixels[] level = result[0]; level[0].Width > 1 || level[0].Height > 1; )
			{
				Pixels[] next = new Pixels[level.Length];
				for(int face = 0; face < level.Length; ++face)
				{
					int width, height;
					int[] argb = ImageProcessing.ScaleDown(level[face].ReadArgb(), level[face].Width, level[face].Height, out width, out height);
					next[face] = Pixels.FromArgb(width, height, level[face].Format, argb);
				}

				result.Add(next);
				level = next;
			}

			SetLevels(texture, result, ImageObjects.Flag(texture, "Cubemap", false));
		}

		/// <summary>
		/// Keeps only the first level.
		/// </summary>
		internal static void ReleaseMipmaps(NativeObject texture)
		{
			List<Pixels[]> levels = PixelLevels(texture);
			if(levels.Count > 1)
				SetLevels(texture, new List<Pixels[]> { Copy(levels[0]) }, ImageObjects.Flag(texture, "Cubemap", false));
		}

		/// <summary>
		/// Runs an operation on every image's pixels; what it returns replaces them (unless it is
		/// the same pixels).
		/// </summary>
		internal static void ForEach(NativeObject texture, Func<Pixels, Pixels> operation)
		{
			foreach(NativeObject image in Images(texture))
			{
				Pixels pixels = Pixels.Of(image);
				Pixels result = operation(pixels);
				if(result != pixels)
					Pixels.Replace(image, result);
			}
		}

		private static Pixels[] Copy(Pixels[] level)
		{
			Pixels[] result = new Pixels[level.Length];
			for(int face = 0; face < level.Length; ++face)
				result[face] = (Pixels)level[face].Clone();

			return result;
		}
	}
}
