using System;
using System.ComponentModel;
using Engine.Framework;
using Engine.Imaging;

namespace Engine.Graphics
{
	/// <summary>
	/// Specifies options for rendering a scene.
	/// </summary>
	[TypeConverter(typeof(ValueTypeConverter<RenderOptions>))]
	public struct RenderOptions
	{
        /// <summary>
        /// Default render options.
        /// </summary>
        public static readonly RenderOptions Default;
        /// <summary>
        /// These three masks select bit fields inside rasterizerFlags_: 0x60 covers bits 5 and 6
        /// (CullMode), 0x100 covers bit 8 (FillMode), and 0x3000 covers bits 12 and 13 (DepthMask).
        /// The CullMode, FillMode and DepthMask enum values must lie inside these bits, because any
        /// bit outside them is dropped on set and never read back on get.
        /// </summary>
        private const int CullModeMask = 0x60;
        private const int FillModeMask = 0x100;
        private const int DepthMaskMask = 0x3000;
        /// <summary>
        /// All state is held in these value fields, so copying the struct copies every setting. The
        /// equality operators, Equals and GetHashCode each list every field, so a field added here
        /// must be added to all four of them.
        /// </summary>
        private float depthBias_;
        private float slopeScaledDepthBias_;
        private ColorMask colorMask_;
        private RasterizerFlags rasterizerFlags_;
        private float dissolveDistanceFactor_;
        private float lodDistanceFactor_;
        /// <summary>
        /// This is stored as given. Nothing here rejects zero or negative counts.
        /// </summary>
        private int nLightsMax_;
        /// <summary>
        /// The render and layer masks are held as raw ints and cast to and from RenderCategories
        /// and RenderLayers in the properties. Bits with no named enum member are still kept and
        /// compared.
        /// </summary>
        private int renderMask_;
        private int layerMask_;
		private DrawOrder drawOrder_;
        private int reverseOrderLayerMask_;
		private GeometryType geometryType_;
        private RenderFlags renderFlags_;

        /// <summary>
        /// These are the values the type is meant to start from. A value made with new
        /// RenderOptions() or default(RenderOptions) does not get them: all its fields are zero, so
        /// both distance factors are 0, every mask is empty, and every enum holds its zero value.
        /// Start from a copy of Default instead.
        /// </summary>
        static RenderOptions()
        {
            // Default is static readonly, so only this static constructor may set its fields.
            // Elsewhere, assigning through Default.SomeProperty does not compile, and copies of
            // Default are independent values.
            Default = new RenderOptions();
            Default.depthBias_ = 0.0f;
            Default.slopeScaledDepthBias_ = 0.0f;
            Default.colorMask_ = ColorMask.All;
            Default.rasterizerFlags_ = RasterizerFlags.Default;
            Default.dissolveDistanceFactor_ = 1.0f;
            Default.lodDistanceFactor_ = 1.0f;
            Default.nLightsMax_ = 8;
            // The render and layer masks default to 0xFFFF, which sets all 16 low bits, so every
            // category and layer in that range is included.
            Default.renderMask_ = 0xFFFF;
            Default.layerMask_ = 0xFFFF;
            Default.drawOrder_ = DrawOrder.FrontToBack;
            // 0xFF00 sets bits 8 to 15, so by default the upper eight of the sixteen layers are
            // named as reverse-order layers, and the lower eight are not.
            Default.reverseOrderLayerMask_ = 0xFF00;
            Default.geometryType_ = GeometryType.VertexMotion;
            Default.renderFlags_ = RenderFlags.Default;
        }
		
        /// <summary>
        /// Compares two values to determine whether they are equal.
        /// </summary>
        /// <param name="lhs">The first value to compare.</param>
        /// <param name="rhs">The second value to compare.</param>
        /// <returns><c>true</c> if the parameters are equal; otherwise <c>false</c>.</returns>
        public static bool operator ==(RenderOptions lhs, RenderOptions rhs)
        {
            // Every field is compared with ==, so the float fields use IEEE comparison. A value
            // whose bias or factor is NaN is never equal to anything, not even to itself, and 0.0f
            // equals -0.0f.
            return lhs.depthBias_ == rhs.depthBias_ && lhs.slopeScaledDepthBias_ == rhs.slopeScaledDepthBias_ && lhs.colorMask_ == rhs.colorMask_ && lhs.rasterizerFlags_ == rhs.rasterizerFlags_ && lhs.dissolveDistanceFactor_ == rhs.dissolveDistanceFactor_ && lhs.lodDistanceFactor_ == rhs.lodDistanceFactor_ && lhs.nLightsMax_ == rhs.nLightsMax_ && lhs.renderMask_ == rhs.renderMask_ && lhs.layerMask_ == rhs.layerMask_ && lhs.drawOrder_ == rhs.drawOrder_ && lhs.reverseOrderLayerMask_ == rhs.reverseOrderLayerMask_ && lhs.geometryType_ == rhs.geometryType_ && lhs.renderFlags_ == rhs.renderFlags_;
        }

        /// <summary>
        /// Compares two values to determine whether they are inequivalent.
        /// </summary>
        /// <param name="lhs">The first value to compare.</param>
        /// <param name="rhs">The second value to compare.</param>
        /// <returns><c>true</c> if the parameters are not equal; otherwise <c>false</c>.</returns>
        public static bool operator !=(RenderOptions lhs, RenderOptions rhs)
        {
            // This is the exact negation of operator ==, field by field, so a != b is always !(a
            // == b), including when a float field is NaN.
            return lhs.depthBias_ != rhs.depthBias_ || lhs.slopeScaledDepthBias_ != rhs.slopeScaledDepthBias_ || lhs.colorMask_ != rhs.colorMask_ || lhs.rasterizerFlags_ != rhs.rasterizerFlags_ || lhs.dissolveDistanceFactor_ != rhs.dissolveDistanceFactor_ || lhs.lodDistanceFactor_ != rhs.lodDistanceFactor_ || lhs.nLightsMax_ != rhs.nLightsMax_ || lhs.renderMask_ != rhs.renderMask_ || lhs.layerMask_ != rhs.layerMask_ || lhs.drawOrder_ != rhs.drawOrder_ || lhs.reverseOrderLayerMask_ != rhs.reverseOrderLayerMask_ || lhs.geometryType_ != rhs.geometryType_ || lhs.renderFlags_ != rhs.renderFlags_;
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="other">An object.</param>
        /// <returns>true if this instance and other are the same type and represent the same value; otherwise, false.</returns>
        public override bool Equals(object other)
        {
            // Boxed RenderOptions values match here. Null and every other type fall through to
            // false.
            if (other is RenderOptions)
            {
                RenderOptions render_opts = (RenderOptions)other;
                // The field comparisons here match operator ==. If one of them changes, the other
                // must change with it, or Equals and == will disagree.
                return depthBias_ == render_opts.depthBias_ && slopeScaledDepthBias_ == render_opts.slopeScaledDepthBias_ && colorMask_ == render_opts.colorMask_ && rasterizerFlags_ == render_opts.rasterizerFlags_ && dissolveDistanceFactor_ == render_opts.dissolveDistanceFactor_ && lodDistanceFactor_ == render_opts.lodDistanceFactor_ && nLightsMax_ == render_opts.nLightsMax_ && renderMask_ == render_opts.renderMask_ && layerMask_ == render_opts.layerMask_ && drawOrder_ == render_opts.drawOrder_ && reverseOrderLayerMask_ == render_opts.reverseOrderLayerMask_ && geometryType_ == render_opts.geometryType_ && renderFlags_ == render_opts.renderFlags_;
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // XOR combines the field hashes, so two fields with the same hash cancel each other
            // out. In Default, renderMask_ and layerMask_ are both 0xFFFF, so their int hashes XOR
            // to 0 and contribute nothing. Likewise, swapping the values of those two fields gives
            // the same hash. Equal values still always hash equally, because every field compared
            // for equality is included here.
            return depthBias_.GetHashCode() ^ slopeScaledDepthBias_.GetHashCode() ^ colorMask_.GetHashCode() ^ rasterizerFlags_.GetHashCode() ^ dissolveDistanceFactor_.GetHashCode() ^ lodDistanceFactor_.GetHashCode() ^ nLightsMax_.GetHashCode() ^ renderMask_.GetHashCode() ^ layerMask_.GetHashCode() ^ drawOrder_.GetHashCode() ^ reverseOrderLayerMask_.GetHashCode() ^ geometryType_.GetHashCode() ^ renderFlags_.GetHashCode();
        }


        /// <summary>
        /// Gets or sets the depth bias.
        /// </summary>
        [Category("Rasterization")]
        public float DepthBias
        {
            get
            {
                return this.depthBias_;
            }
            set
            {
                this.depthBias_ = value;
            }
        }

        /// <summary>
        /// Gets or sets the slope scaled depth bias.
        /// </summary>
        [Category("Rasterization")]
        public float SlopeScaledDepthBias
        {
            get
            {
                return this.slopeScaledDepthBias_;
            }
            set
            {
                this.slopeScaledDepthBias_ = value;
            }
        }

        /// <summary>
        /// Gets or sets the color channel masks.
        /// </summary>
        /// <remarks>
        /// Specifies write access permission for each color channel.
        /// </remarks>
        [Category("Rasterization"), Editor("Gde.Editors.FlagsEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public ColorMask ColorMask
        {
            get
            {
                return this.colorMask_;
            }
            set
            {
                this.colorMask_ = value;
            }
        }

        /// <summary>
        /// Gets or sets the rasterization flags.
        /// </summary>
        /// <remarks>
        /// Rasterization flags are composed of the following fields:
        /// <list type="bullet">
        /// <item><term>CullMode</term><description>
        /// Specifies a polygon culling mode.
        /// </description></item>
        /// <item><term>FillMode</term><description>
        /// Specifies a polygon fill mode.
        /// </description></item>
        /// <item><term>DepthTest</term><description>
        /// Enables or disables depth buffer test.
        /// </description></item>
        /// <item><term>DepthMask</term><description>
        /// Specifies write access permission for the depth bit planes.
        /// </description></item>
        /// </list>
        /// </remarks>
        [Browsable(false)]
        public RasterizerFlags RasterizerFlags
        {
            get
            {
                return this.rasterizerFlags_;
            }
            set
            {
                // Assigning here replaces the CullMode, FillMode, DepthTest and DepthMask fields
                // all at once, because all four views decode this one value.
                this.rasterizerFlags_ = value;
            }
        }

        /// <summary>
        /// Gets or sets a polygon culling mode.
        /// </summary>
        [Category("Rasterization"), NonSerializable]
        public CullMode CullMode
        {
            get
            {
                // This getter returns only the cull bits, with their original position kept. For
                // example, flags 0x5F give 0x5F & 0x60 = 0x40.
                return (CullMode)((int)this.rasterizerFlags_ & CullModeMask);
            }
            set
            {
                // The setter clears the cull bits and then ORs in the masked value, so the other
                // rasterizer fields are kept. For example, flags 0x1F with value 0x40 give (0x1F &
                // ~0x60) | 0x40 = 0x5F. As with every setter here, this changes only this copy of
                // the struct, so a value read from a collection or another property has to be
                // written back.
                this.rasterizerFlags_ = (RasterizerFlags)(((int)this.rasterizerFlags_ & ~CullModeMask) | ((int)value & CullModeMask));
            }
        }
 
        /// <summary>
        /// Gets or sets a polygon fill mode.
        /// </summary>
        [Category("Rasterization"), NonSerializable]
        public FillMode FillMode
        {
            get
            {
                // The fill mode is a single bit, so this returns either 0 or 0x100.
                return (FillMode)((int)this.rasterizerFlags_ & FillModeMask);
            }
            set
            {
                // The setter clears bit 8 and then takes only bit 8 of the value. All other
                // rasterizer bits are left unchanged.
                this.rasterizerFlags_ = (RasterizerFlags)(((int)this.rasterizerFlags_ & ~FillModeMask) | ((int)value & FillModeMask));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether depth buffer test is enabled.
        /// </summary>
        [Category("Rasterization"), NonSerializable, Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool DepthTest
        {
            get
            {
                // Only the DepthTest bit is tested, so the result does not depend on the other
                // rasterizer fields.
                return (this.rasterizerFlags_ & RasterizerFlags.DepthTest) != 0;
            }
            set
            {
                // The setter sets or clears just the DepthTest bit. The cull, fill and depth-mask
                // fields sharing rasterizerFlags_ stay as they were.
                if (value)
                {
                    this.rasterizerFlags_ |= RasterizerFlags.DepthTest;
                }
                else
                {
                    this.rasterizerFlags_ &= ~RasterizerFlags.DepthTest;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating depth bit planes access permission.
        /// </summary>
        [Category("Rasterization"), NonSerializable]
        public DepthMask DepthMask
        {
            get
            {
                // This returns bits 12 and 13 in place. For example, flags 0x3020 give 0x3000.
                return (DepthMask)((int)this.rasterizerFlags_ & DepthMaskMask);
            }
            set
            {
                // The setter clears bits 12 and 13 and then ORs in the masked value. For example,
                // flags 0x3020 with value 0x1000 give (0x3020 & ~0x3000) | 0x1000 = 0x1020.
                this.rasterizerFlags_ = (RasterizerFlags)(((int)this.rasterizerFlags_ & ~DepthMaskMask) | ((int)value & DepthMaskMask));
            }
        }

        /// <summary>
        /// Gets or sets the dissolve distance factor.
        /// </summary>
        [Category("Level of Detail")]
        public float DissolveDistanceFactor
        {
            get
            {
                return this.dissolveDistanceFactor_;
            }
            set
            {
                // This factor is stored unchecked. Default uses 1.0, while a zero-initialised
                // value holds 0.
                this.dissolveDistanceFactor_ = value;
            }
        }

        /// <summary>
        /// Gets or sets the level of detail distance factor.
        /// </summary>
        [Category("Level of Detail")]
        public float LodDistanceFactor
        {
            get
            {
                return this.lodDistanceFactor_;
            }
            set
            {
                // This factor is stored unchecked. Default uses 1.0, while a zero-initialised
                // value holds 0.
                this.lodDistanceFactor_ = value;
            }
        }

		/// <summary>
        /// Gets or sets the maximum number of lights that are processed concurrently.
		/// </summary>
        [Category("Level of Detail"), Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public int MaxNumberOfLights
		{
			get
			{
                return this.nLightsMax_;
			}
			set
			{
                // Default sets this to 8. A zero-initialised value holds 0, and no range is
                // enforced here.
                this.nLightsMax_ = value;
			}
		}

        /// <summary>
        /// Gets or sets a mask to include or exclude categorized surface geometries.
        /// </summary>
        [Category("Geometry"), Editor("Gde.Editors.FlagsEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public RenderCategories RenderMask
		{
			get
			{
                // The raw int is cast back to the enum, so undefined bits come through unchanged.
                return (RenderCategories)this.renderMask_;
			}
			set
			{
                // The enum is cast to int, so all of its bits are stored, including ones with no
                // named member.
                this.renderMask_ = (int)value;
			}
		}
		
        /// <summary>
        /// Gets or sets a mask to include surface geometries placed on a specific layer.
        /// </summary>
        [Category("Geometry"), Editor("Gde.Editors.FlagsEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public RenderLayers LayerMask
        {
            get
            {
                // The raw int is cast back to RenderLayers, bits included.
                return (RenderLayers)this.layerMask_;
            }
            set
            {
                // The enum is stored as an int. Every bit of the enum is kept, so the mask is not
                // limited to the 16 bits set in Default.
                this.layerMask_ = (int)value;
            }
        }

        /// <summary>
        /// Gets or sets the draw order by which a renderer submits renderables to the pipeline.
        /// </summary>
        [Category("Geometry")]
        public DrawOrder DrawOrder
        {
            get
            {
                return this.drawOrder_;
            }
            set
            {
                this.drawOrder_ = value;
            }
        }
 
        /// <summary>
        /// Gets or sets a mask to specify surface geometries that are submitted in back to front order.
        /// </summary>
        [Category("Geometry")]
        public RenderLayers ReverseOrderLayerMask
        {
            get
            {
                // This shares the RenderLayers type with LayerMask, so the same bit names one
                // layer in both masks.
                return (RenderLayers)this.reverseOrderLayerMask_;
            }
            set
            {
                // The value is stored as a raw int. No check against LayerMask is made, so a layer
                // may be named here while being excluded there.
                this.reverseOrderLayerMask_ = (int)value;
            }
        }

        /// <summary>
        /// Gets or sets the collections of surface geometry types to process.
        /// </summary>
		[Category("Geometry")]
        public GeometryType GeometryType
		{
			get
			{
                return this.geometryType_;
			}
			set
			{
                this.geometryType_ = value;
			}
		}

        /// <summary>
        /// Gets or sets options that control how a renderer executes rendering pipelines.
        /// </summary>
        /// <remarks>
        /// Pipeline control flags are composed of the following fields:
        /// <list type="bullet">
        /// <item><term>AutoFaceWinding</term><description>
        /// Changes polygon winding in response to transform operations.
        /// </description></item>
        /// <item><term>ClipPlaneShearing</term><description>
        /// Allows shearing transformation on user-clip planes.
        /// </description></item>
        /// <item><term>LayeredRendering</term><description>
        /// Indicates whether layered rendering is enabled.
        /// </description></item>
        /// <item><term>EnablePreProcess</term><description>
        /// Enables or disables the preprocess function.
        /// </description></item>
        /// <item><term>EnablePostProcess</term><description>
        /// Enables or disables the postprocess function.
        /// </description></item>
        /// <item><term>EnableModifiers</term><description>
        /// Enables or disables world transformation, colorization and dissolving.
        /// </description></item>
        /// <item><term>EnableFog</term><description>
        /// Enables or disables fog blending.
        /// </description></item>
        /// <item><term>EnableLighting</term><description>
        /// Enables or disables lighting.
        /// </description></item>
        /// <item><term>EnableAmbientTerm</term><description>
        /// Enables or disables the ambient lighting term.
        /// </description></item>
        /// <item><term>EnableDiffuseTerm</term><description>
        /// Enables or disables the diffuse lighting term.
        /// </description></item>
        /// <item><term>EnableSpecularTerm</term><description>
        /// Enables or disables the specular lighting term.
        /// </description></item>
        /// <item><term>EnableEmissiveTerm</term><description>
        /// Enables or disables the emissive lighting term.
        /// </description></item>
        /// <item><term>EnableTexturing</term><description>
        /// Enables or disables texture functions.
        /// </description></item>
        /// <item><term>EnableShaders</term><description>
        /// Enables or disables surface shaders.
        /// </description></item>
        /// <item><term>EnableShadowMapping</term><description>
        /// Enables or disables shadow mapping.
        /// </description></item>
        /// <item><term>EnableNormalMapping</term><description>
        /// Enables or disables normal mapping.
        /// </description></item>
        /// </list>
        /// </remarks>
        [Browsable(false)]
        public RenderFlags RenderFlags
        {
            get
            {
                return this.renderFlags_;
            }
            set
            {
                // Assigning here replaces every switch that the boolean properties below read and
                // write, since all of them decode this single value.
                this.renderFlags_ = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether renderer changes winding direction of polygons in response to transform operations.
        /// </summary>
        [Category("Rasterization"), NonSerializable, Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool AutoFaceWinding
        {
            get
            {
                // Each boolean below tests one RenderFlags bit, so the result depends on that bit
                // alone. These properties keep no state of their own; their values are stored
                // through RenderFlags.
                return (this.renderFlags_ & RenderFlags.AutoFaceWinding) != 0;
            }
            set
            {
                // Each boolean setter below changes only its own bit with |= or &= ~, so the other
                // render flags are kept. For example, clearing one bit from flags 0b0110 where
                // that bit is 0b0010 gives 0b0100.
                if (value)
                {
                    this.renderFlags_ |= RenderFlags.AutoFaceWinding;
                }
                else
                {
                    this.renderFlags_ &= ~RenderFlags.AutoFaceWinding;
                }
            }
        }
		
        /// <summary>
        /// Gets or sets a value indicating whether shearing transformation is allowed on user-clip planes.
        /// </summary>
        [Category("Rasterization"), NonSerializable, Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool ClipPlaneShearing
        {
            get
            {
                return (this.renderFlags_ & RenderFlags.ClipPlaneShearing) != 0;
            }
            set
            {
                if (value)
                {
                    this.renderFlags_ |= RenderFlags.ClipPlaneShearing;
                }
                else
                {
                    this.renderFlags_ &= ~RenderFlags.ClipPlaneShearing;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether layered rendering is enabled.
        /// </summary>
        [Category("Geometry"), NonSerializable, Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool LayeredRendering
        {
            get
            {
                return (this.renderFlags_ & RenderFlags.LayeredRendering) != 0;
            }
            set
            {
                if (value)
                {
                    this.renderFlags_ |= RenderFlags.LayeredRendering;
                }
                else
                {
                    this.renderFlags_ &= ~RenderFlags.LayeredRendering;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether preprocess function is enabled.
        /// </summary>
        [Category("Shading"), NonSerializable, Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool PreProcessEnabled
        {
            get
            {
                // Only the EnablePreProcess bit is tested.
                return (this.renderFlags_ & RenderFlags.EnablePreProcess) != 0;
            }
            set
            {
                if (value)
                {
                    this.renderFlags_ |= RenderFlags.EnablePreProcess;
                }
                else
                {
                    this.renderFlags_ &= ~RenderFlags.EnablePreProcess;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether postprocess function is enabled.
        /// </summary>
        [Category("Shading"), NonSerializable, Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool PostProcessEnabled
        {
            get
            {
                return (this.renderFlags_ & RenderFlags.EnablePostProcess) != 0;
            }
            set
            {
                if (value)
                {
                    this.renderFlags_ |= RenderFlags.EnablePostProcess;
                }
                else
                {
                    this.renderFlags_ &= ~RenderFlags.EnablePostProcess;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether world transformation, colorization and dissolving are enabled.
        /// </summary>
        [Category("Geometry"), NonSerializable, Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool ModifiersEnabled
        {
            get
            {
                return (this.renderFlags_ & RenderFlags.EnableModifiers) != 0;
            }
            set
            {
                if (value)
                {
                    this.renderFlags_ |= RenderFlags.EnableModifiers;
                }
                else
                {
                    this.renderFlags_ &= ~RenderFlags.EnableModifiers;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether fog blending is enabled.
        /// </summary>
        [Category("Shading"), NonSerializable, Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool FogEnabled
        {
            get
            {
                return (this.renderFlags_ & RenderFlags.EnableFog) != 0;
            }
            set
            {
                if (value)
                {
                    this.renderFlags_ |= RenderFlags.EnableFog;
                }
                else
                {
                    this.renderFlags_ &= ~RenderFlags.EnableFog;
                }
            }
        }
		
        /// <summary>
        /// Gets or sets a value indicating whether lighting is enabled.
        /// </summary>
        [Category("Shading"), NonSerializable, Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool LightingEnabled
        {
            get
            {
                // LightingEnabled is its own bit. Turning it on or off does not touch the ambient,
                // diffuse, specular or emissive bits, which keep their values.
                return (this.renderFlags_ & RenderFlags.EnableLighting) != 0;
            }
            set
            {
                if (value)
                {
                    this.renderFlags_ |= RenderFlags.EnableLighting;
                }
                else
                {
                    this.renderFlags_ &= ~RenderFlags.EnableLighting;
                }
            }
        }
		
        /// <summary>
        /// Gets or sets a value indicating ambient lighting enablement.
        /// </summary>
        [Category("Shading"), NonSerializable, Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool AmbientTermEnabled
        {
            get
            {
                // The ambient, diffuse, specular and emissive bits are stored apart from
                // EnableLighting, and they are kept when lighting is toggled.
                return (this.renderFlags_ & RenderFlags.EnableAmbientTerm) != 0;
            }
            set
            {
                if (value)
                {
                    this.renderFlags_ |= RenderFlags.EnableAmbientTerm;
                }
                else
                {
                    this.renderFlags_ &= ~RenderFlags.EnableAmbientTerm;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating diffuse lighting enablement.
        /// </summary>
        [Category("Shading"), NonSerializable, Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool DiffuseTermEnabled
        {
            get
            {
                return (this.renderFlags_ & RenderFlags.EnableDiffuseTerm) != 0;
            }
            set
            {
                if (value)
                {
                    this.renderFlags_ |= RenderFlags.EnableDiffuseTerm;
                }
                else
                {
                    this.renderFlags_ &= ~RenderFlags.EnableDiffuseTerm;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating specular lighting enablement.
        /// </summary>
        [Category("Shading"), NonSerializable, Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool SpecularTermEnabled
        {
            get
            {
                return (this.renderFlags_ & RenderFlags.EnableSpecularTerm) != 0;
            }
            set
            {
                if (value)
                {
                    this.renderFlags_ |= RenderFlags.EnableSpecularTerm;
                }
                else
                {
                    this.renderFlags_ &= ~RenderFlags.EnableSpecularTerm;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating emissive component lighting enablement.
        /// </summary>
        [Category("Shading"), NonSerializable, Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool EmissiveTermEnabled
        {
            get
            {
                return (this.renderFlags_ & RenderFlags.EnableEmissiveTerm) != 0;
            }
            set
            {
                if (value)
                {
                    this.renderFlags_ |= RenderFlags.EnableEmissiveTerm;
                }
                else
                {
                    this.renderFlags_ &= ~RenderFlags.EnableEmissiveTerm;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether texture functions are enabled.
        /// </summary>
        [Category("Shading"), NonSerializable, Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool TexturingEnabled
        {
            get
            {
                return (this.renderFlags_ & RenderFlags.EnableTexturing) != 0;
            }
            set
            {
                if (value)
                {
                    this.renderFlags_ |= RenderFlags.EnableTexturing;
                }
                else
                {
                    this.renderFlags_ &= ~RenderFlags.EnableTexturing;
                }
            }
        }
		
        /// <summary>
        /// Gets or sets a value indicating whether surface shaders are enabled.
        /// </summary>
        [Category("Shading"), NonSerializable, Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool ShadersEnabled
        {
            get
            {
                // Only the EnableShaders bit is read. Texturing, shadow mapping and normal mapping
                // are separate bits and are not implied by it.
                return (this.renderFlags_ & RenderFlags.EnableShaders) != 0;
            }
            set
            {
                if (value)
                {
                    this.renderFlags_ |= RenderFlags.EnableShaders;
                }
                else
                {
                    this.renderFlags_ &= ~RenderFlags.EnableShaders;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether shadow mapping is enabled.
        /// </summary>
        [Category("Shading"), NonSerializable, Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool ShadowMappingEnabled
        {
            get
            {
                return (this.renderFlags_ & RenderFlags.EnableShadowMapping) != 0;
            }
            set
            {
                if (value)
                {
                    this.renderFlags_ |= RenderFlags.EnableShadowMapping;
                }
                else
                {
                    this.renderFlags_ &= ~RenderFlags.EnableShadowMapping;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether normal mapping is enabled.
        /// </summary>
        [Category("Shading"), NonSerializable, Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool NormalMappingEnabled
        {
            get
            {
                return (this.renderFlags_ & RenderFlags.EnableNormalMapping) != 0;
            }
            set
            {
                if (value)
                {
                    this.renderFlags_ |= RenderFlags.EnableNormalMapping;
                }
                else
                {
                    this.renderFlags_ &= ~RenderFlags.EnableNormalMapping;
                }
            }
        }
    }
}
