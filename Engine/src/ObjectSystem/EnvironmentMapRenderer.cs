/*
 * Renders the scene around its game object into a six-face cubemap texture. The constructor builds
 * one camera per face, each with equal horizontal and vertical fields of view, and the clip-plane
 * setters keep all six in step. RenderToTexture moves the cameras to the object's position, draws
 * each face into a temporary framebuffer and copies it into the matching face of a new texture. An
 * optional background map is loaded, fitted to the cubemap size and blended with the result, and
 * mipmaps are generated last if requested. The shading toggles read and write single bits of one
 * RenderFlags field, which is intersected with the caller's render options.
 */
using System;
using System.ComponentModel;
using Engine.FileSystem;
using Engine.Framework;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Math;

namespace Engine.ObjectSystem
{
	[Category("Graphics")]
	public class EnvironmentMapRenderer : Component
	{
		/// <summary>
		/// Passed to the render target's constructor, and when set, RenderToTexture generates
		/// mipmaps as its last step.
		/// </summary>
		Boolean autoMipmaps_;

		/// <summary>
		/// Edge length of each face. The render target and the framebuffer are created at this
		/// size, and the background image is resized to it.
		/// </summary>
		Int32 cubemapSize_ = 512;

		/// <summary>
		/// Chooses the clear color: the background fields below when set, the scene's background
		/// color and opacity otherwise.
		/// </summary>
		Boolean customBackground_;
		Color3 backgroundColor_ = new Color3( 0, 0, 0 );
		Single backgroundOpacity_ = 1.0f;
		String backgroundMapPath_;

		Boolean clearColor_ = true;

		PixelFormat pixelFormat_ = PixelFormat.Rgb;
		DepthStencilFormat depthFormat_ = DepthStencilFormat.Depth16;

		/// <summary>
		/// One camera per cube face. Camera i is copied into face i of the output texture, so the
		/// array order is the face order of the result.
		/// </summary>
		Camera[] cameras_;
		/// <summary>
		/// The constructor copies these defaults into all six cameras, and the clip-plane setters
		/// copy later values the same way.
		/// </summary>
		Single nearClipPlane_ = 1;
		Single farClipPlane_ = 100;

		RenderCategories renderMask_ = RenderCategories.All;
		RenderLayers layerMask_ = RenderLayers.All;

		RenderFlags renderFlags_ = RenderFlags.Default;

		public EnvironmentMapRenderer()
		{
			// +X
			cameras_ = new Camera[ 6 ];
			// Across cameras 0 to 5, the third axis given to Matrix3 is +X, -X, +Y, -Y, +Z, -Z.
			// This order fixes which texture face each camera fills.
			cameras_[ 0 ] = new Camera( "EnvironmentMapRenderer.Cameras[0]" );
			// 1.5707964 is π/2. Equal horizontal and vertical values give every face camera the
			// same square view.
			cameras_[ 0 ].FieldOfView = new Vector2( 1.5707964f, 1.5707964f );
			cameras_[ 0 ].NearClipPlane = nearClipPlane_;
			cameras_[ 0 ].FarClipPlane = farClipPlane_;
			cameras_[ 0 ].Orientation = new Matrix3( -Vector3.UnitZ, Vector3.UnitY, Vector3.UnitX );

			// -X
			cameras_[ 1 ] = new Camera( "EnvironmentMapRenderer.Cameras[1]" );
			cameras_[ 1 ].FieldOfView = new Vector2( 1.5707964f, 1.5707964f );
			cameras_[ 1 ].NearClipPlane = nearClipPlane_;
			cameras_[ 1 ].FarClipPlane = farClipPlane_;
			cameras_[ 1 ].Orientation = new Matrix3( Vector3.UnitZ, Vector3.UnitY, -Vector3.UnitX );

			cameras_[ 2 ] = new Camera( "EnvironmentMapRenderer.Cameras[2]" );
			cameras_[ 2 ].FieldOfView = new Vector2( 1.5707964f, 1.5707964f );
			cameras_[ 2 ].NearClipPlane = nearClipPlane_;
			cameras_[ 2 ].FarClipPlane = farClipPlane_;
			cameras_[ 2 ].Orientation = new Matrix3( Vector3.UnitX, -Vector3.UnitZ, Vector3.UnitY );

			cameras_[ 3 ] = new Camera( "EnvironmentMapRenderer.Cameras[3]" );
			cameras_[ 3 ].FieldOfView = new Vector2( 1.5707964f, 1.5707964f );
			cameras_[ 3 ].NearClipPlane = nearClipPlane_;
			cameras_[ 3 ].FarClipPlane = farClipPlane_;
			cameras_[ 3 ].Orientation = new Matrix3( Vector3.UnitX, Vector3.UnitZ, -Vector3.UnitY );

			cameras_[ 4 ] = new Camera( "EnvironmentMapRenderer.Cameras[4]" );
			cameras_[ 4 ].FieldOfView = new Vector2( 1.5707964f, 1.5707964f );
			cameras_[ 4 ].NearClipPlane = nearClipPlane_;
			cameras_[ 4 ].FarClipPlane = farClipPlane_;
			cameras_[ 4 ].Orientation = new Matrix3( Vector3.UnitX, Vector3.UnitY, Vector3.UnitZ );

			cameras_[ 5 ] = new Camera( "EnvironmentMapRenderer.Cameras[5]" );
			cameras_[ 5 ].FieldOfView = new Vector2( 1.5707964f, 1.5707964f );
			cameras_[ 5 ].NearClipPlane = nearClipPlane_;
			cameras_[ 5 ].FarClipPlane = farClipPlane_;
			cameras_[ 5 ].Orientation = new Matrix3( -Vector3.UnitX, Vector3.UnitY, -Vector3.UnitZ );
		}

		/// <summary>
		/// Disposes the six face cameras and nulls the array, so a second call skips the loop. The
		/// clip-plane setters and RenderToTexture index the cameras, so they belong before this.
		/// </summary>
		protected override void Dispose( Boolean disposing )
		{
			if( disposing )
			{
				if( cameras_ != null )
				{
					for( Int32 i = 0; i < 6; i++ )
						cameras_[ i ].Dispose();

					cameras_ = null;
				}

				backgroundMapPath_ = null;
			}

			base.Dispose( disposing );
		}

		#region Properties

		#region Cubemap

		[Category( "Cubemap" )]
		public Int32 CubemapSize
		{
			get
			{
				return cubemapSize_;
			}
			set
			{
				// Negative sizes are stored as 0. For example, -64 becomes 0, while 256 is kept as
				// given.
				if( cubemapSize_ != System.Math.Max( value, 0 ) )
					cubemapSize_ = System.Math.Max( value, 0 );
			}
		}

		[Category( "Cubemap" )]
		[DefaultValue( false )]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public Boolean AutoMipmaps
		{
			get
			{
				return autoMipmaps_;
			}
			set
			{
				autoMipmaps_ = value;
			}
		}

		/// <summary>
		/// Used for the render target and the framebuffer, and the background image is converted to
		/// it, so all three share one format.
		/// </summary>
		[Category( "Cubemap" )]
		public PixelFormat PixelFormat
		{
			get
			{
				return pixelFormat_;
			}
			set
			{
				if( pixelFormat_ != value )
				{
					pixelFormat_ = value;
				}
			}
		}

		/// <summary>
		/// Only the temporary framebuffer created in RenderToTexture uses this format.
		/// </summary>
		[Category( "Cubemap" )]
		public DepthStencilFormat DepthFormat
		{
			get
			{
				return depthFormat_;
			}
			set
			{
				if( depthFormat_ != value )
				{
					depthFormat_ = value;
				}
			}
		}

		#endregion
		#region Background

		/// <summary>
		/// When false, faces clear to the scene's background and the color, opacity and clear
		/// settings below have no effect on the clear color. A loaded background map is still
		/// blended in either way.
		/// </summary>
		[Category( "Background" )]
		[DefaultValue( false )]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public Boolean CustomBackground
		{
			get
			{
				return customBackground_;
			}
			set
			{
				customBackground_ = value;
			}
		}

		[Category( "Background" )]
		[DefaultValue( typeof( Color3 ), "0 0 0" )]
		public Color3 BackgroundColor
		{
			get
			{
				return backgroundColor_;
			}
			set
			{
				backgroundColor_ = value;
			}
		}

		/// <summary>
		/// Alpha of the custom clear color. It applies only with CustomBackground on and no
		/// background map loaded.
		/// </summary>
		[Category( "Background" )]
		[DefaultValue( 1.0f )]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Percentage]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public Single BackgroundOpacity
		{
			get
			{
				return backgroundOpacity_;
			}
			set
			{
				backgroundOpacity_ = value;
			}
		}

		/// <summary>
		/// When non-empty, RenderToTexture loads this image on every call. A file that is not DDS
		/// first goes through the texture build rule of its folder's metadata.
		/// </summary>
		[Category( "Background" )]
		[DefaultValue( null )]
		[DisplayName( "BackgroundMap" )]
		[ImagePath]
		[Editor( "Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public String BackgroundMapPath
		{
			get
			{
				return backgroundMapPath_;
			}
			set
			{
				backgroundMapPath_ = value;
			}
		}

		/// <summary>
		/// When false, the clear gets a mask with all four color channels off instead of all on.
		/// </summary>
		[Category( "Background" )]
		[DefaultValue( true )]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public Boolean ClearColor
		{
			get
			{
				return clearColor_;
			}
			set
			{
				clearColor_ = value;
			}
		}

		#endregion
		#region Appearance

		/// <summary>
		/// Returns the live array, not a copy, so changes to these cameras affect the next render.
		/// RenderToTexture overwrites their Position each time.
		/// </summary>
		[NonSerializable]
		[Browsable( false )]
		public Camera[] Cameras
		{
			get
			{
				return cameras_;
			}
		}

		[Category( "Appearance" )]
		public Single NearClipPlane
		{
			get
			{
				return nearClipPlane_;
			}
			// Writes the value into every face camera so all six keep the same near plane. An
			// equal value is written again.
			set
			{
				nearClipPlane_ = value;

				for( Int32 i = 0; i < 6; i++ )
					cameras_[ i ].NearClipPlane = nearClipPlane_;
			}
		}

		[Category( "Appearance" )]
		public Single FarClipPlane
		{
			get
			{
				return farClipPlane_;
			}
			// Same as the near plane: all six cameras get the new far plane.
			set
			{
				farClipPlane_ = value;

				for( Int32 i = 0; i < 6; i++ )
					cameras_[ i ].FarClipPlane = farClipPlane_;
			}
		}

		/// <summary>
		/// Intersected with the caller's render mask on each render, so it can only narrow what is
		/// drawn.
		/// </summary>
		[Category( "Appearance" )]
		[DefaultValue( RenderCategories.All )]
		[Editor( "Gde.Editors.FlagsEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public RenderCategories RenderMask
		{
			get
			{
				return renderMask_;
			}
			set
			{
				renderMask_ = value;
			}
		}

		/// <summary>
		/// Also intersected with the caller's layer mask, and RenderToTexture always removes the
		/// Hidden layer on top of this.
		/// </summary>
		[Category( "Appearance" )]
		[DefaultValue( RenderLayers.All )]
		[Editor( "Gde.Editors.FlagsEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public RenderLayers LayerMask
		{
			get
			{
				return layerMask_;
			}
			set
			{
				layerMask_ = value;
			}
		}

		/// <summary>
		/// Hidden from the editor. The Shading toggles below edit its bits and are not serialized
		/// themselves, so this field alone carries their state.
		/// </summary>
		[Browsable( false )]
		[DefaultValue( RenderFlags.Default )]
		public RenderFlags RenderFlags
		{
			get
			{
				return renderFlags_;
			}
			set
			{
				renderFlags_ = value;
			}
		}

		#endregion
		#region Shading

		[Category( "Shading" )]
		[NonSerializable]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public Boolean PreProcessEnabled
		{
			get
			{
				return ( renderFlags_ & RenderFlags.EnablePreProcess ) != 0;
			}
			// Sets or clears only the pre-process bit and leaves every other flag as it was. The
			// toggles that follow work the same way, each on its own bit.
			set
			{
				if( value )
					renderFlags_ |= RenderFlags.EnablePreProcess;
				else
					renderFlags_ &= ~RenderFlags.EnablePreProcess;
			}
		}

		[Category( "Shading" )]
		[NonSerializable]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public Boolean PostProcessEnabled
		{
			get
			{
				return ( renderFlags_ & RenderFlags.EnablePostProcess ) != 0;
			}
			set
			{
				if( value )
					renderFlags_ |= RenderFlags.EnablePostProcess;
				else
					renderFlags_ &= ~RenderFlags.EnablePostProcess;
			}
		}

		[Category( "Shading" )]
		[NonSerializable]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public Boolean FogEnabled
		{
			get
			{
				return ( renderFlags_ & RenderFlags.EnableFog ) != 0;
			}
			set
			{
				if( value )
					renderFlags_ |= RenderFlags.EnableFog;
				else
					renderFlags_ &= ~RenderFlags.EnableFog;
			}
		}

		[Category( "Shading" )]
		[NonSerializable]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public Boolean AmbientTermEnabled
		{
			get
			{
				return ( renderFlags_ & RenderFlags.EnableAmbientTerm ) != 0;
			}
			set
			{
				if( value )
					renderFlags_ |= RenderFlags.EnableAmbientTerm;
				else
					renderFlags_ &= ~RenderFlags.EnableAmbientTerm;
			}
		}

		[Category( "Shading" )]
		[NonSerializable]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public Boolean DiffuseTermEnabled
		{
			get
			{
				return ( renderFlags_ & RenderFlags.EnableDiffuseTerm ) != 0;
			}
			set
			{
				if( value )
					renderFlags_ |= RenderFlags.EnableDiffuseTerm;
				else
					renderFlags_ &= ~RenderFlags.EnableDiffuseTerm;
			}
		}

		[Category( "Shading" )]
		[NonSerializable]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public Boolean SpecularTermEnabled
		{
			get
			{
				return ( renderFlags_ & RenderFlags.EnableSpecularTerm ) != 0;
			}
			set
			{
				if( value )
					renderFlags_ |= RenderFlags.EnableSpecularTerm;
				else
					renderFlags_ &= ~RenderFlags.EnableSpecularTerm;
			}
		}

		[Category( "Shading" )]
		[NonSerializable]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public Boolean EmissiveTermEnabled
		{
			get
			{
				return ( renderFlags_ & RenderFlags.EnableEmissiveTerm ) != 0;
			}
			set
			{
				if( value )
					renderFlags_ |= RenderFlags.EnableEmissiveTerm;
				else
					renderFlags_ &= ~RenderFlags.EnableEmissiveTerm;
			}
		}

		[Category( "Shading" )]
		[NonSerializable]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public Boolean ShadersEnabled
		{
			get
			{
				return ( renderFlags_ & RenderFlags.EnableShaders ) != 0;
			}
			set
			{
				if( value )
					renderFlags_ |= RenderFlags.EnableShaders;
				else
					renderFlags_ &= ~RenderFlags.EnableShaders;
			}
		}

		[Category( "Shading" )]
		[NonSerializable]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public Boolean ShadowMappingEnabled
		{
			get
			{
				return ( renderFlags_ & RenderFlags.EnableShadowMapping ) != 0;
			}
			set
			{
				if( value )
					renderFlags_ |= RenderFlags.EnableShadowMapping;
				else
					renderFlags_ &= ~RenderFlags.EnableShadowMapping;
			}
		}

		[Category( "Shading" )]
		[NonSerializable]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public Boolean NormalMappingEnabled
		{
			get
			{
				return ( renderFlags_ & RenderFlags.EnableNormalMapping ) != 0;
			}
			set
			{
				if( value )
					renderFlags_ |= RenderFlags.EnableNormalMapping;
				else
					renderFlags_ &= ~RenderFlags.EnableNormalMapping;
			}
		}

		#endregion

		#endregion
		#region Methods

		/// <summary>
		/// Uses whatever renderer is current at call time, together with default render options.
		/// </summary>
		public TextureImage RenderToTexture()
		{
			return RenderToTexture( Renderer.Current );
		}

		public TextureImage RenderToTexture( Renderer renderer )
		{
			return RenderToTexture( renderer, RenderOptions.Default );
		}

		/// <summary>
		/// Returns null without a renderer or a game world. Otherwise it returns a new texture that
		/// nothing here keeps or disposes.
		/// </summary>
		public TextureImage RenderToTexture( Renderer renderer, RenderOptions renderOptions )
		{
			if( renderer == null || GameWorld == null )
				return null;

			// Load background texture

			TextureImage backgroundImage = null;

			if( !String.IsNullOrEmpty( backgroundMapPath_ ) )
			{
				var format = ImageFormat.Undetermined;
				backgroundImage = TextureImage.Load( backgroundMapPath_, out format );

				// DDS files are used as loaded. Other formats are processed by a build rule made
				// from the metadata of the file's directory.
				if( format != ImageFormat.Dds )
				{
					var metadata = FileMetadataCollection.LoadIfExist( System.IO.Path.GetDirectoryName( backgroundMapPath_ ) );
					var buildRule = new TextureBuildRule( backgroundMapPath_, metadata );
					backgroundImage = buildRule.Apply( backgroundImage, false, false, false, true, false );
				}

				// Matching the render target's pixel format and face size lets the later blend
				// combine the two images.
				if( backgroundImage != null )
				{
					// Convert background to right format and resize
					backgroundImage.ConvertTo( pixelFormat_ );
					backgroundImage.Resize( cubemapSize_, cubemapSize_, ImageFilter.Cubic );
				}
			}

			// Create render target

			var image = new TextureImage( cubemapSize_, cubemapSize_, pixelFormat_, autoMipmaps_, true );

			// Create framebuffer for rendering

			using( var framebuffer = Framebuffer.CreateRenderBuffer( cubemapSize_, cubemapSize_, 1, pixelFormat_, depthFormat_ ) )
			{
				// The renderer's framebuffer is swapped and restored in finally. An exception
				// while drawing still returns the renderer to its old target rather than to this
				// framebuffer, which is disposed when the using block ends.
				var oldFramebuffer = renderer.Framebuffer;
				renderer.Framebuffer = framebuffer;

				try
				{
					// Render 6 cube faces

					var backgroundColor = customBackground_ ? backgroundImage != null ? Color4.TransparentBlack : new Color4( backgroundColor_, backgroundOpacity_ ) : GameWorld != null ? new Color4( GameWorld.Scene.BackgroundColor, GameWorld.Scene.BackgroundOpacity ) : Color4.Black;

					// The clear color is transparent black when a custom background map loaded, so
					// the map can show through in the blend. Without a map it is the custom color
					// with its opacity, and it is the scene's color when CustomBackground is off.
					for( Int32 index = 0; index < 6; index++ )
					{
						// Each camera is moved to the object's current position, so the map is
						// taken from where the object stands when this runs.
						cameras_[ index ].Position = GameObject.Position;
						renderer.ClearBuffers( clearColor_ ? ColorMask.TrueTrueTrueTrue : ColorMask.FalseFalseFalseFalse, backgroundColor, true );

						// Each face starts from the caller's options and intersects the masks and
						// flags, so both sides must allow an item. For example, caller All and
						// layerMask_ All yield every layer except Hidden.
						var renderOptionsX = renderOptions;
						renderOptionsX.RenderMask &= renderMask_;
						renderOptionsX.LayerMask &= layerMask_ & ~RenderLayers.Hidden;
						renderOptionsX.RenderFlags &= renderFlags_;

						GameWorld.Scene.Render( renderer, cameras_[ index ], null, null, renderOptionsX );

						// The face index equals the camera index, so the Orientation order in the
						// constructor decides where each view lands.
						renderer.CopyColorTo( image.Images[ 0, index ], 0, 0 );
					}
				}
				finally
				{
					renderer.Framebuffer = oldFramebuffer;
				}
			}

			// Replace background of cubemap if any

			if( backgroundImage != null )
			{
				// The rendered faces are combined into the background image, which becomes the
				// result. The render target is disposed so only one texture is handed back.
				backgroundImage.Blend( BlendMode.Over, image );
				image.Dispose();
				image = backgroundImage;
			}

			// Generate mipmaps
			if( autoMipmaps_ )
				image.GenerateMipmaps();

			// Mipmaps, when requested, were built after the blend, so the smaller levels include
			// the background too.
			return image;
		}

		#endregion
	}
}
