/*
 * A component that dresses its game object's model as a refracting water surface. Each time the
 * component gets a game object or that object's model changes, UpdateModel marks the model
 * animated. It then walks the model tree, giving every material of each geometric object,
 * including those nested in aggregates, the shader, shader parameters, environment map and normal
 * map. Each property setter reapplies only its own part, and only when the value actually changes
 * and a game object is attached.
 */
using System;
using Engine;
using Engine.Graphics;
using Engine.ObjectSystem;
using Engine.Math;
using Engine.Physics;
using Engine.Framework;
using System.ComponentModel;
using Engine.FileSystem;
using System.Drawing.Design;

namespace ReefShot.ObjectSystem
{
	[GameObjectComponent]
	public class UnderwaterSurface : Engine.ObjectSystem.Component
	{
		#region Public Properties

		[Category( "Material" )]
		[DisplayName( "Shader" )]
		[Editor( "Gde.Controls.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[ShaderPath]
		public string ShaderPath
		{
			get { return shaderPath_; }
			set
			{
				if ( shaderPath_ != value )
				{
					shaderPath_ = value;
					// A null path leaves the current shaders in place. Parameters are written
					// after the shader because they are set on material.Shader, so a newly
					// assigned shader needs them again.
					if ( shaderPath_ != null && GameObject != null )
					{
						UpdateShader( GameObject.Model );
						UpdateShaderParameters( GameObject.Model );
					}
				}
			}
		}

		[Category( "Material" )]
		[DisplayName( "EnvironmentMap" )]
		[Editor( "Gde.Controls.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[ImagePath]
		public string EnvironmentMapPath
		{
			get { return envMapPath_; }
			set
			{
				if ( envMapPath_ != value )
				{
					envMapPath_ = value;
					if ( GameObject != null )
					{
						UpdateColorMap( GameObject.Model );
					}
				}
			}
		}

		[Category( "Material" )]
		[DisplayName( "NormalMap" )]
		[Editor( "Gde.Controls.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[ImagePath]
		public string NormalMapPath
		{
			get { return normalMapPath_; }
			set
			{
				if ( normalMapPath_ != value )
				{
					normalMapPath_ = value;
					if ( GameObject != null )
					{
						UpdateNormalMap( GameObject.Model );
					}
				}
			}
		}

		[Category( "Material" )]
		[ReadOnly( true )]
		[DefaultValue( 100.0f )]
		public float NormalMapScale
		{
			get { return normalMapScale_; }
			set
			{
				// The clamped value is both compared and stored, so a negative input is kept as 0
				// and repeating it triggers no update.
				if ( normalMapScale_ != Math.Max( value, 0.0f ) )
				{
					normalMapScale_ = Math.Max( value, 0.0f );
					if ( GameObject != null )
					{
						UpdateShaderParameters( GameObject.Model );
					}
				}
			}
		}

		[Category( "Material" )]
		[ReadOnly( true )]
		[DefaultValue( typeof( Vector2 ), "-0.0021 0.0013" )]
		public Vector2 NormalMapVelocity
		{
			get { return normalMapVelocity_; }
			set
			{
				if ( normalMapVelocity_ != value )
				{
					normalMapVelocity_ = value;
					if ( GameObject != null )
					{
						UpdateShaderParameters( GameObject.Model );
					}
				}
			}
		}

		[Category( "Material" )]
		[ReadOnly( true )]
		[Editor( "Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[DefaultValue( 1.333f )]
		[ValueRange( 1.0f, 4.0f )]
		public float RefractiveIndex
		{
			get { return refractiveIndex_; }
			set
			{
				// Kept at 1 or more so that 1/n stays at most 1 and the arcsine in LimitAngle
				// stays defined.
				if ( refractiveIndex_ != Math.Max( value, 1.0f ) )
				{
					refractiveIndex_ = Math.Max( value, 1.0f );
					if ( GameObject != null )
					{
						UpdateShaderParameters( GameObject.Model );
					}
				}
			}
		}

		[Browsable( false )]
		[NonSerializable]
		public float LimitAngle
		{
			// This is the critical angle for the refractive index. Example: 1.333 gives
			// asin(0.750) ≈ 0.848 rad, about 48.6°.
			get { return (float)Math.Asin( 1.0f / refractiveIndex_ ); }
		}

		[Category( "Material" )]
		[ReadOnly( true )]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Editor( "Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Percentage]
		[DefaultValue( 0.65f )]
		public float RefractionIntensity
		{
			get { return refractionIntensity_; }
			set
			{
				if ( refractionIntensity_ != Math.Max( value, 0.0f ) )
				{
					refractionIntensity_ = Math.Max( value, 0.0f );
					if ( GameObject != null )
					{
						UpdateShaderParameters( GameObject.Model );
					}
				}
			}
		}

		#endregion

		#region Constructors
		
		public UnderwaterSurface()
		{
			// These go through the setters, whose model updates run only if a game object is
			// already attached; otherwise UpdateModel applies them later. The environment map path
			// stays null.
			ShaderPath = @"shaders\UnderwaterSurface.cgfx";
			NormalMapPath = @"effects\waterbump.bmp";
		}

		#endregion

		#region Protected Methods

		protected override void OnGameObjectChanged( EventArgs e )
		{
			base.OnGameObjectChanged( e );
			UpdateModel();
		}

		protected override void OnGameObjectModelChanged( EventArgs e )
		{
			base.OnGameObjectModelChanged( e );
			UpdateModel();
		}

		#endregion

		#region Private Methods

		private void UpdateModel()
		{
			if ( GameObject != null && GameObject.Model != null )
			{
				NullObject model = GameObject.Model;
				// Shader is set before parameters because the parameters are written into each
				// material's current shader.
				model.Animated = true;
				UpdateShader( model );
				UpdateShaderParameters( model );
				UpdateColorMap( model );
				UpdateNormalMap( model );
			}
		}

		/// <summary>
		/// Geometric objects get their materials set, and aggregates are searched recursively; any
		/// other node is left untouched. The three recursive helpers below follow the same pattern.
		/// </summary>
		private void UpdateShader( NullObject obj )
		{
			if ( obj is GeometricObject )
			{
				foreach ( Material material in ( (GeometricObject)obj ).Materials )
				{
					material.Shader = (Shader)shaderPath_;
				}
			}
			else if ( obj is Aggregate )
			{
				foreach ( NullObject childObject in ( (Aggregate)obj ).Objects )
				{
					UpdateShader( childObject );
				}
			}
		}

		private void UpdateShaderParameters( NullObject obj )
		{
			if ( obj is GeometricObject )
			{
				foreach ( Material material in ( (GeometricObject)obj ).Materials )
				{
					Shader shader = material.Shader;
					// Materials without a shader are skipped, so parameters are applied only once
					// a shader has been assigned.
					if ( shader != null )
					{
						// Density is the reciprocal of the scale, so the default 100 sends 0.01.
						shader.SetParameter( "NormalMapDensity", 1.0f / normalMapScale_ );
						shader.SetParameter( "NormalMapVelocity", normalMapVelocity_ );
						// The default 1.333 sends a ratio of about 0.750.
						shader.SetParameter( "RefractiveIndexRatio", 1.0f / refractiveIndex_ );
						// This equals sqrt(1 − ratio²); for 1.333 that is about 0.661.
						shader.SetParameter( "CosAngleLimit", (float)Math.Cos( LimitAngle ) );
						shader.SetParameter( "RefractionIntensity", refractionIntensity_ );
					}
				}
			}
			else if ( obj is Aggregate )
			{
				foreach ( NullObject childObject in ( (Aggregate)obj ).Objects )
				{
					UpdateShaderParameters( childObject );
				}
			}
		}

		private void UpdateColorMap( NullObject obj )
		{
			if ( obj is GeometricObject )
			{
				foreach ( Material material in ( (GeometricObject)obj ).Materials )
				{
					// BuildTexture is called separately for each material it visits.
					material.ColorMap = AssetBuilder.BuildTexture( envMapPath_ );
				}
			}
			else if ( obj is Aggregate )
			{
				foreach ( NullObject childObject in ( (Aggregate)obj ).Objects )
				{
					UpdateColorMap( childObject );
				}
			}
		}

		private void UpdateNormalMap( NullObject obj )
		{
			if ( obj is GeometricObject )
			{
				foreach ( Material material in ( (GeometricObject)obj ).Materials )
				{
					// As with the color map, each material visited gets its own BuildTexture call
					// using the current path.
					material.NormalMap = AssetBuilder.BuildTexture( normalMapPath_ );
				}
			}
			else if ( obj is Aggregate )
			{
				foreach ( NullObject childObject in ( (Aggregate)obj ).Objects )
				{
					UpdateNormalMap( childObject );
				}
			}
		}

		#endregion

		#region Fields

		/// <summary>
		/// The numeric defaults match the DefaultValue attributes above. The shader and normal map
		/// paths are filled in by the constructor.
		/// </summary>
		private string shaderPath_;
		private string envMapPath_;
		private string normalMapPath_;
		private float normalMapScale_ = 100.0f;
		private Vector2 normalMapVelocity_ = new Vector2( -0.0021f, 0.0013f );
		private float refractiveIndex_ = 1.333f;
		private float refractionIntensity_ = 0.65f;

		#endregion
	}
}
