/*
 * Draws a cursor image from a texture atlas as a screen-space quad at the mouse position, offset
 * by a hotspot. Assigning TextureAtlas, TextureAtlasPath or AutoResolution, or calling LoadImages,
 * runs Reshape. Reshape rebuilds map_ from the atlas, rescaled to the current viewport when
 * auto-resolution is on. Paint draws only from map_, so a cursor whose map was never built, or
 * whose atlas is empty or compressed, draws nothing. Hotspot, image choice and visibility are read
 * on each Paint and need no Reshape.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using Engine.Imaging;
using Engine.Input;
using Engine.Math;
using Engine.Framework;
using Engine.Graphics;

namespace Engine.UserInterface
{
	public class Cursor : IDisposable
	{
		[NonSerialized]
		private bool disposing_ = false;

		[NonSerialized]
		private bool disposed_ = false;

		private string textureAtlasPath_;

		private TextureAtlas textureAtlas_;

		[NonSerialized]
		private Map map_;

		private int hotspotX_ = 0;
		private int hotspotY_ = 0;

		private bool autoRes_ = true;

		private int imageIndex_ = -1;

		private string imageName_;

		private bool visible_ = true;
		
		protected virtual void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( map_ != null )
				{
					map_.Dispose();
					map_ = null;
				}

				if ( textureAtlas_ != null )
				{
					textureAtlas_.Dispose();
					textureAtlas_ = null;
				}

				textureAtlasPath_ = null;
				imageName_ = null;
			}

			// Set even when disposing is false, in which case no resources are released.
			disposed_ = true;
		}

		[Browsable( false )]
		public void Dispose()
		{
			// Disposing reports true only while this call runs.
			disposing_ = true;

			Dispose( true );

			disposing_ = false;
		}

		[Browsable( false )]
		public bool Disposing
		{
			get { return disposing_; }
		}

		[Browsable( false )]
		public bool IsDisposed
		{
			get { return disposed_; }
		}

		[DisplayName( "TextureAtlas" )]
		public string TextureAtlasPath
		{
			get { return textureAtlasPath_; }
			set
			{
				textureAtlasPath_ = value;
				// Goes through the TextureAtlas setter, so the previous atlas is disposed and map_
				// is rebuilt.
				TextureAtlas = AssetLoader.LoadTextureAtlas( textureAtlasPath_ );
			}
		}

		[Browsable( false )]
		[NonSerializable]
		public TextureAtlas TextureAtlas
		{
			get { return textureAtlas_; }
			set
			{
				// Assigning the current instance again does nothing, so it is neither disposed nor
				// reshaped. A different value takes ownership: the old atlas is disposed.
				if ( textureAtlas_ != value )
				{
					if ( textureAtlas_ != null )
					{
						textureAtlas_.Dispose();
					}

					textureAtlas_ = value;

					Reshape();
				}
			}
		}

		public bool AutoResolution
		{
			get { return autoRes_; }
			set
			{
				if ( autoRes_ != value )
				{
					autoRes_ = value;

					Reshape();
				}
			}
		}

		public int HotspotX
		{
			get { return hotspotX_; }
			set { hotspotX_ = value; }
		}

		public int HotspotY
		{
			get { return hotspotY_; }
			set { hotspotY_ = value; }
		}

		public int ImageIndex
		{
			get { return imageIndex_; }
			set { imageIndex_ = value; }
		}

		public string ImageName
		{
			get { return imageName_; }
			set { imageName_ = value; }
		}

		public bool Visible
		{
			get { return visible_; }
			set { visible_ = value; }
		}

		/// <summary>
		/// Builds the cursor's texture atlas from image files; ImageIndex selects them in the
		/// order given.
		/// </summary>
		public void LoadImages( string[] paths )
		{
			using ( LayeredImage layeredImage = new LayeredImage() )
			{
				foreach ( string path in paths )
				{
					ImageLayer layer = ImageLayer.Load( path );
					// The layer is named after the file without its extension, for example "arrow"
					// for "cursors/arrow.png".
					layer.Name = System.IO.Path.GetFileNameWithoutExtension( path );
					layer.ConvertTo( Imaging.PixelFormat.Argb );
					layeredImage.Layers.Add( layer );
				}
				// Replacing the atlas this way disposes any earlier one and rebuilds map_.
				TextureAtlas = TextureAtlas.FromLayeredImage( layeredImage, false, 2, Imaging.PixelFormat.Argb );
			}
		}

		public void SetHotspot( int x, int y )
		{
			hotspotX_ = x;
			hotspotY_ = y;
		}

		public void Show()
		{
			visible_ = true;
		}

		public void Hide()
		{
			visible_ = false;
		}

		public void Paint()
		{
			Paint( Renderer.Current );
		}

		public void Paint( Renderer renderer )
		{
			if ( renderer != null && map_ != null && map_.TextureImage is TextureAtlas && visible_ )
			{
				TextureAtlas atlas = (TextureAtlas)map_.TextureImage;

				// A non-negative ImageIndex takes precedence over ImageName. With the default
				// index of -1, the name is used. If both are unset, nothing is drawn.
				SubImage subImage = imageIndex_ >= 0 ? atlas.SubImages[ imageIndex_ ] : !string.IsNullOrEmpty( imageName_ ) ? atlas.SubImages[ imageName_ ] : null;

				if ( subImage != null )
				{
					int rendererWidth = renderer.Viewport.Width;
					int rendererHeight = renderer.Viewport.Height;

					int referenceWidth = Project.Configuration.ReferenceWidth;
					int referenceHeight = Project.Configuration.ReferenceHeight;

					// The hotspot is scaled like the images in Reshape. For example, 8 at
					// reference width 1920 on a 960-wide viewport gives round(8 * 960 / 1920) = 4.
					int hotspotX = autoRes_ ? (int)System.Math.Round( (double)hotspotX_ * rendererWidth / referenceWidth ) : hotspotX_;
					int hotspotY = autoRes_ ? (int)System.Math.Round( (double)hotspotY_ * rendererHeight / referenceHeight ) : hotspotY_;

					int x = InputHandler.GetMouseAxisAbsolute( Axis.X ) - hotspotX;
					int y = InputHandler.GetMouseAxisAbsolute( Axis.Y ) - hotspotY;

					int width = subImage.Width;
					int height = subImage.Height;

					// Converts pixel coordinates to normalized device coordinates, with y flipped
					// so that screen top is +1. For example, x = 0 and width 32 on an 800-wide
					// viewport give -1 and 2 * 32 / 800 - 1 = -0.92.
					Vector3 v0 = new Vector3( ( 2.0f * x / rendererWidth ) - 1.0f, 1.0f - ( 2.0f * y / rendererHeight ), 0 );
					Vector3 v1 = new Vector3( ( 2.0f * ( x + width ) / rendererWidth ) - 1.0f, 1.0f - ( 2.0f * y / rendererHeight ), 0 );
					Vector3 v2 = new Vector3( ( 2.0f * ( x + width ) / rendererWidth ) - 1.0f, 1.0f - ( 2.0f * ( y + height ) / rendererHeight ), 0 );
					Vector3 v3 = new Vector3( ( 2.0f * x / rendererWidth ) - 1.0f, 1.0f - ( 2.0f * ( y + height ) / rendererHeight ), 0 );

					x = subImage.X;
					y = subImage.Y;

					bool rotated = subImage.Rotated;

					float xFactor = atlas.Width;
					float yFactor = atlas.Height;

					// Texture coordinates use the sub-image's atlas position divided by the atlas
					// size. Its width and height are reused from the quad, so texels map one to
					// one onto pixels.
					Vector2 t0 = new Vector2( x / xFactor, y / yFactor );
					Vector2 t1 = new Vector2( ( x + width ) / xFactor, y / yFactor );
					Vector2 t2 = new Vector2( ( x + width ) / xFactor, ( y + height ) / yFactor );
					Vector2 t3 = new Vector2( x / xFactor, ( y + height ) / yFactor );

					if ( rotated )
					{
						// For a rotated sub-image the texture corners are shifted by one, so v0
						// samples t1 and so on around the quad.
						RenderableQuad quad = new RenderableQuad( v0, v1, v2, v3, t1, t2, t3, t0 );
						quad.Render( renderer, Color4.White, map_, BlendMode.Over, 0.003921569f );
					}
					else
					{
						RenderableQuad quad = new RenderableQuad( v0, v1, v2, v3, t0, t1, t2, t3 );
						quad.Render( renderer, Color4.White, map_, BlendMode.Over, 0.003921569f );
					}
				}
			}
		}

		public void Reshape()
		{
			// The old map is released first, so if the condition below fails, map_ stays null and
			// Paint draws nothing.
			if ( map_ != null )
			{
				map_.Dispose();
				map_ = null;
			}

			if ( textureAtlas_ != null && textureAtlas_.SubImages.Count > 0 && !textureAtlas_.IsCompressed )
			{
				Viewport viewport = Renderer.Current.Viewport;

				int referenceWidth = Project.Configuration.ReferenceWidth;
				int referenceHeight = Project.Configuration.ReferenceHeight;

				TextureAtlas textureAtlas = null;

				// Each layer is scaled by viewport over reference size. For example, 32x32 at
				// reference 1920x1080 on 1280x720 becomes round(21.33) = 21 by 21. The result is
				// repacked with the original pixel format.
				if ( autoRes_ && ( viewport.Width != referenceWidth || viewport.Height != referenceHeight ) )
				{
					using ( LayeredImage layeredImage = LayeredImage.FromTextureAtlas( textureAtlas_ ) )
					{
						for ( int i = 0, count = layeredImage.Layers.Count; i < count; i++ )
						{
							ImageLayer layer = layeredImage.Layers[ i ];

							int width = (int)System.Math.Round( (double)layer.Width * viewport.Width / referenceWidth );
							int height = (int)System.Math.Round( (double)layer.Height * viewport.Height / referenceHeight );

							layer.Resize( width, height, ImageFilter.Cubic );
						}

						textureAtlas = TextureAtlas.FromLayeredImage( layeredImage, false, 2, textureAtlas_.PixelFormat );
					}
				}
				else
				{
					// map_ receives a clone rather than textureAtlas_ itself.
					textureAtlas = (TextureAtlas)TextureAtlas.Clone();
				}

				map_ = new Map( "Engine.UserInterface.Cursor.Map", AccessMode.Static, textureAtlas );

				// Point filtering, clamping and no mipmaps keep the one-to-one texel mapping that
				// Paint sets up.
				map_.SetWrapMode( WrapMode.Clamp );
				map_.MinificationFilter = ImageFilter.Point;
				map_.MagnificationFilter = ImageFilter.Point;
				map_.MipmapFilter = ImageFilter.None;
			}
		}
	}
}
