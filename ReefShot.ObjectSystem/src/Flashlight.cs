using System;
using System.ComponentModel;
using System.Drawing.Design;
using Engine;
using Engine.Audio;
using Engine.Framework;
using Engine.Graphics;
using Engine.Imaging;
using Engine.ObjectSystem;
using Engine.Math;

namespace ReefShot.ObjectSystem
{
	/// <summary>
	/// Lässt ein GameObject wie eine flammenlose Taschenlampe leuchten.
	/// </summary>
	[GameObjectComponent]
	public class Flashlight : Engine.ObjectSystem.Component
	{
		private static readonly string flashlightOnSoundPath_ = "sounds\\flashlight_on.wav";
		private static readonly string flashlightOffSoundPath_ = "sounds\\flashlight_off.wav";

		private Light light_;

		private Map lightShaftMap_;
		private string lightShaftMapPath_;

		#region Serialized fields

		private Color3 color_ = new Color3( 1.0f, 1.0f, 1.0f );

		private float intensity_ = 1.0f;
		private bool on_ = true;

		private AttenuationType falloffType_ = AttenuationType.Quadratic;
		private float falloffDistance_ = 20;
		private float falloffConstant_ = 0.5f;

		private float coneAngle_ = 1.2217305f;
		private float spotDropoff_ = 32;

		private float lightShaftMapSize_ = 0.75f;
		private float lightShaftIntensity_ = 0.25f;

		#endregion

		/// <summary>
		/// Initialisiert die <see cref="T:Flashlight"/>-Komponente.
		/// </summary>
		public Flashlight()
		{
			// Light
			light_ = new Light( "Flashlight.Light", LightType.Spot );
			light_.Color = color_;
			// A turned-off flashlight keeps its intensity value but gives the light 0, so turning
			// it back on restores the old brightness.
			light_.Intensity = on_ ? intensity_ : 0;
			light_.SetAttenuation( falloffType_, falloffDistance_, falloffConstant_ );
			light_.ConeAngle = coneAngle_;
			light_.SpotDropoff = spotDropoff_;

			// LightShaftMap
			LightShaftMapPath = "effects\\flashlight.png";
		}

		/// <summary>
		/// Gibt die Resourcen frei, von denen die Komponente gehalten wird.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// Resources
				if ( lightShaftMap_ != null )
				{
					lightShaftMap_.Dispose();
					lightShaftMap_ = null;
				}

				if ( light_ != null )
				{
					// The light is taken out of its owner's list before disposal so no list keeps
					// a disposed light.
					if ( light_.HasOwner )
						light_.Owner.Lights.Remove( light_ );

					light_.Dispose();
					light_ = null;
				}
			}

			base.Dispose( disposing );
		}
		#region Light

		/// <summary>
		/// Gets the <see cref="Light"/> source being controlled.
		/// </summary>
		[Browsable( false )]
		[NonSerializable]
		public Light Light
		{
			get { return light_; }
		}

		/// <summary>
		/// Gets or sets the diffuse and specular color components of the light being controlled.
		/// </summary>
		[DefaultValue( typeof( Color3 ), "1 1 1" )]
		[Category( "Lighting" )]
		[ReadOnly( true )]
		public Color3 Color
		{
			get
			{
				// The light's own color wins over the cached field, since the light can be changed
				// directly through the Light property.
				if ( light_ != null )
					color_ = light_.Color;
				return color_;
			}
			set
			{
				color_ = value;
				if ( light_ != null )
					light_.Color = color_;
			}
		}

		/// <summary>
		/// Gets or sets the intensity multiplier for the light being controlled.
		/// </summary>
		[TypeConverter( typeof( PercentageConverter ) )]
		[Category( "Lighting" )]
		[Editor( "Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", typeof( UITypeEditor ) )]
		[Percentage]
		[ReadOnly( true )]
		[DefaultValue( 1.0f )]
		public float Intensity
		{
			get { return intensity_; }
			set
			{
				intensity_ = value;
				if ( light_ != null )
					light_.Intensity = on_ ? intensity_ : 0;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to turn on the flashlight.
		/// </summary>
		[Category( "Lighting" )]
		[Editor( "Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", typeof( UITypeEditor ) )]
		public bool TurnedOn
		{
			get { return on_; }
			set
			{
				// Play SoundCue
				if ( on_ != value && this.IsStarted && this.GameWorld != null )
				{
					if ( on_ )
						this.GameWorld.AudioEnvironment.Play( flashlightOffSoundPath_ );
					else
						this.GameWorld.AudioEnvironment.Play( flashlightOnSoundPath_ );
				}

				// Set property
				on_ = value;
				if ( light_ != null )
					light_.Intensity = on_ ? intensity_ : 0;
			}
		}
		/// <summary>
		/// Gets or sets the type of the falloff curve of the light being controlled.
		/// </summary>
		[ReadOnly( true )]
		[Category( "Falloff" )]
		[DefaultValue( AttenuationType.Quadratic )]
		public AttenuationType AttenuationType
		{
			get { return falloffType_; }
			set
			{
				falloffType_ = value;

				if ( light_ != null )
					light_.SetAttenuation( falloffType_, falloffDistance_, falloffConstant_ );
			}
		}

		/// <summary>
		/// Gets or sets the falloff distance of the falloff curve of the light being controlled.
		/// </summary>
		[DefaultValue( 20.0f )]
		[Category( "Falloff" )]
		[ReadOnly( true )]
		public float AttenuationDistance
		{
			get { return falloffDistance_; }
			set
			{
				// The distance is kept above zero; zero or negative input becomes 1e-6.
				falloffDistance_ = Math.Max( value, 1.0e-6f );

				if ( light_ != null )
					light_.SetAttenuation( falloffType_, falloffDistance_, falloffConstant_ );
			}
		}

		/// <summary>
		/// Gets or sets the falloff constant of the falloff curve of the light being controlled.
		/// </summary>
		[DefaultValue( 5e-1f )]
		[Category( "Falloff" )]
		[ReadOnly( true )]
		public float AttenuationConstant
		{
			get { return falloffConstant_; }
			set
			{
				falloffConstant_ = value;

				if ( light_ != null )
					light_.SetAttenuation( falloffType_, falloffDistance_, falloffConstant_ );
			}
		}

		/// <summary>
		/// Gets or sets the spot cone angle of the light being controlled.
		/// </summary>
		[DefaultValue( 1.2217305f )]
		[Category( "Spot Cone" )]
		[ReadOnly( true )]
		[TypeConverter( typeof( DegreeConverter ) )]
		[StraightAngle]
		[Editor( "Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", typeof( UITypeEditor ) )]
		public float ConeAngle
		{
			get { return coneAngle_; }
			set
			{
				// The cone angle is limited to 0..π radians; the default 1.2217305 is about 70
				// degrees.
				coneAngle_ = Functions.Clamp( value, 0, (float)Math.PI );

				if ( light_ != null )
					light_.ConeAngle = coneAngle_;
			}
		}

		/// <summary>
		/// Gets or sets the spot dropoff of the light being controlled.
		/// </summary>
		[ValueRange( 0f, 128f )]
		[Category( "Spot Cone" )]
		[ReadOnly( true )]
		[DefaultValue( 32.0f )]
		[Editor( "Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", typeof( UITypeEditor ) )]
		public float SpotDropoff
		{
			get { return spotDropoff_; }
			set
			{
				// Negative dropoff is stored as 0.
				spotDropoff_ = Math.Max( value, 0.0f );

				if ( light_ != null )
					light_.SpotDropoff = spotDropoff_;
			}
		}
		#endregion
		#region LightShaft

		/// <summary>
		/// Gets the <see cref="Map"/> applied to the lightshaft on objects within cone light.
		/// </summary>
		[Browsable( false )]
		[NonSerializable]
		public Map LightShaftMap
		{
			get { return lightShaftMap_; }
		}
		#endregion
		#region LightShaftMap

		/// <summary>
		/// Gets or sets the path of the <see cref="Map"/> applied to the lightshaft on objects within cone light.
		/// </summary>
		[Editor( "Gde.Controls.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", typeof( UITypeEditor ) )]
		[DisplayName( "LightShaftMap" )]
		[Engine.FileSystem.ImagePath]
		[Category( "Light Shaft" )]
		public string LightShaftMapPath
		{
			get { return lightShaftMapPath_; }
			set
			{
				// Diese Map freigeben
				if ( lightShaftMapPath_ != value )
				{
					if ( lightShaftMap_ != null )
					{
						lightShaftMap_.Dispose();
						lightShaftMap_ = null;
					}

					// Neue Map laden
					lightShaftMapPath_ = value;
					if ( !String.IsNullOrEmpty( lightShaftMapPath_ ) )
					{
						lightShaftMap_ = (Map)AssetBuilder.BuildTexture( lightShaftMapPath_ );
						// Clamping keeps the shaft texture from repeating at its edges.
						lightShaftMap_.WrapU = WrapMode.Clamp;
						lightShaftMap_.WrapV = WrapMode.Clamp;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the light shaft's map size.
		/// </summary>
		[Editor( "Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", typeof( UITypeEditor ) )]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Percentage]
		[ReadOnly( true )]
		[DefaultValue( 0.75f )]
		[Category( "Light Shaft" )]
		public float LightShaftMapSize
		{
			get { return lightShaftMapSize_; }
			set { lightShaftMapSize_ = value; }
		}

		/// <summary>
		/// Gets or sets the light shaft's map intensity.
		/// </summary>
		[ReadOnly( true )]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Percentage]
		[Category( "Light Shaft" )]
		[DefaultValue( 0.25f )]
		[Editor( "Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", typeof( UITypeEditor ) )]
		public float LightShaftIntensity
		{
			get { return lightShaftIntensity_; }
			set { lightShaftIntensity_ = value; }
		}
		#endregion

		/// <summary>
		/// Schaltet die Taschenlampe an.
		/// </summary>
		public void TurnOn()
		{
			this.TurnedOn = true;
		}

		/// <summary>
		/// Schaltet die Taschenlampe aus.
		/// </summary>
		public void TurnOff()
		{
			this.TurnedOn = false;
		}

		/// <summary>
		/// Wird ausgelöst, wenn sich die gekoppelte <see cref="GameWorld"/> ändert.
		/// </summary>
		protected override void OnGameWorldChanging( EventArgs e )
		{
			// Call base
			base.OnGameWorldChanging( e );

			// Remove light directly
			if ( GameWorld != null )
				GameWorld.Scene.Lights.Remove( light_ );
		}

		/// <summary>
		/// Wird ausgelöst, wenn sich die gekoppelte <see cref="GameWorld"/> ändert.
		/// </summary>
		// Overridden from Component
		protected override void OnGameWorldChanged( EventArgs e )
		{
			// Call base
			base.OnGameWorldChanged( e );

			// Insert directly
			if ( GameWorld != null )
			{
				// The light is parented to the game object's spatial object so it follows the
				// object; without an object it has no parent.
				GameWorld.Scene.Lights.Add( light_ );
				light_.Parent = ( GameObject != null ? GameObject.SpatialObject : null );
			}
		}

		/// <summary>
		/// Wird ausgelöst, wenn sich das gekoppelte <see cref="GameObject"/> ändert.
		/// </summary>
		// Overridden from Component
		protected override void OnGameObjectChanged( EventArgs e )
		{
			// Call base
			base.OnGameObjectChanged( e );

			// Insert directly
			if ( GameWorld != null )
				light_.Parent = ( GameObject != null ? GameObject.SpatialObject : null );
		}

		/// <summary>
		/// Wird aufgerufen, wenn sich das an diese <see cref="Component"/> gebundene Objekt ändert.
		/// </summary>
		// From Component
		protected override void OnGameObjectSpatialObjectChanged( EventArgs e )
		{
			// Call base
			base.OnGameObjectSpatialObjectChanged( e );

			// Insert directly
			if ( GameWorld != null )
				light_.Parent = ( GameObject != null ? GameObject.SpatialObject : null );
		}

		/// <summary>
		/// Wird ausgelöst, wenn die Komponente geladen wird.
		/// </summary>
		// Overridden from Component
		protected override void OnLoad( LoadEventArgs e )
		{
			// Call base
			base.OnLoad( e );

			// Preload resources
			if ( e.PreloadResources && SoundSystem.Current != null )
			{
				SoundSystem.Current.PreloadSound( flashlightOnSoundPath_ );
				SoundSystem.Current.PreloadSound( flashlightOffSoundPath_ );
			}
		}
	}
}
