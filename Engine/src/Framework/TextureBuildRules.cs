/*
 * Holds one file's texture build settings, loaded from and written back to a shared Properties
 * store, and applies them to a TextureImage as a fixed pipeline. The constructor lays stored
 * values over the field defaults. Each setter updates its field and writes through under the
 * file's name, and each ShouldSerialize method reports whether that key is actually stored. Apply
 * runs these steps in order, handing the image along and skipping later steps once one yields
 * null: existing-mipmap extraction, normal-map conversion, cube or dome conversion, mipmap
 * creation, fading, error diffusion, then format conversion.
 */
using System;
using System.ComponentModel;
using Engine.Graphics;

namespace Engine.Framework
{
	public class TextureBuildRules : FileProperties
	{
		/// <summary>
		/// The PixelFormat getter never returns this value as is; it resolves DontCare to a
		/// concrete format.
		/// </summary>
		private PixelFormat format_ = PixelFormat.DontCare;
		private float quality_ = 0.75f;
		private bool errorDiffusion_ = false;
		private MipmapMode mipmapMode_ = MipmapMode.CreateMipmaps;
		private float fadeMipmapAmount_ = 0;
		private Color4 fadeMipmapColor_ = Color4.White;
		private CubemapMode cubemapMode_ = CubemapMode.None;
		private bool convertToDome_ = false;
		private NormalMapMode normalMapMode_ = NormalMapMode.None;
		/// <summary>
		/// Scales the height input when Apply builds a normal map.
		/// </summary>
		private float height_ = 1;
		/// <summary>
		/// Selects Repeat rather than ClampToEdge edge handling for normal-map conversion.
		/// </summary>
		private bool wrap_ = false;

		public TextureBuildRules(Properties properties, string path)
			: base(properties, path)
		{
			// With no store or no file name, every field keeps its default above; the setters skip
			// write-through on the same condition.
			if (properties != null && !string.IsNullOrEmpty(FileName))
			{
				System.Xml.XmlElement node = properties.GetProperties(FileName);

				// Each key is read on its own, and a null result leaves that field's default, so a
				// file may override only some settings.
				if (node != null)
				{
					//
					// PixelFormat
					//
					{
						object temp = properties.GetProperty(node, "PixelFormat",
							typeof(PixelFormat));
						if (temp != null)
							format_ = (PixelFormat)temp;
					}

					//
					// PercentageCompressionQuality
					//
					{
						// The key is "Quality", not the property name, matching what the
						// CompressionQuality setter writes.
						object temp = properties.GetProperty(node, "Quality",
							typeof(float));
						if (temp != null)
							quality_ = (float)temp;
					}

					//
					// EnableErrorDiffusion
					//
					{
						object temp = properties.GetProperty(node, "ErrorDiffusion",
							typeof(bool));
						if (temp != null)
							errorDiffusion_ = (bool)temp;
					}

					//
					// MipmapMode
					//
					{
						object temp = properties.GetProperty(node, "MipmapMode",
							typeof(MipmapMode));
						if (temp != null)
							mipmapMode_ = (MipmapMode)temp;
					}

					//
					// FadeMipmapAmount
					//
					{
						object temp = properties.GetProperty(node, "FadeMipmapAmount",
							typeof(float));
						if (temp != null)
							fadeMipmapAmount_ = (float)temp;
					}

					//
					// FadeMipmapColor
					//
					{
						object temp = properties.GetProperty(node, "FadeMipmapColor",
							typeof(Color4));
                        if (temp != null)
							fadeMipmapColor_ = (Color4)temp;
					}

					//
					// CubemapMode
					//
					{
						object temp = properties.GetProperty(node, "CubemapMode",
							typeof(CubemapMode));
						if (temp != null)
							cubemapMode_ = (CubemapMode)temp;
					}

					//
					// ConvertToDome
					//
					{
						object temp = properties.GetProperty(node, "ConvertToDome",
							typeof(bool));
						if (temp != null)
							convertToDome_ = (bool)temp;
					}

					//
					// NormalMapMode
					//
					{
						object temp = properties.GetProperty(node, "NormalMapMode",
							typeof(NormalMapMode));
						if (temp != null)
							normalMapMode_ = (NormalMapMode)temp;
					}

					//
					// Height
					//
					{
						object temp = properties.GetProperty(node, "BumpHeight",
							typeof(float));
						if (temp != null)
							height_ = (float)temp;
					}

					//
					// Wrap
					//
					{
						// The key is "Wrap", the same key the Wrapped setter writes.
						object temp = properties.GetProperty(node, "Wrap",
							typeof(bool));
						if (temp != null)
							wrap_ = (bool)temp;
					}
				}
			}
		}

		//
		// Pixel Format
		//
		#region Pixel Format

		[System.ComponentModel.Category("Pixel Format")]
		public PixelFormat PixelFormat
		{
			get
			{
				// Example: an unset format with NormalMapMode ConvertToNormalMap reads as Ati2,
				// and with no normal map mode it reads as Dxt1.
				if (format_ == PixelFormat.DontCare)
				{
					if (normalMapMode_ != NormalMapMode.None)
						return PixelFormat.Ati2;
					else
						return PixelFormat.Dxt1;
				}
				return format_;
			}
			set
			{
				// The raw value is stored, so assigning DontCare persists DontCare while the
				// getter keeps resolving it.
				format_ = value;
				if (Properties != null && !string.IsNullOrEmpty(FileName))
					Properties.SetProperty(FileName, "PixelFormat", format_);
			}
		}

		/// <summary>
		/// Found by name through the System.ComponentModel ShouldSerialize convention. It returns
		/// true only when this file's entry holds the key, so a default value is not treated as
		/// changed.
		/// </summary>
		private bool ShouldSerializePixelFormat()
		{
			return Properties != null && !string.IsNullOrEmpty(FileName) &&
				Properties.HasProperty(FileName, "PixelFormat");
		}

		[System.ComponentModel.Category("Pixel Format")]
		[System.ComponentModel.Editor(
			"Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.ComponentModel.TypeConverter(typeof(PercentageConverter))]
		[Percentage()]
		public float CompressionQuality
		{
			get
			{
				return quality_;
			}
			set
			{
				quality_ = value;
				if (Properties != null && !string.IsNullOrEmpty(FileName))
					Properties.SetProperty(FileName, "Quality", quality_);
			}
		}

		private bool ShouldSerializeCompressionQuality()
		{
			return Properties != null && !string.IsNullOrEmpty(FileName) &&
				Properties.HasProperty(FileName, "Quality");
		}

		[System.ComponentModel.Category("Pixel Format")]
		[System.ComponentModel.Editor(
			"Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool ErrorDiffusion
		{
			get
			{
				return errorDiffusion_;
			}
			set
			{
				errorDiffusion_ = value;
				if (Properties != null && !string.IsNullOrEmpty(FileName))
					Properties.SetProperty(FileName, "ErrorDiffusion", errorDiffusion_);
			}
		}

		private bool ShouldSerializeErrorDiffusion()
		{
			return Properties != null && !string.IsNullOrEmpty(FileName) &&
				Properties.HasProperty(FileName, "ErrorDiffusion");
		}

		#endregion

		//
		// Mipmaps
		//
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
				if (Properties != null && !string.IsNullOrEmpty(FileName))
					Properties.SetProperty(FileName, "MipmapMode", mipmapMode_);
			}
		}

		private bool ShouldSerializeMipmapMode()
		{
			return Properties != null && !string.IsNullOrEmpty(FileName) &&
				Properties.HasProperty(FileName, "MipmapMode");
		}

		[System.ComponentModel.Category("Mipmaps")]
		[System.ComponentModel.Editor(
			"Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.ComponentModel.TypeConverter(typeof(PercentageConverter))]
		[Percentage()]
		public float FadeMipmapAmount
		{
			get
			{
				return fadeMipmapAmount_;
			}
			set
			{
				fadeMipmapAmount_ = value;
				if (Properties != null && !string.IsNullOrEmpty(FileName))
					Properties.SetProperty(FileName, "FadeMipmapAmount", fadeMipmapAmount_);
			}
		}

		private bool ShouldSerializeFadeMipmapAmount()
		{
			return Properties != null && !string.IsNullOrEmpty(FileName) &&
				Properties.HasProperty(FileName, "FadeMipmapAmount");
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
				if (Properties != null && !string.IsNullOrEmpty(FileName))
					Properties.SetProperty(FileName, "FadeMipmapColor", fadeMipmapColor_);
			}
		}

		private bool ShouldSerializeFadeMipmapColor()
		{
			return Properties != null && !string.IsNullOrEmpty(FileName) &&
				Properties.HasProperty(FileName, "FadeMipmapColor");
		}

		#endregion

		//
		// Cubemap/Dome
		//
		#region Cubemap/Dome

		[System.ComponentModel.RefreshProperties(RefreshProperties.All)]
		[System.ComponentModel.Category("Cubemap/Dome")]
		public CubemapMode CubemapMode
		{
			get
			{
				return cubemapMode_;
			}
			set
			{
				// The grid re-reads all properties after this change, so ConvertToDome's forced
				// false shows at once.
				cubemapMode_ = value;
				if (Properties != null && !string.IsNullOrEmpty(FileName))
					Properties.SetProperty(FileName, "CubemapMode", cubemapMode_);
			}
		}

		private bool ShouldSerializeCubemapMode()
		{
			return Properties != null && !string.IsNullOrEmpty(FileName) &&
				Properties.HasProperty(FileName, "CubemapMode");
		}

		[System.ComponentModel.Editor(
			"Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.ComponentModel.Category("Cubemap/Dome")]
		public bool ConvertToDome
		{
			get
			{
				// A cubemap mode takes precedence: while CubemapMode is not None this reads false
				// whatever flag is stored.
				if (cubemapMode_ != CubemapMode.None)
					return false;
				return convertToDome_;
			}
			set
			{
				// Setting true while a cubemap mode is active stores and persists false.
				convertToDome_ = (cubemapMode_ == CubemapMode.None) ?
					value : false;
				if (Properties != null && !string.IsNullOrEmpty(FileName))
					Properties.SetProperty(FileName, "ConvertToDome", convertToDome_);
			}
		}

		private bool ShouldSerializeConvertToDome()
		{
			return Properties != null && !string.IsNullOrEmpty(FileName) &&
				Properties.HasProperty(FileName, "ConvertToDome");
		}

		#endregion

		//
		// Normal Map
		//
		#region Normal Map

		[System.ComponentModel.Category("Normal Map")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.All)]
		public NormalMapMode NormalMapMode
		{
			get
			{
				return normalMapMode_;
			}
			set
			{
				// A change here can change the resolved PixelFormat when the format is DontCare,
				// which is why the whole grid refreshes.
				normalMapMode_ = value;
				if (Properties != null && !string.IsNullOrEmpty(FileName))
					Properties.SetProperty(FileName, "NormalMapMode", normalMapMode_);
			}
		}

		private bool ShouldSerializeNormalMapMode()
		{
			return Properties != null && !string.IsNullOrEmpty(FileName) &&
				Properties.HasProperty(FileName, "NormalMapMode");
		}

		[System.ComponentModel.Category("Normal Map")]
		public float BumpHeight
		{
			get
			{
				return height_;
			}
			set
			{
				height_ = value;
				if (Properties != null && !string.IsNullOrEmpty(FileName))
					Properties.SetProperty(FileName, "BumpHeight", height_);
			}
		}

		private bool ShouldSerializeBumpHeight()
		{
			return Properties != null && !string.IsNullOrEmpty(FileName) &&
				Properties.HasProperty(FileName, "BumpHeight");
		}

		[System.ComponentModel.Editor(
			"Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.ComponentModel.Category("Normal Map")]
		public bool Wrapped
		{
			get
			{
				return wrap_;
			}
			set
			{
				wrap_ = value;
				if (Properties != null && !string.IsNullOrEmpty(FileName))
					Properties.SetProperty(FileName, "Wrap", wrap_);
			}
		}

		private bool ShouldSerializeWrapped()
		{
			return Properties != null && !string.IsNullOrEmpty(FileName) &&
				Properties.HasProperty(FileName, "Wrap");
		}

		#endregion

		//
		// Functions
		//
		#region Function

		public TextureImage Apply(TextureImage texture)
		{
			// Applies every group of settings.
			return Apply(texture, true, true, true, true);
		}

		/// <summary>
		/// Each flag gates only its own steps. The passed texture may be disposed, either when
		/// replaced or on failure, so callers must use the return value, which is null after any
		/// failing replacement or conversion.
		/// </summary>
		public TextureImage Apply(TextureImage texture, bool pixelFormatParams,
			bool mipmapParams, bool cubeMapParams, bool normalMapParams)
		{
			//
			// MipmapMode.UseExistingMipmaps
			//

			if (mipmapParams && MipmapMode == MipmapMode.UseExistingMipmaps)
			{
				TextureImage mip = null;
				// Existing mipmaps sit side by side in the top-level image: the base level fills
				// the left half, width rounded up, and each next level follows to its right at
				// half size. Example: 384x128 gives 192x128 at x=0, then 96x64 at x=192, then
				// 48x32 at x=288.
				if (!texture.IsCompressed)
				{
					int w = (texture.Width + 1) / 2;
					int h = texture.Height;
					mip = new TextureImage(w, h, texture.PixelFormat, true);
					int x = 0;
					for (int level = 0; level < mip.NumberOfMipmapLevels; ++level)
					{
						using (Image src = new Image(
							texture.Images[0, 0], x, 0, w, h))
						{
							src.CopyTo(mip.Images[level, 0]);
						}
						x += w;
						// Sizes halve but never drop below 1, so the smallest levels stay one
						// pixel wide or high.
						w = System.Math.Max(1, w / 2);
						h = System.Math.Max(1, h / 2);
					}
				}

				// The source is disposed even when compressed; mip is then null, the message below
				// prints, and every later step is skipped.
				texture.Dispose();
				texture = mip;

				if (texture == null)
				{
					Console.Error.WriteLine(
						"Could not retrieve mipmaps from \"{0}\"", Path);
				}
			}

			//
			// NormalMapMode.ConvertToNormalMap
			//
			if (texture != null)
			{
				if (normalMapParams && NormalMapMode == NormalMapMode.ConvertToNormalMap)
				{
					// Two conversions run in turn; if either fails, the texture is disposed and
					// null flows through the remaining guards.
					if (!texture.ConvertTo(PixelFormat.Luminance))
					{
						texture.Dispose();
						texture = null;
					}
					if (texture != null)
					{
						if (!texture.ConvertToNormalMap(PixelFormat.Argb, BumpHeight,
							Wrapped ? WrapMode.Repeat : WrapMode.ClampToEdge))
						{
							texture.Dispose();
							texture = null;
						}
					}

					if (texture == null)
					{
						Console.Error.WriteLine(
							"Could not convert \"{0}\" to normal map", Path);
					}

				}
			}

			//
			// CubemapMode
			//
			if (texture != null)
			{
				if (cubeMapParams)
				{
					if (CubemapMode != CubemapMode.None)
					{
						// Only the top level of face 0 feeds the cube; the other levels and faces
						// go away with the disposed source.
						TextureImage newTexture = MakeCubeFromImage(texture.Images[0, 0],
							CubemapMode);
						texture.Dispose();
						texture = newTexture;

						if (texture == null)
						{
							Console.Error.WriteLine(
								"Could not convert \"{0}\" to cube map", Path);
						}
					}
					else if (ConvertToDome)
					{
						// Dome side is twice the height rounded down to a power of two: a 600-high
						// image gives 1200, then 1024, for a 1024x1024 dome.
						int size = (int)FloorPow2((uint)(texture.Height * 2));
						TextureImage newTexture = TextureImage.CreateDomeFromLatLong(
							texture.Images[0, 0], size, size);
						texture.Dispose();
						texture = newTexture;

						if (texture == null)
						{
							Console.Error.WriteLine(
								"Could not convert \"{0}\" to dome", Path);
						}
					}
				}
			}

			//
			// MipmapMode.CreateMipmaps
			//
			if (texture != null)
			{
				if (mipmapParams && MipmapMode == MipmapMode.CreateMipmaps)
				{
					// Any normal map mode, not just ConvertToNormalMap, selects normal-map mipmap
					// generation. A failure here is only logged, and the texture continues down
					// the pipeline.
					if (NormalMapMode != NormalMapMode.None)
					{
						if (!texture.CreateNormalMapMipmaps())
						{
							Console.Error.WriteLine(
								"Could not create mipmaps of \"{0}\"", Path);
						}
					}
					else
					{
						bool b = texture.CreateMipmaps();
						if (!b)
						{
							Console.Error.WriteLine(
								"Could not create mipmaps of \"{0}\"", Path);
						}
					}
				}
			}

			//
			// Fade mipmaps.
			//
			if (texture != null)
			{
				if (mipmapParams)
				{
					// Normal maps and single-level textures are not faded; requiring more than one
					// level also keeps numLevels - 1 from being zero below.
					if (FadeMipmapAmount > 0 && texture.NumberOfMipmapLevels > 1 &&
						NormalMapMode == NormalMapMode.None)
					{
						int numLevels = texture.NumberOfMipmapLevels;

						bool result = true;
						for (int level = 1; level < numLevels; ++level)
						{
							// Alpha rises linearly to FadeMipmapAmount at the last level, and
							// level 0 is untouched. With amount 0.5 and 5 levels, level 1 gets
							// 0.125 and level 4 gets 0.5.
							float alpha = FadeMipmapAmount * level / (numLevels - 1);

							for (int face = 0; face < texture.NumberOfFaces; ++face)
							{
								Image image = texture.Images[level, face];
								// A failing face does not stop the loop; the remaining faces are
								// still blended and a single message reports it.
								if (!image.Blend(BlendMode.Lerp, FadeMipmapColor, alpha))
									result = false;
							}
						}

						if (!result)
						{
							Console.Error.WriteLine(
								"Could not fade mipmaps of \"{0}\"", Path);
						}
					}
				}
			}

			//
			// Error diffusion.
			//
			if (texture != null)
			{
				if (pixelFormatParams && PixelFormat != PixelFormat.DontCare &&
					ErrorDiffusion)
				{
					// Runs with the target format before the conversion below; a failure only
					// logs.
					if (!texture.PerformErrorDiffusion(PixelFormat))
					{
						Console.Error.WriteLine(
							"Could not perform error diffusion on \"{0}\"", Path);
					}
				}
			}

			//
			// PixelFormat
			//
			if (texture != null)
			{
				if (pixelFormatParams && PixelFormat != PixelFormat.DontCare)
				{
					// This is the last step; if conversion fails, the texture is disposed and null
					// is returned.
					if (!texture.ConvertTo(PixelFormat, CompressionQuality))
					{
						texture.Dispose();
						texture = null;
					}

					if (texture == null)
					{
						Console.Error.WriteLine(
							"Could not change pixel format of \"{0}\"", Path);
					}
				}
			}

			return texture;
		}

		private static TextureImage MakeCubeFromImage(Image image,
			CubemapMode cubemapMode)
		{
			// Null or compressed input falls through to return null.
			if (image != null && !image.IsCompressed)
			{
				//
				// Stripe
				//
				if (cubemapMode == CubemapMode.HorizontalStripe || cubemapMode ==
					CubemapMode.VerticalStripe)
				{
					bool vertical = cubemapMode == CubemapMode.VerticalStripe;

					// Faces are squares whose side is the stripe's short dimension. A horizontal
					// 3072x512 stripe gives six 512-pixel faces at x = 0, 512, ..., 2560.
					int faceSide = vertical ? image.Width : image.Height;
					TextureImage result = new TextureImage(faceSide, faceSide,
						image.PixelFormat, false, true);

					for (int i = 0; i < 6; ++i)
					{
						using (Image sub = new Image(image, vertical ? 0 : faceSide * i,
							vertical ? faceSide * i : 0, faceSide, faceSide))
						{
							sub.CopyTo(result.Images[0, i]);
						}
					}
					return result;
				}

				//
				// Cross
				//
				if (cubemapMode == CubemapMode.HorizontalCross || cubemapMode ==
					CubemapMode.VerticalCross)
				{
					return null;
				}

				//
				// Lat/Long
				//
				if (cubemapMode == CubemapMode.HemispherePanorama || cubemapMode ==
					CubemapMode.FullPanorama)
				{
					// A hemisphere panorama doubles the height before rounding: a 1000-high image
					// gives 1024 as hemisphere, and 512 as full panorama.
					int size = (int)FloorPow2((uint)(cubemapMode ==
						CubemapMode.HemispherePanorama ? image.Height * 2 : image.Height));
					TextureImage result = TextureImage.CreateCubemapFromLatLong(image,
						size, size, cubemapMode == CubemapMode.HemispherePanorama);
					return result;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the largest power of two not above x by copying the highest set bit into every
		/// lower bit, then keeping only that bit. Example: 600 becomes 1023, and 1023 - 511 = 512.
		/// An input of 0 stays 0.
		/// </summary>
		private static uint FloorPow2(uint x)
		{
			x |= (x >> 1);
			x |= (x >> 2);
			x |= (x >> 4);
			x |= (x >> 8);
			x |= (x >> 16);
			return x - (x >> 1);
		}

		#endregion
	}
}
