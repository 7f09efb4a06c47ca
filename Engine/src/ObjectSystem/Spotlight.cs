/*
 * Wraps a spot-type scene Light as a component. The constructor creates the light, makes it the
 * component's spatial object and pushes every field default into it. Each setter then writes both
 * the field and the light so the two stay in step. The light joins the current world's scene light
 * list when a world is set, and leaves that list before a world change and on disposal. An
 * optional target object is held both by reference and by Guid and is resolved lazily. The owning
 * GameObject is turned toward it on load, after a world change, on each late update and whenever
 * the target changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Engine;
using Engine.Graphics;
using Engine.Math;
using Engine.Framework;
using Engine.ObjectSystem;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Component representing a spot light.
	/// </summary>
	[Category("Graphics")]
	public class Spotlight : SpatialComponent
	{
		#region Fields

		/// <summary>
		/// The component owns this light: it is created in the constructor, then disposed and
		/// nulled in Dispose.
		/// </summary>
		private Light light_;
		private Imaging.Color3 color_ = new Imaging.Color3( 1.0f, 1.0f, 1.0f );
		private float intensity_ = 1.0f;
		/// <summary>
		/// on_ and intensity_ together decide the light's intensity. The light gets intensity_ when
		/// on and 0 when off, so intensity_ survives being switched off.
		/// </summary>
		private bool on_ = true;
		private bool affectDiffuse_ = true;
		private bool affectSpecular_ = true;

		private RenderLayers layerMask_ = RenderLayers.All;

		/// <summary>
		/// target_ caches the resolved object. targetGuid_ is its persisted identity, used to look
		/// the object up again when target_ is null and a world is attached.
		/// </summary>
		private GameObject target_;
		private Guid targetGuid_ = Guid.Empty;

		/// <summary>
		/// This starts at the enum's default value, and falloffConstant_ starts at 0. All three
		/// falloff fields always reach the light together through SetAttenuation.
		/// </summary>
		private AttenuationType falloffType_;
		private float falloffConstant_;
		private float falloffDistance_ = 1.0f;

		private float coneAngle_ = 0.6981317f; // 40 degrees
		/// <summary>
		/// The hotspot starts at 0 radians.
		/// </summary>
		private float hotspot_;
		private float spotDropoff_ = 1.0f;

		#endregion
		#region Protected Overrides
		#region Finalizer

		/// <summary>
		/// Releases the light and the target reference.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only on explicit disposal does the light leave the scene list, before being
			// disposed, so the scene never keeps a disposed light; the target reference is dropped
			// as well.
			if ( disposing )
			{
				if ( light_ != null )
				{
					if ( GameWorld != null )
					{
						GameWorld.Scene.Lights.Remove( light_ );
					}
					light_.Dispose();
					light_ = null;
				}
				target_ = null;
			}

			base.Dispose( disposing ); // parent last
		}

		#endregion
		#region GameWorldChanged

		protected override void OnGameWorldChanging( EventArgs e )
		{
			// GameWorld still names the world being left here, so this removes the light from that
			// world's scene.
			base.OnGameWorldChanging( e );

			if ( GameWorld != null )
			{
				GameWorld.Scene.Lights.Remove( light_ );
			}
		}

		protected override void OnGameWorldChanged( EventArgs e )
		{
			// The light is added to the new world before re-aiming, because resolving the target
			// by Guid needs a world. The base class is notified last, once the light is
			// registered.
			if ( GameWorld != null )
			{
				GameWorld.Scene.Lights.Add( light_ );
			}
			UpdateTarget();

			base.OnGameWorldChanged( e );
		}

		#endregion
		#region States

		/// <summary>
		/// <see cref="Component.OnLoad"/>
		/// </summary>
		protected override void OnLoad( LoadEventArgs e )
		{
			base.OnLoad( e );
			// After loading, a persisted TargetGuid can now be resolved against the world, so
			// aiming is retried.
			UpdateTarget();
		}

		protected override void OnLateUpdate( UpdateEventArgs e )
		{
			base.OnLateUpdate( e );
			// Re-aiming on every late update keeps the light pointed at the target while either
			// object moves.
			UpdateTarget();
		}

		#endregion
		#endregion

		public Spotlight()
		{
			// The light must exist and become the SpatialObject before any property is pushed into
			// it. The event is raised last, so listeners see a fully set-up light.
			light_ = new Light( "Spotlight.Light", LightType.Spot );
			SpatialObject = light_;

			light_.Color = color_;
			light_.Intensity = on_ ? intensity_ : 0.0f;
			light_.AffectDiffuse = affectDiffuse_;
			light_.AffectSpecular = affectSpecular_;
			light_.LayerMask = (int)layerMask_;

			light_.SetAttenuation( falloffType_, falloffDistance_, falloffConstant_ );
			light_.ConeAngle = coneAngle_;
			light_.Hotspot = hotspot_;
			light_.SpotDropoff = spotDropoff_;

			RaiseSpatialObjectChangedEvent();
		}

		#region Properties

		[Browsable( false )]
		[NonSerializable]
		public Light Light
		{
			get { return light_; }
		}

		[Category( "Lighting" )]
		[RefreshProperties( RefreshProperties.All )]
		public Imaging.Color3 Color
		{
			// The getter reads the color back from the light, so changes made directly on Light
			// are cached and returned.
			get { color_ = light_.Color; return color_; }
			set { color_ = value; light_.Color = color_; }
		}

		[Category( "Lighting" )]
		[RefreshProperties( RefreshProperties.All )]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Percentage]
		public float Intensity
		{
			get { return intensity_; }
			// Storing the value while off lets TurnedOn restore it later. For example, setting 0.5
			// while off leaves the light at 0, and turning it on then gives 0.5.
			set { intensity_ = value; light_.Intensity = on_ ? intensity_ : 0.0f; }
		}

		[Category( "Lighting" )]
		[TypeConverter( typeof( PercentageConverter ) )]
		[NonSerializable]
		public float Luminance
		{
			// This is computed from the cached color and intensity fields and ignores TurnedOn, so
			// a switched-off light still reports its configured luminance.
			get { return ( color_ * intensity_ ).Luminance; }
		}

		[Category( "Lighting" )]
		[DefaultValue( true )]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool TurnedOn
		{
			get { return on_; }
			set { on_ = value; light_.Intensity = on_ ? intensity_ : 0.0f; }
		}

		[Category( "Lighting" )]
		[DefaultValue( true )]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
				"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool AffectDiffuse
		{
			// As with Color, the getter refreshes the cached flag from the light before returning
			// it.
			get { affectDiffuse_ = light_.AffectDiffuse; return affectDiffuse_; }
			set { affectDiffuse_ = value; light_.AffectDiffuse = affectDiffuse_; }
		}

		[Category( "Lighting" )]
		[DefaultValue( true )]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool AffectSpecular
		{
			get { affectSpecular_ = light_.AffectSpecular; return affectSpecular_; }
			set { affectSpecular_ = value; light_.AffectSpecular = affectSpecular_; }
		}

		[Category( "Lighting" )]
		[DefaultValue( RenderLayers.All )]
		[Editor( "Gde.Editors.FlagsEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public RenderLayers LayerMask
		{
			get { return layerMask_; }
			// The light stores the mask as an int, so the flags are cast.
			set { layerMask_ = value; light_.LayerMask = (int)layerMask_; }
		}

		/// <summary>
		/// Gets or sets the <see cref="Engine.ObjectSystem.GameObject"/> to point at.
		/// </summary>
		[Browsable( false )]
		[NonSerializable]
		public GameObject Target
		{
			get
			{
				// The object is looked up by Guid only when no reference is cached, a Guid is set
				// and a world is attached.
				if ( target_ == null && targetGuid_ != Guid.Empty && GameWorld != null )
				{
					target_ = GameWorld.GameObjects.TryGetItemOfGuid( targetGuid_ );
				}
				// A disposed target is reported as null.
				return ( target_ == null || target_.IsDisposed ) ? null : target_;
			}
			set
			{
				target_ = value;
				// The Guid is what TargetGuid exposes for saving, since Target itself is marked
				// NonSerializable.
				targetGuid_ = ( value != null ) ? value.Guid : Guid.Empty;
				UpdateTarget();
			}
		}

		/// <summary>
		/// Gets or sets the name of the game object to point at.
		/// </summary>
		[Category( "Transformation" )]
		[DisplayName( "Target" )]
		[TypeConverter( typeof( GameObjectNameConverter ) )]
		[NonSerializable]
		public string TargetName
		{
			get
			{
				GameObject go = Target;
				return ( go != null ) ? go.Name : null;
			}
			set
			{
				// Lookup by name needs a world. An unknown name, a null name or a missing world
				// clears both the reference and the Guid.
				target_ = ( value != null && GameWorld != null ) ? GameWorld.GameObjects.TryGetNamedItem( value ) : null;
				targetGuid_ = ( target_ != null ) ? target_.Guid : Guid.Empty;
				UpdateTarget();
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="System.Guid">unique identifier</see> of the game object to point at.
		/// </summary>
		[Browsable( false )]
		[DefaultValue( typeof( Guid ), "00000000-0000-0000-0000-000000000000" )]
		public Guid TargetGuid
		{
			get { return targetGuid_; }
			// Clearing the cached reference makes the next Target read look up the new Guid.
			set { target_ = null; targetGuid_ = value; UpdateTarget(); }
		}

		[Category( "Falloff" )]
		[DefaultValue( AttenuationType.None )]
		public AttenuationType AttenuationType
		{
			get { return falloffType_; }
			set { falloffType_ = value; light_.SetAttenuation( falloffType_, falloffDistance_, falloffConstant_ ); }
		}

		[Category( "Falloff" )]
		[DefaultValue( 1.0f )]
		public float AttenuationDistance
		{
			get { return falloffDistance_; }
			// The distance is kept positive: for example, 0 or -3 becomes 0.000001.
			set { falloffDistance_ = System.Math.Max( value, 0.000001f ); light_.SetAttenuation( falloffType_, falloffDistance_, falloffConstant_ ); }
		}

		[Category( "Falloff" )]
		[DefaultValue( 0.0f )]
		public float AttenuationConstant
		{
			get { return falloffConstant_; }
			set { falloffConstant_ = value; light_.SetAttenuation( falloffType_, falloffDistance_, falloffConstant_ ); }
		}

		[Category( "Spot Cone" )]
		[StraightAngle]
		[TypeConverter( typeof( DegreeConverter ) )]
		[DefaultValue( 0.6981317f )]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public float ConeAngle
		{
			get { return coneAngle_; }
			// The angle is clamped to 0 to π radians: for example, 4.0 becomes about 3.14159.
			set { coneAngle_ = Functions.Clamp( value, 0.0f, MathHelper.Pi ); light_.ConeAngle = coneAngle_; }
		}

		[Category( "Spot Cone" )]
		[StraightAngle]
		[TypeConverter( typeof( DegreeConverter ) )]
		[DefaultValue( 0.0f )]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public float Hotspot
		{
			get { return hotspot_; }
			// The same 0 to π clamp applies here, and it is checked independently of ConeAngle.
			set { hotspot_ = Functions.Clamp( value, 0.0f, MathHelper.Pi ); light_.Hotspot = hotspot_; }
		}

		[Category( "Spot Cone" )]
		[DefaultValue( 1.0f )]
		[ValueRange( 0.0f, 128.0f )]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public float SpotDropoff
		{
			get { return spotDropoff_; }
			// Negative values become 0; no upper limit is applied in the setter.
			set { spotDropoff_ = System.Math.Max( value, 0.0f ); light_.SpotDropoff = spotDropoff_; }
		}

		#endregion
		#region Public

		public void TurnOn()
		{
			// Going through TurnedOn applies the on/off intensity rule to the light.
			TurnedOn = true;
		}

		public void TurnOff()
		{
			TurnedOn = false;
		}

		#endregion
		#region Private

		private void UpdateTarget()
		{
			// Aiming needs both a target and an owning GameObject; otherwise orientation is left
			// unchanged.
			GameObject go = Target;
			if ( go != null && GameObject != null )
			{
				// If the target is the spotlight's own object, it aims toward the world origin
				// instead, avoiding a zero direction. For example, own position (0,0,5) with a
				// target at (0,0,10) gives direction (0,0,5), facing +Z.
				Vector3 targetPos = ( go != GameObject ) ? go.Position : Vector3.Zero;
				GameObject.Orientation = Matrix3.Rotation( YawPitchRoll.FromForward( targetPos - GameObject.Position ) );
			}
		}

		#endregion
	}
}
