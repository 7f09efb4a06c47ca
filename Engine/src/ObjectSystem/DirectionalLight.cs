using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Engine.Math;
using Engine.Framework;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Directional light.
	/// </summary>
	public class DirectionalLight : SpatialComponent
	{
		Engine.Graphics.Light light_;

		#region Properties
		
		/// <summary>
		/// Gets the encapsulated light object.
		/// </summary>
		[Browsable( false )]
		[NonSerializable]
		public Engine.Graphics.Light Light
		{
			get { return light_; }
		}

		Engine.Imaging.Color3 color_ = new Engine.Imaging.Color3( 1, 1, 1 );
		/// <summary>
		/// Gets or sets the light color.
		/// </summary>
		[Category( "Lighting" )]
		[RefreshProperties( RefreshProperties.All )]
		public Engine.Imaging.Color3 Color
		{
			get
			{
				// Color is read back from the engine light so edits made directly on Light are
				// reflected here and in Luminance.
				color_ = light_.Color;
				return color_;
			}
			set
			{
				color_ = value;
				light_.Color = color_;
			}
		}

		float intensity_ = 1;
		/// <summary>
		/// Gets or sets the light intensity.
		/// </summary>
		[Percentage]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Category( "Lighting" )]
		[RefreshProperties( RefreshProperties.All )]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public float Intensity
		{
			get { return intensity_; }
			set
			{
				intensity_ = value;
				// The engine light gets zero while the light is off, so the stored intensity
				// survives a turn-off and is restored when it is turned back on.
				light_.Intensity = on_ ? intensity_ : 0;
			}
		}

		/// <summary>
		/// Gets the luminance of the light.
		/// </summary>
		[NonSerializable]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Category( "Lighting" )]
		public float Luminance
		{
			// Luminance uses the cached color and intensity, not the engine light, so it reports
			// the configured brightness even while the light is turned off.
			get { return ( color_ * intensity_ ).Luminance; }
		}

		bool on_ = true;
		/// <summary>
		/// Gets or sets whether the light is turned on.
		/// </summary>
		[Category( "Lighting" )]
		[DefaultValue( true )]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool TurnedOn
		{
			get { return on_; }
			set
			{
				on_ = value;
				// Same rule as Intensity: off maps to zero on the engine light and on_ keeps the
				// setting.
				light_.Intensity = on_ ? intensity_ : 0;
			}
		}

		bool affectDiffuse_ = true;
		/// <summary>
		/// Gets or sets whether the light casts diffuse shading.
		/// </summary>
		[Category( "Lighting" )]
		[DefaultValue( true )]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool AffectDiffuse
		{
			get
			{
				// Read back from the engine light so direct changes to Light are not hidden by the
				// cached field.
				affectDiffuse_ = light_.AffectDiffuse;
				return affectDiffuse_;
			}
			set
			{
				affectDiffuse_ = value;
				light_.AffectDiffuse = affectDiffuse_;
			}
		}

		bool affectSpecular_ = true;
		/// <summary>
		/// Gets or sets whether the light casts specular shading.
		/// </summary>
		[Category( "Lighting" )]
		[DefaultValue( true )]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool AffectSpecular
		{
			get
			{
				// Read back from the engine light so direct changes to Light are not hidden by the
				// cached field.
				affectSpecular_ = light_.AffectSpecular;
				return affectSpecular_;
			}
			set
			{
				affectSpecular_ = value;
				light_.AffectSpecular = affectSpecular_;
			}
		}

		Graphics.RenderLayers layerMask_ = Graphics.RenderLayers.All;
		/// <summary>
		/// Gets or sets the layer mask used when culling the light.
		/// </summary>
		[Category( "Lighting" )]
		[DefaultValue( Graphics.RenderLayers.All )]
		[Editor( "Gde.Editors.FlagsEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public Graphics.RenderLayers LayerMask
		{
			get { return layerMask_; }
			set
			{
				layerMask_ = value;
				// The engine light takes the mask as a plain int, so the flags are cast on every
				// write.
				light_.LayerMask = (int)layerMask_;
			}
		}

		#endregion

		#region Construction

		/// <summary>
		/// Constructor.
		/// </summary>
		public DirectionalLight()
		{
			// The engine light must exist before SpatialObject is assigned and before the field
			// defaults are pushed into it below.
			light_ = new Engine.Graphics.Light( "DirectionalLight.Light", Engine.Graphics.LightType.Directional );
			SpatialObject = light_;

			// Copy every field default into the new light so it starts in the same state the
			// properties report.
			light_.Color = color_;
			light_.Intensity = on_ ? intensity_ : 0;
			light_.AffectDiffuse = affectDiffuse_;
			light_.AffectSpecular = affectSpecular_;
			light_.LayerMask = (int)layerMask_;

			// Raised last, after the light is fully configured, so listeners see its final
			// settings.
			RaiseSpatialObjectChangedEvent();
		}

		#endregion

		#region Disposable

		/// <summary>
		/// Releases resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// After disposal light_ is null, so property accessors that touch it must not be used
			// afterwards.
			if( disposing && light_ != null )
			{
				if( GameWorld != null )
					GameWorld.Scene.Lights.Remove( light_ );
				light_.Dispose();
				light_ = null;
			}

			base.Dispose( disposing );
		}

		#endregion

		#region Methods

		/// <summary>
		/// Turns on the light.
		/// </summary>
		public void TurnOn()
		{
			TurnedOn = true;
		}

		/// <summary>
		/// Turns off the light.
		/// </summary>
		public void TurnOff()
		{
			TurnedOn = false;
		}

		#endregion

		#region Events

		/// <summary>
		/// Called when the component's <see cref="Component.GameWorld"/> is changing.
		/// </summary>
		protected override void OnGameWorldChanging( EventArgs e )
		{
			base.OnGameWorldChanging( e );

			// Remove light from the old scene
			if( GameWorld != null )
			{
				// Runs while GameWorld still refers to the old world, which is why removal happens
				// here and not in OnGameWorldChanged.
				GameWorld.Scene.Lights.Remove( light_ );
			}
		}

		/// <summary>
		/// Called when the component's <see cref="Component.GameWorld"/> has changed.
		/// </summary>
		protected override void OnGameWorldChanged( EventArgs e )
		{
			// Add light to the new scene
			if( GameWorld != null )
			{
				// GameWorld now refers to the new world; a null world simply leaves the light
				// outside any scene.
				GameWorld.Scene.Lights.Add( light_ );
			}

			base.OnGameWorldChanged( e );
		}

		#endregion
	}
}
