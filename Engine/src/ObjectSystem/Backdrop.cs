/*
 * Sets the scene's background color and opacity, and either draws an optional color map across the
 * whole screen or runs an optional shader as one of the scene's pre-process shaders. The shader's
 * "Color" parameter is built from the color and the opacity, and its "ColorTexture" parameter is
 * the color map. Each frame, before rendering, the shader also gets the camera's view frustum. The
 * shader is removed from the old scene before the game world changes and added to the new scene
 * afterwards, so it sits in only one scene's list at a time.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Engine;
using Engine.Graphics;
using Engine.FileSystem;
using Engine.Framework;
using Engine.Imaging;
using Engine.Math;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Backdrop component.
	/// </summary>
	[GameWorldComponent]
	[Category( "Graphics" )]
	public class Backdrop : Component
	{
		/// <summary>
		/// Both setters write these to the scene background and combine them into one Color4 for
		/// the shader. For example, black at opacity 0.5 becomes (0, 0, 0, 0.5).
		/// </summary>
		Color3 color = new Color3( 0, 0, 0 );
		float opacity = 1.0f;

		string colorMapPath;
		/// <summary>
		/// Owned by this component. It is disposed when it is replaced through ColorMap or when the
		/// component is disposed.
		/// </summary>
		Map colorMap;

		string shaderPath;
		string shaderTechniqueName;
		Shader shader;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				//clear
				if( shader != null )
				{
					// The shader is taken out of the scene's list before it is disposed, so the
					// scene does not keep a disposed shader.
					if( GameWorld != null )
						GameWorld.Scene.PreProcessShaders.Remove( shader );

					shader.Dispose();
					shader = null;
				}
				if( colorMap != null )
				{
					colorMap.Dispose();
					colorMap = null;
				}
				colorMapPath = null;
				shaderPath = null;
				shaderTechniqueName = null;
			}
			base.Dispose( disposing );
		}

		[Category( "Material" )]
		public Color3 Color
		{
			get { return color; }
			set
			{
				color = value;

				if( GameWorld != null )
					GameWorld.Scene.BackgroundColor = color;
				if( shader != null )
					shader.SetParameterColor4( "Color", new Color4( color, opacity ) );
			}
		}

		[DefaultValue( 1.0f )]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Category( "Material" )]
		[Percentage]
		public float Opacity
		{
			get { return opacity; }
			set
			{
				opacity = value;

				if( GameWorld != null )
					GameWorld.Scene.BackgroundOpacity = opacity;
				if( shader != null )
					shader.SetParameterColor4( "Color", new Color4( color, opacity ) );
			}
		}

		[Editor( "Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[ImagePath]
		[DefaultValue( null )]
		[DisplayName( "ColorMap" )]
		[Category( "Material" )]
		public string ColorMapPath
		{
			get { return colorMapPath; }
			set
			{
				// Setting the same path again does nothing, so the texture is not rebuilt. A null
				// or empty path clears the map, and the ColorMap setter disposes the old one.
				if( colorMapPath != value )
				{
					colorMapPath = value;
					ColorMap = string.IsNullOrEmpty( colorMapPath ) ? null : new Map( AssetBuilder.BuildTexture( colorMapPath ) );
				}
			}
		}

		[NonSerializable]
		[Browsable( false )]
		public Map ColorMap
		{
			get { return colorMap; }
			set
			{
				// Assigning the map that is already held is skipped, so that map is not disposed
				// while still in use. The shader gets the new map before the old one is disposed.
				if( colorMap != value )
				{
					if( shader != null )
						shader.SetParameterMap( "ColorTexture", value, false );

					if( colorMap != null )
						colorMap.Dispose();
					colorMap = value;
				}
			}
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
				//clear
				if( shaderPath != value )
				{
					// The old shader is removed from the scene and disposed before the new one is
					// built. The new shader is then given the technique, color and color map, so
					// it matches the current settings. An empty path leaves no shader at all.
					if( shader != null )
					{
						if( GameWorld != null )
							GameWorld.Scene.PreProcessShaders.Remove( shader );

						shader.Dispose();
						shader = null;
					}
					shaderPath = value;
					if( !string.IsNullOrEmpty( shaderPath ) )
					{
						shader = new Shader( shaderPath );
						shader.TechniqueName = shaderTechniqueName;
						shader.SetParameterColor4( "Color", new Color4( color, opacity ) );
						shader.SetParameterMap( "ColorTexture", colorMap, false );
						if( GameWorld != null )
							GameWorld.Scene.PreProcessShaders.Add( shader );
					}
				}
			}
		}

		[DefaultValue( null )]
		[DisplayName( "ShaderTechnique" )]
		[Category( "Material" )]
		public string ShaderTechniqueName
		{
			get { return shaderTechniqueName; }
			set
			{
				// The name is stored even when there is no shader, so a shader created later by
				// ShaderPath picks it up.
				shaderTechniqueName = value;
				if( shader != null )
					shader.TechniqueName = shaderTechniqueName;
			}
		}

		[NonSerializable]
		[Browsable( false )]
		public Shader Shader
		{
			get { return shader; }
		}

		protected override void OnGameWorldChanging( EventArgs e )
		{
			//remove from game world
			if( GameWorld != null && shader != null )
				GameWorld.Scene.PreProcessShaders.Remove( shader );

			base.OnGameWorldChanging( e );
		}

		protected override void OnGameWorldChanged( EventArgs e )
		{
			// GameWorld already points to the new world here, so the stored settings are pushed
			// into its scene.
			base.OnGameWorldChanged( e );

			//add to game world
			if( GameWorld != null )
			{
				GameWorld.Scene.BackgroundColor = color;
				GameWorld.Scene.BackgroundOpacity = opacity;
				if( shader != null )
					GameWorld.Scene.PreProcessShaders.Add( shader );
			}
		}

		protected override void OnPreRender( RenderEventArgs e )
		{
			base.OnPreRender( e );

			if( shader != null )
			{
				// The frustum is sent as its basis plus two corners: left, bottom and near as the
				// minimum, and right, top and far as the maximum.
				ViewFrustum viewFrustum = e.Camera.ViewFrustum;
				shader.SetParameterMatrix3( "ViewFrustumBasis", viewFrustum.Basis );
				shader.SetParameterVector3( "ViewFrustumMin", new Vector3( viewFrustum.Left, viewFrustum.Bottom, viewFrustum.Near ) );
				shader.SetParameterVector3( "ViewFrustumMax", new Vector3( viewFrustum.Right, viewFrustum.Top, viewFrustum.Far ) );
			}
		}

		protected override void OnRenderLayer( RenderEventArgs e )
		{
			base.OnRenderLayer( e );

			//render color map when no shader is used
			if( e.Layer == RenderLayers.Background && colorMap != null && string.IsNullOrEmpty( shaderPath ) && shader == null )
				RenderableQuad.Fullscreen.Render( e.Renderer, Color4.White, colorMap, BlendMode.None );
		}
	}
}
