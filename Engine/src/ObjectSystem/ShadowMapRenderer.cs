/*
 * Renders a depth-only shadow map for the Light that is the game object's spatial object, and
 * keeps that light's shadow settings in sync with this component. On load, outside design mode, a
 * square depth render target is built and attached to a framebuffer. The map is rebuilt when its
 * size or format changes. Whenever the game object or its spatial object changes, the map, the
 * shadow area, the depth range and the receiver mask are pushed to the light. In each pre-render,
 * a directional light gets a shadow region from the camera frustum, cut off at a maximum distance.
 * That region can move the light and fit its shadow volume. The shadow casters are then drawn into
 * the framebuffer with fixed depth biases and back-face culling.
 */
using System.ComponentModel;
using Engine;
using Engine.Graphics;
using Engine.FileSystem;
using Engine.Math;
using Engine.Framework;
using Engine.Imaging;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Renders shadow map for a light.
	/// </summary>
	[GameObjectComponent]
	[Category( "Graphics" )]
	public class ShadowMapRenderer : Component
	{
		/// <summary>
		/// Fixed values copied into the render options each time the casters are drawn.
		/// </summary>
		const float depthBias = 8.0f;
		const float slopeScaledDepthBias = 8.0f;
		const CullMode cullMode = CullMode.Back;

		bool enabled = true;

		int shadowMapSize = 1024;
		DepthStencilFormat shadowMapFormat = DepthStencilFormat.Depth16;
		/// <summary>
		/// Either created here by UpdateShadowMap, or held while it reports an owner, in which case
		/// this component does not dispose it.
		/// </summary>
		RenderTargetMap shadowMap;

		bool autoLightPosition;
		bool autoLightViewFrustum;

		float shadowAreaSize = 100.0f;
		float minShadowDepth = 1.0f;
		float maxShadowDepth = 100.0f;
		float maxDistanceFromCamera = 100.0f;

		RenderCategories shadowCasterCategory = RenderCategories.CastShadows;
		RenderCategories shadowReceiverCategory = RenderCategories.ReceiveShadows;

		bool layeredRendering;

		RenderLayers layerMask = RenderLayers.PrePreOpaque | RenderLayers.PreOpaque |
			RenderLayers.Opaque | RenderLayers.PostOpaque | RenderLayers.PostPostOpaque;

		string shaderPath;
		string shaderTechniqueName;
		Shader shader;

		/// <summary>
		/// These are reused every frame, and cleared rather than reallocated. The local copy holds
		/// the region expressed in the light's frame.
		/// </summary>
		ConvexPolyhedron shadowRegion;
		ConvexPolyhedron localShadowRegion;
		Framebuffer framebuffer;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( framebuffer != null )
				{
					framebuffer.Dispose();
					framebuffer = null;
				}

				if( localShadowRegion != null )
				{
					localShadowRegion.Dispose();
					localShadowRegion = null;
				}
				if( shadowRegion != null )
				{
					shadowRegion.Dispose();
					shadowRegion = null;
				}

				if( shader != null )
				{
					shader.Dispose();
					shader = null;
				}

				// A map that reports an owner is only released here, not disposed.
				if( shadowMap != null && !shadowMap.HasOwner )
				{
					shadowMap.Dispose();
					shadowMap = null;
				}
				shadowMap = null;

				shaderPath = null;
				shaderTechniqueName = null;
			}

			base.Dispose( disposing );
		}

		[Category( "Appearance" ), DefaultValue( true ), Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool Enabled
		{
			get { return enabled; }
			set
			{
				if( enabled != value )
				{
					enabled = value;

					// A disabled renderer hands the light a null map, while keeping its own map so
					// that enabling it again restores the map.
					if( GameObject != null && GameObject.SpatialObject is Light )
						( (Light)GameObject.SpatialObject ).ShadowMap = enabled ? shadowMap : null;
				}
			}
		}

		[Browsable( false )]
		[NonSerializable]
		public RenderTargetMap ShadowMap
		{
			get { return shadowMap; }
		}

		[Category( "Shadow Map" )]
		public int ShadowMapSize
		{
			get { return shadowMapSize; }
			set
			{
				// Negative values are clamped to zero before they are compared, so -5 is stored as
				// 0. If the size is already 0, nothing happens. A size of 0 makes UpdateShadowMap
				// produce no map.
				if( shadowMapSize != System.Math.Max( value, 0 ) )
				{
					shadowMapSize = System.Math.Max( value, 0 );

					// While not loaded or in design mode, only the value is stored. OnLoad builds
					// the map later.
					if( IsLoaded && !DesignMode )
						UpdateShadowMap();

					if( GameObject != null && GameObject.SpatialObject is Light )
						( (Light)GameObject.SpatialObject ).ShadowMap = enabled ? shadowMap : null;
				}
			}
		}

		[Category( "Shadow Map" )]
		public DepthStencilFormat ShadowMapFormat
		{
			get { return shadowMapFormat; }
			set
			{
				if( shadowMapFormat != value )
				{
					shadowMapFormat = value;

					if( IsLoaded && !DesignMode )
						UpdateShadowMap();

					if( GameObject != null && GameObject.SpatialObject is Light )
						( (Light)GameObject.SpatialObject ).ShadowMap = enabled ? shadowMap : null;
				}
			}
		}

		[Category( "Light View Frustum" ), Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool AutoLightPosition
		{
			get { return autoLightPosition; }
			set { autoLightPosition = value; }
		}

		[Category( "Light View Frustum" ), Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool AutoLightViewFrustum
		{
			get { return autoLightViewFrustum; }
			set { autoLightViewFrustum = value; }
		}

		[Category( "Light View Frustum" )]
		public float ShadowAreaSize
		{
			get { return shadowAreaSize; }
			set
			{
				// The square area is used for both the shadow width and the shadow height of the
				// light. For example, 100 gives a 100 by 100 area.
				shadowAreaSize = System.Math.Max( value, 0 );
				if( GameObject != null && GameObject.SpatialObject is Light )
				{
					( (Light)GameObject.SpatialObject ).ShadowWidth = shadowAreaSize;
					( (Light)GameObject.SpatialObject ).ShadowHeight = shadowAreaSize;
				}
			}
		}

		[Category( "Light View Frustum" )]
		public float MinShadowDepth
		{
			get { return minShadowDepth; }
			set
			{
				minShadowDepth = value;

				if( GameObject != null && GameObject.SpatialObject is Light )
					( (Light)GameObject.SpatialObject ).MinShadowDepth = minShadowDepth;
			}
		}

		[Category( "Light View Frustum" )]
		public float MaxShadowDepth
		{
			get { return maxShadowDepth; }
			set
			{
				maxShadowDepth = value;

				if( GameObject != null && GameObject.SpatialObject is Light )
					( (Light)GameObject.SpatialObject ).MaxShadowDepth = maxShadowDepth;
			}
		}

		[Category( "Appearance" )]
		public float MaxDistanceFromCamera
		{
			get { return maxDistanceFromCamera; }
			// Clamped at zero. It caps the far plane of the camera frustum used to build the
			// shadow region.
			set { maxDistanceFromCamera = System.Math.Max( value, 0 ); }
		}

		[Category( "Appearance" )]
		[DefaultValue( RenderCategories.CastShadows )]
		[Editor( "Gde.Editors.FlagsEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public RenderCategories ShadowCasterCategory
		{
			get { return shadowCasterCategory; }
			set { shadowCasterCategory = value; }
		}

		[Category( "Appearance" )]
		[DefaultValue( RenderCategories.ReceiveShadows )]
		[Editor( "Gde.Editors.FlagsEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public RenderCategories ShadowReceiverCategory
		{
			get { return shadowReceiverCategory; }
			set
			{
				if( shadowReceiverCategory != value )
				{
					shadowReceiverCategory = value;
					if( GameObject != null && GameObject.SpatialObject is Light )
						( ( Light )GameObject.SpatialObject ).ShadowRenderMask = ( int )shadowReceiverCategory;
				}
			}
		}

		[Category( "Appearance" ), DefaultValue( false )]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool LayeredRendering
		{
			get { return layeredRendering; }
			set { layeredRendering = value; }
		}

		[Category( "Appearance" )]
		[DefaultValue( RenderLayers.PrePreOpaque | RenderLayers.PreOpaque | RenderLayers.Opaque | RenderLayers.PostOpaque | RenderLayers.PostPostOpaque )]
		[Editor( "Gde.Editors.FlagsEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public RenderLayers LayerMask
		{
			get { return layerMask; }
			set { layerMask = value; }
		}

		[Category( "Material" )]
		[ShaderPath]
		[DefaultValue( null )]
		[DisplayName( "Shader" )]
		[Editor( "Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public string ShaderPath
		{
			get { return shaderPath; }
			set
			{
				if( shaderPath != value )
				{
					if( shader != null )
					{
						shader.Dispose();
						shader = null;
					}

					shaderPath = value;

					if( !string.IsNullOrEmpty( shaderPath ) )
					{
						// This shader is passed to Scene.Render when the casters are drawn. When
						// it is null, null is passed.
						shader = new Shader( shaderPath );
						shader.TechniqueName = shaderTechniqueName;
					}
				}
			}
		}

		[DefaultValue( null )]
		[Category( "Material" )]
		[DisplayName( "ShaderTechnique" )]
		public string ShaderTechniqueName
		{
			get { return shaderTechniqueName; }
			set
			{
				shaderTechniqueName = value;
				if( shader != null )
					shader.TechniqueName = shaderTechniqueName;
			}
		}

		[Browsable( false )]
		[NonSerializable]
		public Shader Shader
		{
			get { return shader; }
		}

		protected override void OnLoad( LoadEventArgs e )
		{
			base.OnLoad( e );

			if( !e.DesignMode )
			{
				// In design mode no map or framebuffer is built, so OnPreRender skips all shadow
				// rendering.
				UpdateShadowMap();

				if( GameObject != null && GameObject.SpatialObject is Light )
					( (Light)GameObject.SpatialObject ).ShadowMap = enabled ? shadowMap : null;
			}
		}

		protected override void OnGameObjectChanged( System.EventArgs e )
		{
			base.OnGameObjectChanged( e );

			if( GameObject != null && GameObject.SpatialObject is Light )
			{
				// If the current map reports an owner, a new map is built. The owned one is
				// dropped rather than disposed.
				if( IsLoaded && !DesignMode && shadowMap != null && shadowMap.HasOwner )
					UpdateShadowMap();

				// The light gets every stored setting at once, because it may be a different light
				// from the one the setters last wrote to.
				Light light = (Light)GameObject.SpatialObject;
				light.ShadowMap = enabled ? shadowMap : null;
				light.ShadowWidth = shadowAreaSize;
				light.ShadowHeight = shadowAreaSize;
				light.MinShadowDepth = minShadowDepth;
				light.MaxShadowDepth = maxShadowDepth;
				light.ShadowRenderMask = (int)shadowReceiverCategory;
			}
		}

		protected override void OnGameObjectSpatialObjectChanged( System.EventArgs e )
		{
			base.OnGameObjectSpatialObjectChanged( e );

			if( GameObject != null && GameObject.SpatialObject is Light )
			{
				if( IsLoaded && !DesignMode && shadowMap != null && shadowMap.HasOwner )
					UpdateShadowMap();

				Light light = (Light)GameObject.SpatialObject;
				light.ShadowMap = enabled ? shadowMap : null;
				light.ShadowWidth = shadowAreaSize;
				light.ShadowHeight = shadowAreaSize;
				light.MinShadowDepth = minShadowDepth;
				light.MaxShadowDepth = maxShadowDepth;
				light.ShadowRenderMask = (int)shadowReceiverCategory;
			}
		}

		protected override void OnPreRender( RenderEventArgs e )
		{
			base.OnPreRender( e );

			// Rendering needs a map and a framebuffer, which only exist after UpdateShadowMap,
			// plus a world and a light.
			if( enabled && shadowMap != null && framebuffer != null && GameWorld != null && GameObject != null && GameObject.SpatialObject is Light )
			{
				Light light = (Light)GameObject.SpatialObject;

				//clear shadow regions
				if( shadowRegion != null )
					shadowRegion.Clear();
				if( localShadowRegion != null )
					localShadowRegion.Clear();

				//auto light shadow region and frustum
				if( light.LightType == LightType.Directional )
				{
					ViewFrustum viewFrustum = e.Camera.ViewFrustum;
					// For example, a camera far plane of 1000 with a maxDistanceFromCamera of 100
					// gives a far plane of 100. This limits the shadowed area to what lies near
					// the camera.
					viewFrustum.Far = System.Math.Min( viewFrustum.Far, maxDistanceFromCamera );

					if( shadowRegion == null )
						shadowRegion = new ConvexPolyhedron();
					light.ComputeShadowRegion( viewFrustum, shadowRegion );

					if( !shadowRegion.IsEmpty )
					{
						//light position
						if( autoLightPosition )
						{
							if( localShadowRegion == null )
								localShadowRegion = new ConvexPolyhedron();
							localShadowRegion.Assign( shadowRegion );
							// Only the rotation part of the inverse transform is applied. The
							// region's centre is found along the light's own X and Y axes, its Z
							// is set to zero, and the result is rotated back. This places the
							// light over the region's centre.
							localShadowRegion.Transform( light.InverseWorldTransformation.Basis );
							AxisAlignedBox localShadowRegionAabb = localShadowRegion.ComputeAxisAlignedBoundingBox();
							Vector3 localShadowCenter = localShadowRegionAabb.Center;
							Vector3 position = new Vector3( localShadowCenter.X, localShadowCenter.Y, 0.0f );
							light.Position = Vector3.Transform( position, light.WorldTransformation.Basis );
						}

						//light view frustum
						if( autoLightViewFrustum )
						{
							// This step runs after the position step, so it reads the light's
							// transformation after any move.
							if( localShadowRegion == null )
								localShadowRegion = new ConvexPolyhedron();
							localShadowRegion.Assign( shadowRegion );
							// Here the full inverse transform is used, so the box is measured from
							// the light's current position. For example, a box of 40 by 30 by 200
							// sets the width to 40 and the height to 30, and sets the depth to the
							// box's far extent from the light, capped at maxShadowDepth.
							localShadowRegion.Transform( light.InverseWorldTransformation );
							AxisAlignedBox localShadowRegionAabb = localShadowRegion.ComputeAxisAlignedBoundingBox();
							Vector3 localShadowDims = localShadowRegionAabb.Dimensions;
							light.ShadowWidth = localShadowDims.X;
							light.ShadowHeight = localShadowDims.Y;
							light.MinShadowDepth = minShadowDepth;
							light.MaxShadowDepth = System.Math.Min( localShadowRegionAabb.Center.Z + localShadowDims.Z * 0.5f, maxShadowDepth );
						}
					}
					else
					{
						if( autoLightViewFrustum )
						{
							// With an empty region, the shadow width and height are set to zero,
							// and the depth range falls back to the stored values.
							light.ShadowWidth = 0.0f;
							light.ShadowHeight = 0.0f;
							light.MinShadowDepth = minShadowDepth;
							light.MaxShadowDepth = maxShadowDepth;
						}
					}
				}

				//set shadow map framebuffer
				Framebuffer oldFramebuffer = e.Renderer.Framebuffer;
				e.Renderer.Framebuffer = framebuffer;
				try
				{
					// The framebuffer has only a depth buffer, so the clear passes ColorMask.None
					// and resets depth.
					e.Renderer.ClearBuffers( ColorMask.None, Color4.TransparentBlack, true );

					//render
					if( shadowRegion != null && !shadowRegion.IsEmpty )
					{
						// The per-frame options are started from the incoming ones, and only the
						// caster-specific fields are replaced.
						RenderOptions renderOptions = e.RenderOptions;
						renderOptions.RenderMask = shadowCasterCategory;
						renderOptions.LayerMask = layerMask;
						renderOptions.ColorMask = ColorMask.None;
						// Layered rendering selects the linear depth channel and the thickness
						// flag. Otherwise the regular depth channel is written with no extra
						// flags.
						renderOptions.DepthMask = layeredRendering ? DepthMask.LinearChannel : DepthMask.RegularChannel;
						renderOptions.DepthBias = depthBias;
						renderOptions.SlopeScaledDepthBias = slopeScaledDepthBias;
						renderOptions.CullMode = cullMode;
						renderOptions.RenderFlags = layeredRendering ? RenderFlags.EnableShadowCasterModeTickness : RenderFlags.None;

						GameWorld.Scene.Render( e.Renderer, light, null, shader, renderOptions );
					}
				}
				finally
				{
					e.Renderer.Framebuffer = oldFramebuffer;
				}
			}
		}

		protected override void OnDrawHelper( DebugDrawEventArgs e )
		{
			base.OnDrawHelper( e );

			//show shadow region
			if( !autoLightViewFrustum && shadowAreaSize > 0 && minShadowDepth < maxShadowDepth && GameObject != null && GameObject.SpatialObject is Light && ( (Light)GameObject.SpatialObject ).LightType == LightType.Directional )
			{
				Light light = (Light)GameObject.SpatialObject;

				// The box is in light space. For example, an area of 100 with depths 1 to 100
				// gives corners (-50, -50, 1) and (50, 50, 100).
				AxisAlignedBox shadowAabb = new AxisAlignedBox(
					new Vector3( -shadowAreaSize * .5f, -shadowAreaSize * .5f, minShadowDepth ),
					new Vector3( shadowAreaSize * .5f, shadowAreaSize * .5f, maxShadowDepth ) );

				Box shadowObb = Box.FromAxisAlignedBox( shadowAabb, light.WorldTransformation );

				// The box is drawn twice: as a faint filled box, then as a more opaque wireframe
				// outline.
				e.DebugDrawer.DrawBox( shadowObb, new Color4( .7f, .35f, .35f, .15f ), BlendMode.Over );
				
				e.DebugDrawer.DrawBox( shadowObb, new Color4( .7f, .35f, .35f, .85f ), BlendMode.Over, e.DebugDrawer.RasterizerFlags | Engine.Graphics.RasterizerFlags.Wireframe );
			}
		}

		void UpdateShadowMap()
		{
			// Only a map without an owner is disposed. An owned map is simply replaced.
			if( shadowMap != null && !shadowMap.HasOwner )
			{
				shadowMap.Dispose();
				shadowMap = null;
			}

			// A size of zero or a None format gives no map, and the framebuffer's depth buffer is
			// set to null. For example, 1024 with Depth16 gives a 1024 by 1024 depth target.
			shadowMap = shadowMapSize > 0 && shadowMapFormat != DepthStencilFormat.None ? new RenderTargetMap( shadowMapSize, shadowMapSize, shadowMapFormat ) : null;

			if( framebuffer == null )
				framebuffer = new Framebuffer();
			framebuffer.SetDepthBuffer( shadowMap, false );
		}
	}
}
