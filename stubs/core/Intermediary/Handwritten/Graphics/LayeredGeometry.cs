// Stand-in for the native core library (core.dll): the Engine.Graphics functions of LayeredGeometry
// and GeometryLayer written by hand: geometries imported from Photoshop files and layered images
// (layer names and rectangles, texture rectangles), layer lookups and places, and the draw log of
// the layers drawn.
namespace Engine.Graphics
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr LayeredGeometry_CreateFrom__SWIG_0(HandleRef layeredImage, int padding, bool pow2)
		{
			NativeObject image = Native.Find(layeredImage);
			if(image == null)
				return IntPtr.Zero;

			return LayeredGeometries.FromLayers(String.Empty, ImageObjects.Int(image, "Width", 0), ImageObjects.Int(image, "Height", 0), LayeredGeometries.ImageLayers(image), padding, pow2).Handle;
		}

		public static IntPtr LayeredGeometry_CreateFrom__SWIG_1(HandleRef layeredImage, int padding)
		{
			return LayeredGeometry_CreateFrom__SWIG_0(layeredImage, padding, false);
		}

		public static IntPtr LayeredGeometry_FromLayeredImage(HandleRef layeredImage)
		{
			return LayeredGeometry_CreateFrom__SWIG_0(layeredImage, 0, false);
		}

		/// <summary>
		/// A geometry of a Photoshop file's layers (any other image file: one layer named after the
		/// file), named after the path. A missing file leaves a pending FileNotFoundException.
		/// </summary>
		public static IntPtr LayeredGeometry_Import__SWIG_0(string path, int padding, bool pow2)
		{
			PsdFile file = ImageObjects.LoadLayers(path, false);
			return file == null ? IntPtr.Zero : LayeredGeometries.FromLayers(path, file.Width, file.Height, file.Layers, padding, pow2).Handle;
		}

		public static IntPtr LayeredGeometry_Import__SWIG_1(string path, int padding)
		{
			return LayeredGeometry_Import__SWIG_0(path, padding, false);
		}

		public static IntPtr LayeredGeometry_Import__SWIG_2(string path)
		{
			return LayeredGeometry_Import__SWIG_0(path, 0, false);
		}

		/// <summary>
		/// The topmost shown layer whose rectangle holds the point, or zero.
		/// </summary>
		public static IntPtr LayeredGeometry_GetLayerAt(HandleRef self, int x, int y)
		{
			List<NativeObject> layers = LayeredGeometries.VisibleLayers(Native.Find(self));
			for(int index = layers.Count - 1; index >= 0; --index)
			{
				NativeObject layer = layers[index];
				if(x >= ImageObjects.Int(layer, "Left", 0) && y >= ImageObjects.Int(layer, "Top", 0) && x < ImageObjects.Int(layer, "Right", 0) && y < ImageObjects.Int(layer, "Bottom", 0))
					return layer.Handle;
			}

			return IntPtr.Zero;
		}

		/// <summary>
		/// Adds a layer per image layer, with its rectangle, visibility and opacity, its texture
		/// rectangle that of the atlas's sub-image of the same name; the geometry takes the image's
		/// size and the atlas's as its texture size.
		/// </summary>
		public static void LayeredGeometry_ImportLayers(HandleRef self, HandleRef layeredImage, HandleRef textureAtlas)
		{
			NativeObject geometry = Native.Find(self), image = Native.Find(layeredImage), atlas = Native.Find(textureAtlas);
			if(geometry == null || image == null)
				return;

			Pixels page = TextureImages.Base(atlas);
			List<NativeObject> subImages = ImageObjects.Items(atlas, "SubImage");
			foreach(PsdLayer source in LayeredGeometries.ImageLayers(image))
			{
				NativeObject layer = LayeredGeometries.NewLayer(source);
				NativeObject subImage = subImages.Find(item => ImageObjects.Text(item, "Name") == source.Name);
				if(subImage != null)
					LayeredGeometries.SetTextureBounds(layer, ImageObjects.Int(subImage, "X", 0), ImageObjects.Int(subImage, "Y", 0), Pixels.Of(subImage).Width, Pixels.Of(subImage).Height);

				Native.Add(self, "Layer", new HandleRef(null, layer.Handle), true);
			}

			Native.SetMany(self, "Width", ImageObjects.Int(image, "Width", 0), "Height", ImageObjects.Int(image, "Height", 0), "TextureWidth", page.Width, "TextureHeight", page.Height);
		}

		/// <summary>
		/// Gives each layer the rectangle of the image layer of the same name, and its texture
		/// rectangle that of the texture image's layer of the same name; with addLayers the image
		/// layers no geometry layer is named after are added. The geometry takes the image's size
		/// and the texture image's as its texture size.
		/// </summary>
		public static void LayeredGeometry_Apply(HandleRef self, HandleRef layeredImage, HandleRef textureImage, bool addLayers)
		{
			NativeObject geometry = Native.Find(self), image = Native.Find(layeredImage), texture = Native.Find(textureImage);
			if(geometry == null || image == null)
				return;

			List<PsdLayer> places = LayeredGeometries.ImageLayers(image);
			List<PsdLayer> textures = texture == null ? places : LayeredGeometries.ImageLayers(texture);
			List<NativeObject> layers = ImageObjects.Items(geometry, "Layer");

			if(addLayers)
			{
				foreach(PsdLayer place in places)
				{
					if(layers.Exists(layer => ImageObjects.Text(layer, "Name") == place.Name))
						continue;

					NativeObject added = LayeredGeometries.NewLayer(place);
					Native.Add(self, "Layer", new HandleRef(null, added.Handle), true);
					layers.Add(added);
				}
			}

			foreach(NativeObject layer in layers)
			{
				string name = ImageObjects.Text(layer, "Name");
				PsdLayer place = places.Find(item => item.Name == name);
				if(place != null)
					LayeredGeometries.SetBounds(layer, place);

				PsdLayer placeInTexture = textures.Find(item => item.Name == name);
				if(placeInTexture != null)
					LayeredGeometries.SetTextureBounds(layer, placeInTexture.Left, placeInTexture.Top, placeInTexture.Width, placeInTexture.Height);
			}

			NativeObject size = texture ?? image;
			Native.SetMany(self, "Width", ImageObjects.Int(image, "Width", 0), "Height", ImageObjects.Int(image, "Height", 0), "TextureWidth", ImageObjects.Int(size, "Width", 0), "TextureHeight", ImageObjects.Int(size, "Height", 0));
		}

		public static void LayeredGeometry_Render__SWIG_0(HandleRef self)
		{
			LayeredGeometries.Render(Native.Find(self));
		}

		public static void LayeredGeometry_Render__SWIG_1(HandleRef self, HandleRef renderer)
		{
			LayeredGeometries.Render(Native.Find(self));
		}

		/// <summary>
		/// A layer with the name, rectangle, visibility and opacity of an image layer; its texture
		/// rectangle is the rectangle of the texture's image layer (or its own).
		/// </summary>
		public static IntPtr GeometryLayer_FromImageLayer__SWIG_0(HandleRef imageLayer)
		{
			return GeometryLayer_FromImageLayer__SWIG_1(imageLayer, imageLayer);
		}

		public static IntPtr GeometryLayer_FromImageLayer__SWIG_1(HandleRef imageLayer, HandleRef textureImageLayer)
		{
			NativeObject source = Native.Find(imageLayer);
			if(source == null)
				return IntPtr.Zero;

			NativeObject layer = LayeredGeometries.NewLayer(LayeredGeometries.Describe(source));
			NativeObject texture = Native.Find(textureImageLayer) ?? source;
			Pixels pixels = Pixels.Of(texture);
			LayeredGeometries.SetTextureBounds(layer, ImageObjects.Int(texture, "Left", 0), ImageObjects.Int(texture, "Top", 0), pixels.Width, pixels.Height);
			return layer.Handle;
		}

		/// <summary>
		/// The layer's place in its geometry's list, or -1.
		/// </summary>
		public static int GeometryLayer_GetIndex(HandleRef self)
		{
			NativeObject layer = Native.Find(self);
			return layer == null || layer.Owner == null ? -1 : ImageObjects.Items(layer.Owner, "Layer").IndexOf(layer);
		}

		public static int GeometryLayer_GetX(HandleRef self)
		{
			return Native.Get(self, "Left", 0);
		}

		public static int GeometryLayer_GetY(HandleRef self)
		{
			return Native.Get(self, "Top", 0);
		}

		public static int GeometryLayer_GetWidth(HandleRef self)
		{
			return Native.Get(self, "Right", 0) - Native.Get(self, "Left", 0);
		}

		public static int GeometryLayer_GetHeight(HandleRef self)
		{
			return Native.Get(self, "Bottom", 0) - Native.Get(self, "Top", 0);
		}

		/// <summary>
		/// Moves the layer; its size stays.
		/// </summary>
		public static void GeometryLayer_SetLocation(HandleRef self, int x, int y)
		{
			GeometryLayer_SetBounds(self, x, y, GeometryLayer_GetWidth(self), GeometryLayer_GetHeight(self));
		}

		public static void GeometryLayer_SetSize(HandleRef self, int width, int height)
		{
			GeometryLayer_SetBounds(self, GeometryLayer_GetX(self), GeometryLayer_GetY(self), width, height);
		}

		public static void GeometryLayer_SetBounds(HandleRef self, int x, int y, int width, int height)
		{
			Native.SetMany(self, "Left", x, "Top", y, "Right", x + width, "Bottom", y + height);
		}
	}
}
