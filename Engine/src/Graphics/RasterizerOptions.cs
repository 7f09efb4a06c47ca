using System;
using System.ComponentModel;
using Engine.Framework;

namespace Engine.Graphics
{
	/// <summary>
	/// Defines how the rasterizer should work.
	/// </summary>
	[TypeConverter( typeof( ValueTypeConverter<RasterizerOptions> ) )]
	public struct RasterizerOptions
	{
		/// <summary>
		/// Gets default values.
		/// </summary>
		public static readonly RasterizerOptions Default;

		/// <summary>
		/// CullMode occupies bits 5 and 6 of rasterizerFlags_, FillMode bit 8 and DepthMask bits 12
		/// and 13. The enum values must sit inside these masks, because the setters discard any
		/// bits outside them.
		/// </summary>
		private const int CullModeMask = 0x60;
		private const int FillModeMask = 0x100;
		private const int DepthMaskMask = 0x3000;

		/// <summary>
		/// Determines equality between two instances of
		/// <see cref="RasterizerOptions"/>.
		/// </summary>
		/// <param name="lhs">The left hand side.</param>
		/// <param name="rhs">The right hand side.</param>
		/// <returns>
		/// <b>True</b> if both instances are equal, <b>false</b> otherwise.
		/// </returns>
		public static bool operator ==( RasterizerOptions lhs, RasterizerOptions rhs )
		{
			// Flag-derived properties such as CullMode and DepthTest are covered by comparing
			// rasterizerFlags_ as a whole.
			return ( ( lhs.depthBias_ == rhs.depthBias_ ) &&
			         ( lhs.slopeScaledDepthBias_ == rhs.slopeScaledDepthBias_ ) &&
			         ( lhs.colorMask_ == rhs.colorMask_ ) &&
			         ( lhs.rasterizerFlags_ == rhs.rasterizerFlags_ ) );
		}

		/// <summary>
		/// Determines inequality between two instances of
		/// <see cref="RasterizerOptions"/>.
		/// </summary>
		/// <param name="lhs">The left hand side.</param>
		/// <param name="rhs">The right hand side.</param>
		/// <returns>
		/// <b>True</b> if both instances are not equal,
		/// <b>false</b> otherwise.
		/// </returns>
		public static bool operator !=( RasterizerOptions lhs, RasterizerOptions rhs )
		{
			return ( ( lhs.depthBias_ != rhs.depthBias_ ) ||
			         ( lhs.slopeScaledDepthBias_ != rhs.slopeScaledDepthBias_ ) ||
			         ( lhs.colorMask_ != rhs.colorMask_ ) ||
			         ( lhs.rasterizerFlags_ != rhs.rasterizerFlags_ ) );
		}

		/// <summary>
		/// Tests equality with an object.
		/// </summary>
		/// <param name="other">The object to test.</param>
		/// <returns>
		/// <b>True</b> if the instance is equal to the given object,
		/// <b>false</b> otherwise.
		/// </returns>
		public override bool Equals( object other )
		{
			if ( other is RasterizerOptions )
			{
				RasterizerOptions ro = (RasterizerOptions)other;
				return ( ( depthBias_ == ro.depthBias_ ) &&
				         ( slopeScaledDepthBias_ == ro.slopeScaledDepthBias_ ) &&
				         ( colorMask_ == ro.colorMask_ ) &&
				         ( rasterizerFlags_ == ro.rasterizerFlags_ ) );
			}

			return false;
		}

		/// <summary>
		/// Gets a hashing code.
		/// </summary>
		/// <returns>
		/// The hashing code value.
		/// </returns>
		public override int GetHashCode()
		{
			// The XOR keeps the hash consistent with ==, which compares the same four fields.
			return depthBias_.GetHashCode() ^
			       slopeScaledDepthBias_.GetHashCode() ^
			       colorMask_.GetHashCode() ^
			       rasterizerFlags_.GetHashCode();
		}

		/// <summary>
		/// Gets or sets depth bias: operated on whenever the rasterizer converts
		/// depth coordinates from floating point to integer representation.
		/// Computation model is:
		/// </summary>
		/// <remarks>
		/// <para>
		/// n = implementation resolution,
		/// e.g. for a 24 bit fixed point Z buffer, n = 1 / (2 ^ 24).
		/// </para>
		/// <para>
		/// m = max ( abs ( dz / dx ), abs ( dz / dy ) )
		/// </para>
		/// <para>(m = 1 if x, y undefined (i.e. point))</para>
		/// <para>depthBias = depthBias * m * n.</para>
		/// <para>
		/// In English: bias is a function of the depth extent of the pixels'
		/// fragment (2D area in 3D space, a "slope" of the triangle) times the
		/// rasterizer (implementation) resolution.
		/// </para>
		/// <para>
		/// Max depth bias is: depthBias * SlopeScaledDepthBias * n.
		/// </para>
		/// <para>Default is 0.</para>
		/// </remarks>
		public float DepthBias
		{
			get { return depthBias_; }
			set { depthBias_ = value; }
		}

		/// <summary>
		/// Gets or sets the scale for slope sensitive depth bias. For info on the
		/// depth computation model see <see cref="DepthBias"/>. Valid values are in
		/// the range [0.0 .. 16.0].
		/// </summary>
		public float SlopeScaledDepthBias
		{
			get { return slopeScaledDepthBias_; }
			set { slopeScaledDepthBias_ = value; }
		}

		/// <summary>
		/// Gets or sets a mask that can be used to specify which components of
		/// pixel data will be written to the render target. Allows controlling the
		/// writing of data to individual channels within the textures bound to a
		/// render target (similar to DirectX 9).
		/// </summary>
		[Editor( "Gde.Editors.FlagsEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public Engine.Imaging.ColorMask ColorMask
		{
			get { return colorMask_; }
			set { colorMask_ = value; }
		}

		/// <summary>
		/// Gets or sets the raw rasterizer flags. Use strongly typed properties
		/// rather than this whenever possible.
		/// </summary>
		/// <seealso cref="CullMode"/>
		/// <seealso cref="FillMode"/>
		/// <seealso cref="DepthTest"/>
		/// <seealso cref="DepthMask"/>
		[Browsable( false )]
		public RasterizerFlags RasterizerFlags
		{
			// Writing this overwrites CullMode, FillMode, DepthTest and DepthMask together, since
			// all of them are packed into this value.
			get { return rasterizerFlags_; }
			set { rasterizerFlags_ = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating what the cull mode is.
		/// </summary>
		[NonSerializable()]
		public CullMode CullMode
		{
			// Returns the masked bits unshifted, so CullMode values must be defined at their
			// in-place bit positions, as 0x20, 0x40 or 0x60.
			get { return (CullMode)( (int)rasterizerFlags_ & CullModeMask ); }
			// Clears the cull bits, then ORs in the new value masked to them. Example: flags 0x1FF
			// with value 0x20 gives (0x1FF & ~0x60) | 0x20 = 0x1BF. Bits of the value outside 0x60
			// are dropped.
			set { rasterizerFlags_ = (RasterizerFlags)( ( (int)rasterizerFlags_ & ~CullModeMask ) | ( (int)value & CullModeMask ) ); }
		}

		/// <summary>
		/// Gets or sets a value indicating the fill mode.
		/// </summary>
		[NonSerializable()]
		public FillMode FillMode
		{
			get { return (FillMode)( (int)rasterizerFlags_ & FillModeMask ); }
			// FillMode has a single bit, 0x100, so only two distinct fill modes can be stored. Any
			// other bits of the value are discarded.
			set { rasterizerFlags_ = (RasterizerFlags)( ( (int)rasterizerFlags_ & ~FillModeMask ) | ( (int)value & FillModeMask ) ); }
		}

		/// <summary>
		/// Gets or sets whether or not depth testing is enabled.
		/// </summary>
		[NonSerializable()]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool DepthTest
		{
			get { return ( ( rasterizerFlags_ & RasterizerFlags.DepthTest ) != 0 ); }
			set
			{
				// Only the DepthTest bit changes, so the DepthMask bits in the same flags are
				// kept.
				if ( value )
					rasterizerFlags_ |= RasterizerFlags.DepthTest;
				else
					rasterizerFlags_ &= ~RasterizerFlags.DepthTest;
			}
		}

		/// <summary>
		/// Gets or sets the depth mask mode.
		/// </summary>
		[NonSerializable()]
		public DepthMask DepthMask
		{
			get { return (DepthMask)( (int)rasterizerFlags_ & DepthMaskMask ); }
			// Same read-modify-write as CullMode but over 0x3000. DepthMask values must already be
			// shifted into bits 12 and 13.
			set { rasterizerFlags_ = (RasterizerFlags)( ( (int)rasterizerFlags_ & ~DepthMaskMask ) | ( (int)value & DepthMaskMask ) ); }
		}

		/// <summary>
		/// Runs once, before Default is first used. default(RasterizerOptions) has ColorMask and
		/// flags of zero, so only Default writes all channels.
		/// </summary>
		static RasterizerOptions()
		{
			Default = new RasterizerOptions();
			Default.depthBias_ = 0.0f;
			Default.slopeScaledDepthBias_ = 0.0f;
			// Writes all colour channels by default, unlike a zeroed struct.
			Default.colorMask_ = Engine.Imaging.ColorMask.All;
			Default.rasterizerFlags_ = RasterizerFlags.Default;
		}

		private float depthBias_;
		private float slopeScaledDepthBias_;
		private Engine.Imaging.ColorMask colorMask_;
		private RasterizerFlags rasterizerFlags_;
	};
}
