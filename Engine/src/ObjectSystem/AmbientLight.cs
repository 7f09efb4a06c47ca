/*
 * Sends an ambient light's color and effective intensity to the scene of the game world holding
 * this component. Each setter stores its value and calls Update, and a change of game world calls
 * Update too. While no world is set, changes are only stored.
 */
using System;
using System.ComponentModel;
using Engine.Imaging;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Defines an ambient source of lighting.
	/// </summary>
	[GameWorldComponent]
	[Category("Graphics")]
	public class AmbientLight : Component
	{
		[Category("Lighting")]
		public Color3 Color
		{
			get { return color_; }
			set
			{
				color_ = value;
				Update();
			}
		}

		[Percentage]
		[Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, " +
			"Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[Category("Lighting")]
		[TypeConverter(typeof(PercentageConverter))]
		public float Intensity
		{
			get { return intensity_; }

			set
			{
				intensity_ = value;
				Update();
			}
		}

		[DefaultValue(true)]
		[Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, " +
			"Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[Category("Lighting")]
		public bool TurnedOn
		{
			get { return on_; }

			set
			{
				on_ = value;
				Update();
			}
		}

		// Sends the lighting properties to the game world's scene.
		private void Update()
		{
			if (GameWorld != null)
			{
				GameWorld.Scene.AmbientColor = color_;
				// Turning off sends 0 but keeps the stored intensity, so with intensity 0.3, off
				// sends 0 and on again sends 0.3.
				GameWorld.Scene.AmbientIntensity = (on_ ? intensity_ : 0);
			}
		}

		protected override void OnGameWorldChanged(EventArgs e)
		{
			base.OnGameWorldChanged(e);
			// Values set before the component joined a world reach the new world's scene here.
			Update();
		}

		/// <summary>
		/// Turns the light on.
		/// </summary>
		public void TurnOn()
		{
			TurnedOn = true;
		}

		/// <summary>
		/// Turns the light off.
		/// </summary>
		public void TurnOff()
		{
			TurnedOn = false;
		}

		private Color3 color_ = Color3.White;
		private float intensity_ = 0.3f;
		private bool on_ = true;
	}
}
