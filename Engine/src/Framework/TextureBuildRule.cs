/*
 * Holds the import settings for one texture asset and applies them to a TextureImage. Each setting
 * lives both in a field and in the rule's stored key-value set. The constructor loads stored
 * values over the field defaults, every setter writes back with SetValue, and each ShouldSerialize
 * method reports whether its key is present. As a result, property editors and serializers that
 * follow that convention treat only explicitly set keys as changed. Apply runs a fixed pipeline
 * over the texture, with each stage gated by one of four parameter groups: opaque alpha, existing
 * mipmap extraction, bump-to-normal conversion, cubemap or dome projection, mipmap generation and
 * fading, and then pixel format conversion.
 */
using System;
using Engine.Imaging;

namespace Engine.Framework
{
	//////////////////////////////////
	// TextureBuildRule class ///////////////////////////////////////////////////
	//////////////////////////////////
	public class TextureBuildRule: AssetBuildRule
	{
		/// <summary>
		/// Field initializers run before this body, so each GetValueOrDefault call falls back to
		/// the initial value of its field when the key is absent.
		/// </summary>
		public TextureBuildRule(string path, FileMetadataCollection directory) : base(path, directory)
		{
			// Get supplied parameters
			pixelFormat_ = GetValueOrDefault("PixelFormat", pixelFormat_);
			compressionQuality_ = GetValueOrDefault("CompressionQuality", compressionQuality_);
			errorDiffusion_ = GetValueOrDefault("ErrorDiffusion", errorDiffusion_);
			mipmapMode_ = GetValueOrDefault("MipmapMode", mipmapMode_);
			fadeMipmapAmount_ = GetValueOrDefault("FadeMipmapAmount", fadeMipmapAmount_);
			fadeMipmapColor_ = GetValueOrDefault("FadeMipmapColor", fadeMipmapColor_);
			storeDenormalizedLengthInAlpha_ = GetValueOrDefault("StoreDenormalizedLengthInAlpha", storeDenormalizedLengthInAlpha_);
			cubemapMode_ = GetValueOrDefault("CubemapMode", cubemapMode_);
			convertToDome_ = GetValueOrDefault("ConvertToDome", convertToDome_);
			normalMapMode_ = GetValueOrDefault("NormalMapMode", normalMapMode_);
			bumpMapAmplitude_ = GetValueOrDefault("BumpMapAmplitude", bumpMapAmplitude_);
			bumpMapWrapMode_ = GetValueOrDefault("BumpMapWrapMode", bumpMapWrapMode_);
		}

		#region Pixel Format
		
		[System.ComponentModel.Category("Pixel Format")]
		public PixelFormat PixelFormat
		{
			get
			{
				// Without a stored key the format is derived rather than read from the field:
				// Rgtc2 whenever NormalMapMode is anything but None, and Dxt1 otherwise. Once the
				// key is set, the stored value wins even if NormalMapMode changes later.
				if(!Contains("PixelFormat"))
					return normalMapMode_ != NormalMapMode.None ? PixelFormat.Rgtc2 : PixelFormat.Dxt1;
				return pixelFormat_;
			}
			set
			{
				pixelFormat_ = value;
				SetValue("PixelFormat", pixelFormat_);
			}
		}

		protected bool ShouldSerializePixelFormat()
		{
			return Contains("PixelFormat");
		}
		
		[System.ComponentModel.Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.ComponentModel.TypeConverter(typeof(PercentageConverter))]
		[Percentage]
		[System.ComponentModel.Category("Pixel Format")]
		public float CompressionQuality
		{
			get
			{
				return compressionQuality_;
			}
			set
			{
				compressionQuality_ = value;
				SetValue("CompressionQuality", compressionQuality_);
			}
		}

		protected bool ShouldSerializeCompressionQuality()
		{
			return Contains("CompressionQuality");
		}
		
		[System.ComponentModel.Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.ComponentModel.Category("Pixel Format")]
		public bool ErrorDiffusion
		{
			get
			{
				return errorDiffusion_;
			}
			set
			{
				errorDiffusion_ = value;
				SetValue("ErrorDiffusion", errorDiffusion_);
			}
		}

		protected bool ShouldSerializeErrorDiffusion()
		{
			return Contains("ErrorDiffusion");
		}
		
		#endregion
		
		#region Mipmaps
		
		[System.ComponentModel.Category("Mipmaps")]
		public MipmapMode MipmapMode
		{
			get
			{
				return mipmapMode_;
			}
			set
			{
				mipmapMode_ = value;
				SetValue("MipmapMode", mipmapMode_);
			}
		}

		protected bool ShouldSerializeMipmapMode()
		{
			return Contains("MipmapMode");
		}
		
		[System.ComponentModel.Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.ComponentModel.TypeConverter(typeof(PercentageConverter))]
		[Percentage]
		[System.ComponentModel.Category("Mipmaps")]
		public float FadeMipmapAmount
		{
			get
			{
				return fadeMipmapAmount_;
			}
			set
			{
				fadeMipmapAmount_ = value;
				SetValue("FadeMipmapAmount", fadeMipmapAmount_);
			}
		}

		protected bool ShouldSerializeFadeMipmapAmount()
		{
			return Contains("FadeMipmapAmount");
		}
		
		[System.ComponentModel.Category("Mipmaps")]
		public Color4 FadeMipmapColor
		{
			get
			{
				return fadeMipmapColor_;
			}
			set
			{
				fadeMipmapColor_ = value;
				SetValue("FadeMipmapColor", fadeMipmapColor_);
			}
		}

		protected bool ShouldSerializeFadeMipmapColor()
		{
			return Contains("FadeMipmapColor");
		}
		
		[System.ComponentModel.Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.ComponentModel.Category("Mipmaps")]
		public bool StoreDenormalizedLengthInAlpha
		{
			get
			{
				return storeDenormalizedLengthInAlpha_;
			}
			set
			{
				storeDenormalizedLengthInAlpha_ = value;
				SetValue("StoreDenormalizedLengthInAlpha", storeDenormalizedLengthInAlpha_);
			}
		}

		protected bool ShouldSerializeStoreDenormalizedLengthInAlpha()
		{
			return Contains("StoreDenormalizedLengthInAlpha");
		}

		#endregion
		
		#region Cubemap/Dome
		
		/// <summary>
		/// RefreshProperties.All makes a property grid re-read every property after this one
		/// changes. That matters because ConvertToDome reads as false unless CubemapMode is None.
		/// </summary>
		[System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.Category("Cubemap/Dome")]
		public CubemapMode CubemapMode
		{
			get
			{
				return cubemapMode_;
			}
			set
			{
				cubemapMode_ = value;
				SetValue("CubemapMode", cubemapMode_);
			}
		}

		protected bool ShouldSerializeCubemapMode()
		{
			return Contains("CubemapMode");
		}
		
		[System.ComponentModel.Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.ComponentModel.Category("Cubemap/Dome")]
		public bool ConvertToDome
		{
			get
			{
				// The stored field survives a change of CubemapMode. It reads false while a
				// cubemap mode is set, and its old value reappears when the mode goes back to
				// None.
				return cubemapMode_ == CubemapMode.None ? convertToDome_ : false;
			}
			set
			{
				// Setting true while a cubemap mode is active stores and persists false instead.
				convertToDome_ = cubemapMode_ == CubemapMode.None ? value : false;
				SetValue("ConvertToDome", convertToDome_);
			}
		}

		protected bool ShouldSerializeConvertToDome()
		{
			return Contains("ConvertToDome");
		}
		
		#endregion
		
		#region Normal Map
		
		/// <summary>
		/// Re-reading is needed here too, because the default PixelFormat depends on this mode.
		/// </summary>
		[System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.Category("Normal Map")]
		public NormalMapMode NormalMapMode
		{
			get
			{
				return normalMapMode_;
			}
			set
			{
				normalMapMode_ = value;
				SetValue("NormalMapMode", normalMapMode_);
			}
		}

		protected bool ShouldSerializeNormalMapMode()
		{
			return Contains("NormalMapMode");
		}

		[System.ComponentModel.Category("Normal Map")]
		public float BumpMapAmplitude
		{
			get
			{
				return bumpMapAmplitude_;
			}
			set
			{
				bumpMapAmplitude_ = value;
				SetValue("BumpMapAmplitude", bumpMapAmplitude_);
			}
		}

		protected bool ShouldSerializeBumpMapAmplitude()
		{
			return Contains("BumpMapAmplitude");
		}

		[System.ComponentModel.Category("Normal Map")]
		public WrapMode BumpMapWrapMode
		{
			get
			{
				return bumpMapWrapMode_;
			}
			set
			{
				// Only Repeat and None are kept; any other wrap mode is stored, and persisted, as
				// Repeat.
				bumpMapWrapMode_ = (value == WrapMode.Repeat || value == WrapMode.None) ?
					value : WrapMode.Repeat;
				SetValue("BumpMapWrapMode", bumpMapWrapMode_);
			}
		}

		protected bool ShouldSerializeBumpMapWrapMode()
		{
			return Contains("BumpMapWrapMode");
		}

		#endregion
		
		/// <summary>
		/// Runs every stage of the full overload below.
		/// </summary>
		public TextureImage Apply(TextureImage texture, bool normalMap)
		{
			return Apply(texture, normalMap, true, true, true, true);
		}
		
		#region Utility
		
		/// <summary>
		/// Reads a chain of mipmap levels laid side by side from left to right in one uncompressed
		/// image, and returns a new texture holding them. Compressed input returns null. Level 0
		/// takes half the width rounded up and the full height. Example: for a 7x4 strip whose
		/// texture has three levels, level 0 is 4x4 at x 0, level 1 is 2x2 at x 4, and level 2 is
		/// 1x1 at x 6, ending exactly at the right edge.
		/// </summary>
		static TextureImage RetrieveMipmapsFrom(Image image)
		{
			if(image.IsCompressed)
				return null;

			// Create an image for storing the mipmaps
			int mipmapWidth = (image.Width + 1) / 2;
			int mipmapHeight = image.Height;
			TextureImage mipmaps = new TextureImage(mipmapWidth, mipmapHeight, image.PixelFormat, true);

			// Copy over the mipmaps
			int left = 0;
			// Each level starts where the previous one ended, and width and height halve with
			// integer division, but not below 1.
			for(int mipmapLevel = 0; mipmapLevel < mipmaps.NumberOfMipmapLevels; ++mipmapLevel)
			{
				using(Image mipmap = Image.View(image, left, 0, mipmapWidth, mipmapHeight))
					mipmap.CopyTo(mipmaps.Images[mipmapLevel, 0]);

				left += mipmapWidth;
				mipmapWidth = System.Math.Max(1, mipmapWidth / 2);
				mipmapHeight = System.Math.Max(1, mipmapHeight / 2);
			}

			return mipmaps;
		}

		/// <summary>
		/// Builds a six-face cubemap from a flat image. It returns null for null or compressed
		/// input, for the cross layouts, and for any mode not handled here, and Apply turns that
		/// null into a conversion error.
		/// </summary>
		static TextureImage MakeCubemapFromFlatImage(Image image, CubemapMode cubemapMode)
		{
			if(image == null || image.IsCompressed)
				return null;
			
			if(cubemapMode == CubemapMode.HorizontalStripe || cubemapMode == CubemapMode.VerticalStripe)
			{
				bool isVertical = cubemapMode == CubemapMode.VerticalStripe;
				// For a stripe, each face is a square whose side is the stripe's short side. Faces
				// are cut in order, with face n starting n times that side along the stripe's
				// length. Example: a 768x128 horizontal stripe yields six 128x128 faces at x 0,
				// 128, 256, 384, 512 and 640.
				int stripeSize = isVertical ? image.Width : image.Height;

				TextureImage cubeImage = new TextureImage(stripeSize, stripeSize, image.PixelFormat, false, true);
				for(int cubeFace = 0; cubeFace < 6; ++cubeFace)
				{
					using(Image stripeImage = Image.View(image, isVertical ? 0 : stripeSize * cubeFace, isVertical ? stripeSize * cubeFace : 0, stripeSize, stripeSize))
						stripeImage.CopyTo(cubeImage.Images[0, cubeFace]);
				}

				return cubeImage;
			}
			else if(cubemapMode == CubemapMode.HorizontalCross || cubemapMode == CubemapMode.VerticalCross)
			{
				return null;
			}
			else if(cubemapMode == CubemapMode.HemispherePanorama || cubemapMode == CubemapMode.FullPanorama)
			{
				// The hemisphere panorama doubles the image height before PreviousPowerOf2 picks
				// the face size. CreateCubemap is also told which of the two panorama kinds it
				// receives.
				int cubeImageSize = Math.Functions.PreviousPowerOf2(cubemapMode == CubemapMode.HemispherePanorama ? image.Height * 2 : image.Height);
				TextureImage cubeImage = TextureImage.CreateCubemap(image, cubeImageSize, cubeImageSize, cubemapMode == CubemapMode.HemispherePanorama);
				
				return cubeImage;
			}
			
			return null;
		}
		
		#endregion

		/// <summary>
		/// Stages run in this fixed order. RetrieveMipmapsFrom and MakeCubemapFromFlatImage reject
		/// compressed images, so the pixel format conversion comes last, and mipmaps are generated
		/// after any cubemap so that every face gets them. Whenever a stage replaces the texture,
		/// the previous one is disposed, so callers must use the returned texture and not the one
		/// they passed in. A null texture passes through every stage and is returned as null.
		/// </summary>
		public TextureImage Apply(TextureImage texture, bool normalMap, bool pixelFormatParams, bool mipmapParams, bool cubemapParams, bool normalMapParams)
		{
			if(texture != null)
			{
				// If we're storing denormalized normals, the alpha channel will contain some automatically calculated
				// data instead of meaningful graphics, so make the alpha channel opaque
				if(mipmapParams && StoreDenormalizedLengthInAlpha && NormalMapMode == Framework.NormalMapMode.NormalMap)
					texture.MakeOpaque();
			}

			if(texture != null)
			{
				// If we're using existing mipmaps, retrieve them from the texture
				if(mipmapParams && MipmapMode == MipmapMode.UseExistingMipmaps)
				{
					// Only the base image is read, so any mipmap levels the texture already had
					// are ignored.
					TextureImage mipmappedTexture = RetrieveMipmapsFrom(texture.BaseImage);
					if(mipmappedTexture == null)
						throw new ApplicationException(string.Format("Could not retrieve mipmaps from \"{0}\"", Path));

					texture.Dispose();
					texture = mipmappedTexture;
				}
			}

			if(texture != null)
			{
				// If we're converting from a bump map to a normal map, do so
				if(normalMapParams && NormalMapMode == NormalMapMode.BumpMap)
				{
					// Assume that the amount of color on a bump map is the amount of bumpiness
					// This isn't true, because a pixel that is yellow is more bumpy than a pixel that is blue,
					// even if they have the same luminance
					texture.ConvertTo(PixelFormat.Luminance);
					// Works on the luminance image produced by the previous line, writing an Argb
					// normal map scaled by BumpMapAmplitude and wrapped according to
					// BumpMapWrapMode.
					texture.ConvertToNormalMap(PixelFormat.Argb, BumpMapAmplitude, BumpMapWrapMode);
				}
			}

			if(texture != null)
			{
				// If we're supposed to convert the image into a cubemap or dome
				if(cubemapParams)
				{
					// A cubemap mode takes precedence. ConvertToDome is consulted only when
					// CubemapMode is None, and its getter already returns false otherwise.
					if(CubemapMode != CubemapMode.None)
					{
						TextureImage cubemap = MakeCubemapFromFlatImage(texture.BaseImage, CubemapMode);
						if(cubemap == null)
							throw new ApplicationException(string.Format("Could not convert \"{0}\" to cubemap", Path));
						
						texture.Dispose();
						texture = cubemap;
					}
					else if(ConvertToDome)
					{
						try
						{
							// Make the image the largest power of 2 <= twice the height of the image
							int size = Math.Functions.PreviousPowerOf2(texture.Height * 2);

							// Project the image onto the inside of a hemisphere
							TextureImage cubemap = TextureImage.CreateDome(texture.BaseImage, size, size);

							texture.Dispose();
							texture = cubemap;
						}
						catch(SystemException e)
						{
							throw new ApplicationException(string.Format("Could not convert \"{0}\" to dome", Path), e);
						}
					}
				}
			}

			if(texture != null)
			{
				// Generate mipmaps as appropriate
				if(mipmapParams && MipmapMode == MipmapMode.CreateMipmaps)
				{
					try
					{
						// Any normal map mode, including BumpMap after the conversion above, takes
						// the normal-map mipmap path.
						if(NormalMapMode != NormalMapMode.None)
							texture.GenerateNormalMapMipmaps(StoreDenormalizedLengthInAlpha);
						else
							texture.GenerateMipmaps();
					}
					catch(SystemException e)
					{
						// A SystemException from the mipmap, dome or fade steps is rethrown as an
						// ApplicationException that names Path and keeps the original as its inner
						// exception.
						throw new ApplicationException(string.Format("Could not generate mipmaps of \"{0}\"", Path), e);
					}
				}
			}
			
			if(texture != null)
			{
				// If mipmap fading is in order, do it as long as there is more than
				// one mipmap level present and it's not a normal map
				if(mipmapParams && FadeMipmapAmount > 0.0f && texture.NumberOfMipmapLevels > 1 && NormalMapMode == NormalMapMode.None)
				{
					try
					{
						//  Blend the mipmaps in with the mipmap fade color
						int numberOfMipmapLevels = texture.NumberOfMipmapLevels;
						for(int mipmapLevel = 1; mipmapLevel < numberOfMipmapLevels; ++mipmapLevel)
						{
							// The fade grows linearly with the level, and level 0 is left
							// untouched. Example: FadeMipmapAmount 0.8 with 5 levels gives 0.2,
							// 0.4, 0.6 and 0.8 for levels 1 to 4, applied to every cube face. The
							// guard above ensures at least 2 levels, so the divisor is never zero.
							float amount = FadeMipmapAmount * mipmapLevel / (numberOfMipmapLevels - 1);
							for(int cubeFace = 0; cubeFace < texture.NumberOfFaces; ++cubeFace)
								texture.Images[mipmapLevel, cubeFace].Blend(BlendMode.Lerp, FadeMipmapColor, amount);
						}
					}
					catch(SystemException e)
					{
						throw new ApplicationException(string.Format("Could not fade mipmaps of \"{0}\"", Path), e);
					}
				}
			}

			if(texture != null)
			{
				// If a pixel format has been specified, convert the texture to the appropriate pixel format
				if(pixelFormatParams && PixelFormat != PixelFormat.None)
					texture.ConvertTo(PixelFormat, CompressionQuality, ErrorDiffusion);
			}
			
			if(texture != null)
			{
				// This only writes a warning to standard error; the texture itself is not changed.
				if(normalMapParams)
				{
					// Inform the user if it appears that his bitmap ought to be a normal map
					if(normalMap && NormalMapMode == NormalMapMode.None)
						System.Console.Error.WriteLine("[Warning] \"{0}\" has no normal map mode", Path);
				}
			}
			
			return texture;
		}
      
		/// <summary>
		/// These initial values are the defaults used when no key is stored. pixelFormat_ is only
		/// returned once the PixelFormat key exists.
		/// </summary>
		PixelFormat pixelFormat_;
		float compressionQuality_ = 1.0f;
		bool errorDiffusion_;
		MipmapMode mipmapMode_ = MipmapMode.CreateMipmaps;
		float fadeMipmapAmount_;
		Color4 fadeMipmapColor_ = Color4.White;
		bool storeDenormalizedLengthInAlpha_;
		CubemapMode cubemapMode_;
		bool convertToDome_;
		NormalMapMode normalMapMode_;
		float bumpMapAmplitude_ = 1.0f;
		WrapMode bumpMapWrapMode_ = WrapMode.Repeat;
	}
}
