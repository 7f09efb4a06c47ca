// Stand-in for the native core library (core.dll): layered geometries (the screens of pages and
// the on-screen display) made from the layers of layered images and Photoshop files: each
// geometry layer has the name and rectangle of an image layer and its place in the texture.
namespace Engine.CoreStandIn
{
	using System;
	using System.Collections.Generic;
	using Engine.Math;

	/// <summary>
	/// A geometry layer keeps its rectangle as Left, Top, Right and Bottom, its texture rectangle
	/// (in texture pixels) as TextureBounds; a layered geometry keeps its layers in its list
	/// "Layer", its size as Width and Height and its texture's as TextureWidth and TextureHeight.
	/// </summary>
	internal static class LayeredGeometries
	{
		/// <summary>
		/// A geometry layer with the name, rectangle, visibility and opacity (0 to 255) of an image
		/// layer.
		/// </summary>
		internal static NativeObject NewLayer(PsdLayer layer)
		{
			lock(Native.Sync)
			{
				NativeObject result = Native.Create("GeometryLayer");
				result.Bag["Name"] = layer.Name ?? String.Empty;
				SetBounds(result, layer);
				result.Bag["Visible"] = layer.Visible;
				result.Bag["Opacity"] = layer.Opacity / 255f;
				return result;
			}
		}

		internal static void SetBounds(NativeObject target, PsdLayer layer)
		{
			lock(Native.Sync)
			{
				target.Bag["Left"] = layer.Left;
				target.Bag["Top"] = layer.Top;
				target.Bag["Right"] = layer.Left + layer.Width;
				target.Bag["Bottom"] = layer.Top + layer.Height;
			}
		}

		internal static void SetTextureBounds(NativeObject target, int x, int y, int width, int height)
		{
			lock(Native.Sync)
				target.Bag["TextureBounds"] = new AxisAlignedRectangle(new Vector2(x, y), new Vector2(x + width, y + height));
		}

		/// <summary>
		/// The layers of a layered image object (names, places, visibility and opacity).
		/// </summary>
		internal static List<PsdLayer> ImageLayers(NativeObject layeredImage)
		{
			return ImageObjects.Items(layeredImage, "Layer").ConvertAll(Describe);
		}

		/// <summary>
		/// The name, place, visibility and opacity of an image layer.
		/// </summary>
		internal static PsdLayer Describe(NativeObject layer)
		{
			Pixels pixels = Pixels.Of(layer);
			int left = ImageObjects.Int(layer, "Left", 0), top = ImageObjects.Int(layer, "Top", 0);
			return new PsdLayer
			{
				Name = ImageObjects.Text(layer, "Name"),
				Left = left,
				Top = top,
				Right = left + pixels.Width,
				Bottom = top + pixels.Height,
				Visible = ImageObjects.Flag(layer, "Visible", true),
				Opacity = ImageObjects.Int(layer, "Opacity", 255),
			};
		}

		/// <summary>
		/// A geometry of a document's size with one layer per image layer, its texture
		/// rectangle where the layer is packed into an atlas (with padding, of power-of-two size
		/// when asked).
		/// </summary>
		internal static NativeObject FromLayers(string name, int width, int height, List<PsdLayer> layers, int padding, bool pow2)
		{
			int[] widths = layers.ConvertAll(layer => layer.Width).ToArray();
			int[] heights = layers.ConvertAll(layer => layer.Height).ToArray();
			int textureWidth = 0, textureHeight = 0;
			int[] x, y;
			AtlasPacker.Pack(widths, heights, padding, pow2, ref textureWidth, ref textureHeight, out x, out y);

			lock(Native.Sync)
			{
				NativeObject result = Native.Create("LayeredGeometry");
				result.Bag["Name"] = name ?? String.Empty;
				result.Bag["Width"] = width;
				result.Bag["Height"] = height;
				result.Bag["TextureWidth"] = textureWidth;
				result.Bag["TextureHeight"] = textureHeight;

				List<object> list = Native.ListOf(result, "Layer");
				for(int index = 0; index < layers.Count; ++index)
				{
					NativeObject layer = NewLayer(layers[index]);
					SetTextureBounds(layer, x[index], y[index], widths[index], heights[index]);
					Native.Adopt(result, layer);
					list.Add(layer);
				}

				return result;
			}
		}

		/// <summary>
		/// The geometry's layers that are shown, in drawing order.
		/// </summary>
		internal static List<NativeObject> VisibleLayers(NativeObject geometry)
		{
			return ImageObjects.Items(geometry, "Layer").FindAll(layer => ImageObjects.Flag(layer, "Visible", true));
		}

		/// <summary>
		/// Writes each shown layer to the draw log.
		/// </summary>
		internal static void Render(NativeObject geometry)
		{
			if(!DrawLog.Enabled || geometry == null)
				return;

			string name = ImageObjects.Text(geometry, "Name");
			foreach(NativeObject layer in VisibleLayers(geometry))
			{
				int left = ImageObjects.Int(layer, "Left", 0), top = ImageObjects.Int(layer, "Top", 0);
				DrawLog.Layer(ImageObjects.Text(layer, "Name"), left, top, ImageObjects.Int(layer, "Right", 0) - left, ImageObjects.Int(layer, "Bottom", 0) - top, name);
			}
		}
	}
}
