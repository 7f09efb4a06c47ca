/*
 * Draws an animated caustic light overlay for the whole game world. A shader is built from
 * ShaderPath and given the caustic texture, density, intensity, frame rate and frame count. After
 * that, each update pushes the current time, and each top-layer render pass renders the masked
 * render categories again through that shader, with fog parameters. Every property setter writes
 * its value into the shader only when a shader exists, and creating a shader pushes all cached
 * values at once. The constructor assigns ShaderPath before ColorMapPath, so the caustic map is
 * set a second time when ColorMapPath arrives.
 */
using System;
using Engine;
using Engine.ObjectSystem;
using Engine.Framework;
using Engine.FileSystem;
using Engine.Math;
using Engine.Graphics;
using System.ComponentModel;

namespace ReefShot.ObjectSystem
{
	[GameWorldComponent]
	public class AnimatedCaustics : Engine.ObjectSystem.Component
	{
		string shaderPath_;
		Shader shader_;
		string colorMapPath_;
		/// <summary>
		/// Scale reaches the shader inverted as CausticDensity, so the default 10 becomes a density
		/// of 0.1.
		/// </summary>
		float scale_ = 10;
		float intensity_ = 0.65f;
		float frameRate_ = 5;
		int frameCount_ = 32;
		RenderCategories renderCategories_ = RenderCategories.Water;
		bool visible_ = true;

		public AnimatedCaustics()
		{
			ShaderPath = "shaders\\AnimatedCaustics.cgfx";
			ColorMapPath = "effects\\causticanim.tga";
		}

		protected override void Dispose(bool disposing)
		{
			// Only managed disposal releases the shader. Clearing the field keeps OnUpdate and
			// OnRenderLayer from touching it afterwards.
			if (disposing && shader_ != null)
			{
				shader_.Dispose();
				shader_ = null;
			}

			base.Dispose(disposing);
		}

		[Category("Surface")]
		[DisplayName("Shader")]
		[Editor("Gde.Controls.PathEditor, Gde", typeof(System.Drawing.Design.UITypeEditor))]
		[ShaderPath]
		public string ShaderPath
		{
			get { return shaderPath_; }
			set
			{
				// Assigning the same path keeps the current shader. Any change disposes the old
				// one first, so at most one shader is owned at a time.
				if (shaderPath_ != value)
				{
					if (shader_ != null)
					{
						shader_.Dispose();
						shader_ = null;
					}

					shaderPath_ = value;

					// A null or empty path leaves no shader, which turns off rendering and all
					// parameter pushes until a path is set.
					if (!string.IsNullOrEmpty(shaderPath_))
					{
						shader_ = new Shader(shaderPath_);

						// A new shader starts with none of these values, so every cached setting
						// is pushed here.
						shader_.SetMap("CausticMap", AssetBuilder.BuildTexture(colorMapPath_));
						shader_.SetParameter("CausticDensity", 1 / scale_);
						shader_.SetParameter("CausticIntensity", intensity_);
						shader_.SetParameter("FrameRate", frameRate_);
						shader_.SetParameter("FrameCount", (float)frameCount_);
					}
				}
			}
		}

		[NonSerializable]
		[Browsable(false)]
		public Shader Shader
		{
			get { return shader_; }
		}

		[Category("Surface")]
		[DisplayName("ColorMap")]
		[Editor("Gde.Controls.PathEditor, Gde", typeof(System.Drawing.Design.UITypeEditor))]
		[ImagePath]
		public string ColorMapPath
		{
			get { return colorMapPath_; }
			set
			{
				if (colorMapPath_ != value)
				{
					colorMapPath_ = value;

					// Without a shader the path is only stored, and it is applied when ShaderPath
					// next creates one.
					if (shader_ != null)
						shader_.SetMap("CausticMap", AssetBuilder.BuildTexture(colorMapPath_));
				}
			}
		}

		[Category("Surface")]
		[DefaultValue(10f)]
		[ReadOnly(true)]
		public float Scale
		{
			get { return scale_; }
			set
			{
				// Negative input is clamped to 0, and the comparison uses the clamped value so
				// repeated clamped writes do nothing. A scale of 0 gives a float density of 1/0,
				// which is positive infinity.
				if (scale_ != Math.Max(value, 0))
				{
					scale_ = Math.Max(value, 0);

					if (shader_ != null)
						shader_.SetParameter("CausticDensity", 1 / scale_);
				}
			}
		}

		[Category("Surface")]
		[DefaultValue(0.65f)]
		[Editor("Gde.Controls.NumberEditor, Gde", typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(PercentageConverter))]
		[Percentage]
		[ReadOnly(true)]
		public float Intensity
		{
			get { return intensity_; }
			set
			{
				if (intensity_ != Math.Max(value, 0))
				{
					intensity_ = Math.Max(value, 0);

					if (shader_ != null)
						shader_.SetParameter("CausticIntensity", intensity_);
				}
			}
		}

		[Category("Animation")]
		[DefaultValue(5f)]
		[ReadOnly(true)]
		public float FrameRate
		{
			get { return frameRate_; }
			set
			{
				if (frameRate_ != Math.Max(value, 0))
				{
					frameRate_ = Math.Max(value, 0);

					if (shader_ != null)
						shader_.SetParameter("FrameRate", frameRate_);
				}
			}
		}

		[Category("Animation")]
		[DefaultValue(32)]
		[ReadOnly(true)]
		public int FrameCount
		{
			get { return frameCount_; }
			set
			{
				if (frameCount_ != Math.Max(value, 0))
				{
					// The count is kept as an int but is sent to the shader as a float.
					frameCount_ = Math.Max(value, 0);

					if (shader_ != null)
						shader_.SetParameter("FrameCount", (float)frameCount_);
				}
			}
		}

		[Category("Objects")]
		[DefaultValue(RenderCategories.Water)]
		[ReadOnly(true)]
		[Editor("Gde.Controls.FlagsEditor, Gde", typeof(System.Drawing.Design.UITypeEditor))]
		public RenderCategories RenderCategories
		{
			get { return renderCategories_; }
			set { renderCategories_ = value; }
		}

		[Category("Appearance")]
		[DefaultValue(true)]
		[Editor("Gde.Controls.BooleanEditor, Gde", typeof(System.Drawing.Design.UITypeEditor))]
		[ReadOnly(true)]
		public bool Visible
		{
			get { return visible_; }
			set { visible_ = value; }
		}

		public void Show()
		{
			visible_ = true;
		}

		public void Hide()
		{
			visible_ = false;
		}

		protected override void OnUpdate(UpdateEventArgs e)
		{
			base.OnUpdate(e);

			// Time is the only parameter pushed every frame; all others change only through their
			// setters.
			if (shader_ != null)
				shader_.SetParameter("Time", e.Time);
		}

		protected override void OnRenderLayer(RenderEventArgs e)
		{
			base.OnRenderLayer(e);

			// Draws only on the top layer, and only when visible, with a shader, with a colour map
			// path and with positive intensity. An intensity of 0 skips the pass entirely.
			if (e.Layer == RenderLayers.Top && visible_ && shader_ != null && !string.IsNullOrEmpty(colorMapPath_) && intensity_ > 0)
			{
				Engine.Graphics.Fog fog = GameWorld.Scene.Fog;
				// Fog is read from the scene each frame. The fourth component is the reciprocal of
				// the fog range: min 10 and max 50 give 1/40 = 0.025.
				shader_.SetParameter("FogParams", new Vector4(fog.Density, fog.MinDistance, fog.MaxDistance, 1 / (fog.MaxDistance - fog.MinDistance)));

				// Pre and post processing are switched off, and only top-layer objects in
				// renderCategories_ are drawn, with shader_ passed to the scene render.
				RenderOptions options = RenderOptions.Default;
				options.PreProcessEnabled = false;
				options.PostProcessEnabled = false;
				options.LayerMask = RenderLayers.Top;
				options.RenderMask = renderCategories_;
				GameWorld.Scene.Render(null, null, shader_, options);
			}
		}
	}
}
