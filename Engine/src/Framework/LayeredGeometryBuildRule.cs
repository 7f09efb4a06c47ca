using System;
using System.ComponentModel;
using Engine.Imaging;
namespace Engine.Framework
{
	/// <summary>
	/// Represents the build rule for a textured model.
	/// </summary>
	public class LayeredGeometryBuildRule : AssetBuildRule
	{
		private PixelFormat pixelFormat_ = PixelFormat.Dxt5;
		private float compressionQuality_ = 1.0f;
		private bool errorDiffusion_;
		private bool powerOfTwo_;
		private int padding_ = 2;
		/// <summary>
		/// Initializes a new instance of the <see cref="LayeredGeometryBuildRule"/> class.
		/// </summary>
		public LayeredGeometryBuildRule(string path, FileMetadataCollection directory) :
			base(path, directory)
		{
			// Each stored value overrides the field default, so an unset key keeps Dxt5, 1.0,
			// false, false and 2.
			pixelFormat_        = GetValueOrDefault("PixelFormat", pixelFormat_);
			compressionQuality_ = GetValueOrDefault("CompressionQuality", compressionQuality_);
			errorDiffusion_     = GetValueOrDefault("ErrorDiffusion", errorDiffusion_);
			powerOfTwo_         = GetValueOrDefault("PowerOfTwo", powerOfTwo_);
			padding_            = GetValueOrDefault("Padding", padding_);
		}
		#region PixelFormat
		/// <summary>
		/// Gets or sets the pixel format of the texture.
		/// </summary>
		/// <value>The pixel format of the texture.</value>
		[Category("Pixel Format")]
		public PixelFormat PixelFormat
		{
			get {
				return pixelFormat_;
			}
			set {
				pixelFormat_ = value;
				SetValue("PixelFormat", pixelFormat_);
			}
		}
		/// <summary>
		/// Gets a value indicating whether the PixelFormat value should be
		/// serialized into code.
		/// </summary>
		protected bool ShouldSerializePixelFormat()
		{
			// Only a value stored in the rule's metadata is serialized, so defaults are never
			// written out.
			return Contains("PixelFormat");
		}
		#endregion
		#region CompressionQuality
		/// <summary>
		/// Gets or sets the compression quality of the texture.
		/// </summary>
		/// <value>The compression quality of the texture, ranging
		/// from 0.0f to 1.0f.</value>
		[Category("Pixel Format")]
		[TypeConverter(typeof(PercentageConverter))]
		[Percentage]
		[Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public float CompressionQuality
		{
			get {
				return compressionQuality_;
			}
			set {
				// Stored as given without clamping, although the documented range is 0.0f to 1.0f.
				compressionQuality_ = value;
				SetValue("CompressionQuality", compressionQuality_);
			}
		}
		/// <summary>
		/// Gets a value indicating whether the CompressionQuality value should be
		/// serialized into code.
		/// </summary>
		protected bool ShouldSerializeCompressionQuality()
		{
			return Contains("CompressionQuality");
		}
		#endregion
		#region ErrorDiffusion
		/// <summary>
		/// Gets or sets a value indicating whether error diffusion is used when
		/// converting to a <see cref="PixelFormat"/>.
		/// </summary>
		/// <value><c>true</c> if error diffusion is used; otherwise, <c>false</c>.</value>
		[Category("Pixel Format")]
		[Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool ErrorDiffusion
		{
			get {
				return errorDiffusion_;
			}
			set {
				errorDiffusion_ = value;
				SetValue("ErrorDiffusion", errorDiffusion_);
			}
		}
		/// <summary>
		/// Gets a value indicating whether the ErrorDiffusion value should be
		/// serialized into code.
		/// </summary>
		protected bool ShouldSerializeErrorDiffusion()
		{
			return Contains("ErrorDiffusion");
		}
		#endregion
		#region PowerOfTwo
		/// <summary>
		/// Gets or sets a value indicating whether dimensions must be powers of two.
		/// </summary>
		/// <value><c>true</c> if dimensions must be powers of two; otherwise, <c>false</c>.</value>
		[Category("Texture Atlas")]
		[Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool PowerOfTwo
		{
			get {
				return powerOfTwo_;
			}
			set {
				powerOfTwo_ = value;
				SetValue("PowerOfTwo", powerOfTwo_);
			}
		}
		/// <summary>
		/// Gets a value indicating whether the PowerOfTwo value should be
		/// serialized into code.
		/// </summary>
		protected bool ShouldSerializePowerOfTwo()
		{
			return Contains("PowerOfTwo");
		}
		#endregion
		#region Padding
		/// <summary>
		/// Gets or sets the width of the uniform padding around each texture.
		/// </summary>
		/// <value>The width of the uniform padding around each texture.</value>
		[Category("Texture Atlas")]
		public int Padding
		{
			get {
				return padding_;
			}
			set {
				// Negative values become zero, and the clamped value is what gets stored.
				padding_ = System.Math.Max(value, 0);
				SetValue("Padding", padding_);
			}
		}
		/// <summary>
		/// Gets a value indicating whether the Padding value should be
		/// serialized into code.
		/// </summary>
		protected bool ShouldSerializePadding()
		{
			return Contains("Padding");
		}
		#endregion
		/// <summary>
		/// Modifies the texture of the layered geometry.
		/// </summary>
		/// <param name="texture">The <see cref="TextureAtlas"/> to modify.</param>
		/// <returns>The modified <paramref name="texture"/>.</returns>
		public TextureAtlas Apply(TextureAtlas texture)
		{
			return Apply(texture, true);
		}
		/// <summary>
		/// Modifies the texture of the layered geometry.
		/// </summary>
		/// <param name="texture">The <see cref="TextureAtlas"/> to modify.</param>
		/// <param name="pixelFormatParams">If <c>true</c>, the pixel format parameters
		/// are applied.</param>
		/// <returns>The modified <paramref name="texture"/>.</returns>
		public TextureAtlas Apply(TextureAtlas texture, bool pixelFormatParams)
		{
			if (texture != null) {
				// Texture manipulation
				if (pixelFormatParams && PixelFormat != PixelFormat.Unknown) {
					// PowerOfTwo and Padding are not used here; only the pixel format settings
					// reach the atlas.
					texture.ConvertTo(PixelFormat, CompressionQuality, ErrorDiffusion);
				}
			}
			return texture;
		}
	}
}
