/*
 * Wraps an engine point light so it can be used as a spatial component, and mirrors each editable
 * setting into a field. Each setter updates its field and then pushes the change to the wrapped
 * light. The light is added to the scene's light list when the component enters a game world, and
 * removed when it leaves or is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Engine;
using Engine.Framework;
using Engine.ObjectSystem;
using Engine.Graphics;
using Engine.Math;
using Engine.Imaging;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// A source of an omni-directional light.
	/// </summary>
	public class PointLight : SpatialComponent
	{
		/// <summary>
		/// Owned by this component: it is created in the constructor, then disposed and set to null
		/// in Dispose.
		/// </summary>
		Light light;

		Color3 color = new Color3( 1, 1, 1 );
		float intensity = 1;
		/// <summary>
		/// The on/off switch is kept apart from intensity. While off, the light gets 0 but the
		/// stored intensity is kept, so turning it back on restores the earlier level.
		/// </summary>
		bool on = true;
		bool affectDiffuse = true;
		bool affectSpecular = true;
		RenderLayers layerMask = RenderLayers.All;

		/// <summary>
		/// The three falloff values are always sent to the light together through SetAttenuation,
		/// so each one is kept here.
		/// </summary>
		AttenuationType falloffType;
		float falloffDistance = 1;
		float falloffConstant;

		public PointLight()
		{
			light = new Light( "PointLight.Light", LightType.Point );
			// The light becomes the spatial object before any setting is pushed. The change event
			// is raised last, so listeners see a fully configured light.
			SpatialObject = light;

			light.Color = color;

			// apply the current intensity
			light.Intensity = on ? intensity : 0;
			light.AffectDiffuse = affectDiffuse;
			light.AffectSpecular = affectSpecular;
			light.LayerMask = (int)layerMask;

			// load current attenuation
			light.SetAttenuation( falloffType, falloffDistance, falloffConstant );

			RaiseSpatialObjectChangedEvent();
		}

		protected override void Dispose( bool disposing )
		{
			// Cleanup runs only on an explicit dispose. Clearing the field makes a second call
			// skip the removal and disposal.
			if( disposing )
			{
				if( light != null )
				{
					// Removes the light from the scene first, so the scene does not keep a
					// disposed light.
					if( GameWorld != null )
						GameWorld.Scene.Lights.Remove( light );
					light.Dispose();
					light = null;
				}
			}

			base.Dispose( disposing );
		}

		[Browsable( false )]
		[NonSerializable]
		public Light Light
		{
			get { return light; }
		}

		[Category( "Lighting" )]
		[RefreshProperties( RefreshProperties.All )]
		public Color3 Color
		{
			// Reads the colour back from the light and refreshes the field, so a change made
			// directly on the light shows up here.
			get { color = light.Color; return color; }
			set
			{
				color = value;
				light.Color = color;
			}
		}

		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Category( "Lighting" )]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Percentage]
		[RefreshProperties( RefreshProperties.All )]
		public float Intensity
		{
			get { return intensity; }
			set
			{
				intensity = value;
				// Effective intensity is the stored value when on and 0 when off. For example, 0.5
				// while off gives the light 0.
				light.Intensity = on ? intensity : 0;
			}
		}

		[Category( "Lighting" )]
		[TypeConverter( typeof( PercentageConverter ) )]
		[NonSerializable]
		public float Luminance
		{
			// Uses the stored colour and intensity, so the result does not depend on whether the
			// light is on.
			get { return ( color * intensity ).Luminance; }
		}

		[Category( "Lighting" )]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[DefaultValue( true )]
		public bool TurnedOn
		{
			get { return on; }
			set
			{
				on = value;
				light.Intensity = on ? intensity : 0;
			}
		}

		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[DefaultValue( true )]
		[Category( "Lighting" )]
		public bool AffectDiffuse
		{
			get { affectDiffuse = light.AffectDiffuse; return affectDiffuse; }
			set
			{
				affectDiffuse = value;
				light.AffectDiffuse = affectDiffuse;
			}
		}

		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[DefaultValue( true )]
		[Category( "Lighting" )]
		public bool AffectSpecular
		{
			get { affectSpecular = light.AffectSpecular; return affectSpecular; }
			set
			{
				affectSpecular = value;
				light.AffectSpecular = affectSpecular;
			}
		}

		[Category( "Lighting" )]
		[Editor( "Gde.Editors.FlagsEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[DefaultValue( RenderLayers.All )]
		public RenderLayers LayerMask
		{
			get { return layerMask; }
			set
			{
				layerMask = value;
				light.LayerMask = (int)layerMask;
			}
		}

		[Category( "Falloff" )]
		[DefaultValue( AttenuationType.None )]
		public AttenuationType AttenuationType
		{
			get { return falloffType; }
			set
			{
				falloffType = value;
				// Any single falloff change resends all three values to the light.
				light.SetAttenuation( falloffType, falloffDistance, falloffConstant );
			}
		}

		[Category( "Falloff" )]
		[DefaultValue( (float)1 )]
		public float AttenuationDistance
		{
			get { return falloffDistance; }
			set
			{
				// Keeps the distance positive. For example, 0 or -5 becomes 0.000001, while 2
				// stays 2.
				falloffDistance = System.Math.Max( value, 0.000001f );
				light.SetAttenuation( falloffType, falloffDistance, falloffConstant );
			}
		}

		[Category( "Falloff" )]
		[DefaultValue( (float)0 )]
		public float AttenuationConstant
		{
			get { return falloffConstant; }
			set
			{
				falloffConstant = value;
				light.SetAttenuation( falloffType, falloffDistance, falloffConstant );
			}
		}

		public void TurnOn()
		{
			TurnedOn = true;
		}

		public void TurnOff()
		{
			TurnedOn = false;
		}

		protected override void OnGameWorldChanging( EventArgs e )
		{
			// GameWorld still refers to the old world here, so the light is removed from the scene
			// it was in.
			base.OnGameWorldChanging( e );

			// detach from scene
			if( GameWorld != null )
				GameWorld.Scene.Lights.Remove( light );
		}

		protected override void OnGameWorldChanged( EventArgs e )
		{
			// attach to scene
			if( GameWorld != null )
				GameWorld.Scene.Lights.Add( light );

			base.OnGameWorldChanged( e );
		}
	}
}
