// Stand-in for the native core library (core.dll): the type ids the Engine.Imaging wrappers ask for
// to build the wrapper of an object's real class.
namespace Engine.Imaging
{
	using System;
	using Engine.CoreStandIn;

	/// <summary>
	/// Type ids of images, texture images and fonts.
	/// </summary>
	internal static class TypeId
	{
		private static readonly TypeIds images_ = new TypeIds(1, "Image", "ImageLayer", "SubImage");
		private static readonly TypeIds textureImages_ = new TypeIds(1, "TextureImage", "TextureAtlas");
		private static readonly TypeIds fonts_ = new TypeIds(1, "Font", "RenderableFont");

		internal const int Image = 1, ImageLayer = 2, SubImage = 3;
		internal const int TeTextureImage = 1, TeTextureAtlas = 2;

		internal enum TextureImageType
		{
			TextureImage = 1,
			TextureAtlas = 2,
		}

		internal static int GetImageTypeId(IntPtr handle)
		{
			return images_.Of(handle);
		}

		internal static int GetTextureImageTypeId(IntPtr handle)
		{
			return textureImages_.Of(handle);
		}

		internal static int GetFontTypeId(IntPtr handle)
		{
			return fonts_.Of(handle);
		}
	}
}
