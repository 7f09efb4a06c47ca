using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Engine;
using Engine.Audio;
using Engine.Framework;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Math;
using Engine.ObjectSystem;
using Math = System.Math;

namespace ReefShot.ObjectSystem
{
	/// <summary>
	/// Represents a camera.
	/// </summary>
	[GameObjectComponent]
	public class StillCamera : Engine.ObjectSystem.Component
	{
		private static readonly string defaultPhotosDir_ = "Reef Shot Photos";
		private static readonly string shotSoundPath_ = @"sounds\shot.wav";
		private static readonly string unableToShotSoundPath_ = @"sounds\shot_fail.wav";
		private static readonly string zoomInSoundPath_ = @"sounds\zoom_in.wav";
		private static readonly string zoomOutSoundPath_ = @"sounds\zoom_out.wav";
		private static readonly string focusSoundPath_ = @"sounds\focus.wav";
		private static readonly string defocusShaderPath_ = @"shaders\DefocusFullscreen.cgfx";
		private static readonly string fxaaShaderPath_ = @"shaders\Fxaa.cgfx";

		private const bool recordModeAvailable_ = true;
		private const float recordedImageQuality_ = 0.98f;

		private const int maxZoomFactor_ = 4;

		private const int framebufferWidth_ = 1024;
		private const int framebufferHeight_ = 683;

		private const int textureWidth_ = 1024;
		private const int textureHeight_ = 1024;

		private const float defocusExponent_ = 6.0f;
		private const float cocRadius_ = 0.01f;
		private const float defocusLimit_ = 0.05f;
		private const float defocusLimitPerfect_ = 0.00004f;

		private RenderBuffer colorBuffer_;
		private RenderBuffer depthBuffer_;
		private Map map_;
		private Shader defocusShader_;
		private Shader fxaaShader_;

		private Camera camera_;
		private Voice focusVoice_;

		/// <summary>
		/// Default works out to about 0.3556, matching the DefaultValue on ScreenRatio.
		/// </summary>
		private float screenRatio_ = 100.0f / 281.25f;
		private float aspectRatio_ = 1.5f;

		private float zoomSpeed_ = 3.0f;
		private float baseZoom_ = 1.0f;
		private int zoomFactor_ = 1;

		private FocusMode focusMode_ = FocusMode.Manual;
		private float focusingSpeed_ = 1.0f;
		private float focusingStartTime_ = float.NegativeInfinity;
		private float focus_ = -1.0f;

		private float flashChargeTime_ = 2.0f;

		private int photoCount_ = 36;

		private bool on_ = true;

		private float lastShotTime_ = float.NegativeInfinity;
		private bool recordMode_ = false;

		/// <summary>
		/// Occurs, when shot taken.
		/// </summary>
		public event ShotTakenEventHandler ShotTaken;

		/// <summary>
		/// Initializes a new instance of the <see cref="StillCamera"/> class.
		/// </summary>
		public StillCamera()
		{
			colorBuffer_ = new RenderBuffer(framebufferWidth_, framebufferHeight_, Engine.Imaging.PixelFormat.UByte4);
			depthBuffer_ = new RenderBuffer(framebufferWidth_, framebufferHeight_, DepthStencilFormat.Float1);
			map_ = new Map("StillCamera.Map", AccessMode.ReadWrite, textureWidth_, textureHeight_, Engine.Imaging.PixelFormat.UByte4);
			map_.MinificationFilter = ImageFilter.Linear;
			map_.MagnificationFilter = ImageFilter.Linear;
			map_.MipmapFilter = ImageFilter.None;
			map_.WrapU = WrapMode.ClampToBorder;
			map_.WrapV = WrapMode.ClampToBorder;

			defocusShader_ = new Shader(defocusShaderPath_);
			defocusShader_.SetParameter("ColorMap", map_, false);
			defocusShader_.SetParameter("TextureOffset", new Vector2(0.0f, 0.0f));
			// Only the top-left 1024x683 region of the 1024x1024 map holds the image, so
			// coordinates are scaled into it; TextureMax stops half a texel short to avoid
			// sampling the unused area.
			defocusShader_.SetParameter("TextureScale", new Vector2((float)framebufferWidth_ / textureWidth_, (float)framebufferHeight_ / textureHeight_));
			defocusShader_.SetParameter("TextureMax", new Vector2((framebufferWidth_ - 0.5f) / textureWidth_, (framebufferHeight_ - 0.5f) / textureHeight_));

			fxaaShader_ = new Shader(fxaaShaderPath_);
			fxaaShader_.SetParameter("ColorMap", map_, false);
			fxaaShader_.SetParameter("RcpTextureSize", new Vector2(1.0f / textureWidth_, 1.0f / textureHeight_));
			fxaaShader_.SetParameter("TextureOffset", new Vector2(0.0f, 0.0f));
			fxaaShader_.SetParameter("TextureScale", new Vector2((float)framebufferWidth_ / textureWidth_, (float)framebufferHeight_ / textureHeight_));
			fxaaShader_.SetParameter("TextureMax", new Vector2((framebufferWidth_ - 0.5f) / textureWidth_, (framebufferHeight_ - 0.5f) / textureHeight_));

			camera_ = new Camera("StillCamera.Camera");
			camera_.AspectRatio = aspectRatio_;
			camera_.ZoomFactor = baseZoom_;

			focusVoice_ = new Voice(focusSoundPath_);
			focusVoice_.Looping = true;
		}

		/// <summary>
		/// Releases all unmanaged and managed resources used by the instance.
		/// </summary>
		/// <param name="disposing"><c>true</c> if the method is called explicitly; <c>false</c> if the method is called implicitly.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (focusVoice_ != null)
				{
					// Detach from the owning collection before disposing so the owner never holds
					// a disposed object.
					if (focusVoice_.HasOwner) { focusVoice_.Owner.Voices.Remove(focusVoice_); }
					focusVoice_.Dispose();
					focusVoice_ = null;
				}
				if (camera_ != null)
				{
					if (camera_.HasOwner) { camera_.Owner.Cameras.Remove(camera_); }
					camera_.Dispose();
					camera_ = null;
				}
				if (fxaaShader_ != null) { fxaaShader_.Dispose(); fxaaShader_ = null; }
				if (defocusShader_ != null) { defocusShader_.Dispose(); defocusShader_ = null; }
				if (map_ != null) { map_.Dispose(); map_ = null; }
				if (depthBuffer_ != null) { depthBuffer_.Dispose(); depthBuffer_ = null; }
				if (colorBuffer_ != null) { colorBuffer_.Dispose(); colorBuffer_ = null; }
			}

			base.Dispose(disposing);
		}

		#region Public Members

		/// <summary>
		/// Gets camera's object.
		/// </summary>
		/// <value>Camera's object.</value>
		[Browsable(false)]
		[NonSerializable]
		public Camera Camera
		{
			get { return camera_; }
		}

		/// <summary>
		/// Gets camera's view frustum.
		/// </summary>
		/// <value>The frustum of the camera.</value>
		[NonSerializable]
		[Browsable(false)]
		public ViewFrustum Frustum
		{
			get { return camera_.Frustum; }
		}

		/// <summary>
		/// Gets cameras actual location on the parends screen.
		/// </summary>
		/// <value>Location on the screen.</value>
		[Browsable(false)]
		[NonSerializable]
		public Vector2 ScreenLocation
		{
			get { return Vector2.Zero; }
		}

		/// <summary>
		/// Gets or sets the ratio of screen.
		/// </summary>
		/// <value>Size of camera screen.</value>
		[Percentage]
		[DefaultValue(0.35555556f)]
		[Category("Field of View")]
		[ReadOnly(true)]
		[RefreshProperties(RefreshProperties.All)]
		[Editor(@"Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(PercentageConverter))]
		public float ScreenRatio
		{
			get { return screenRatio_; }
			set
			{
				screenRatio_ = Functions.Clamp(value, 0.0f, 1.0f);
			}
		}

		/// <summary>
		/// Gets or sets the camera's aspect ratio (width / height).
		/// </summary>
		/// <value>The aspect ratio.</value>
		[DefaultValue(1.5f)]
		[ReadOnly(true)]
		[Category("Field of View")]
		public float AspectRatio
		{
			get { return aspectRatio_; }
			set
			{
				aspectRatio_ = value;
				camera_.AspectRatio = aspectRatio_;
			}
		}
		
		/// <summary>
		/// Gets or sets the zoom speed.
		/// </summary>
		/// <value>The speed of zoom.</value>
		[DefaultValue(3.0f)]
		[ReadOnly(true)]
		[Category("Field of View")]
		public float ZoomSpeed
		{
			get { return zoomSpeed_; }
			set { zoomSpeed_ = value; }
		}

		/// <summary>
		/// Gets camera's zoom factor.
		/// </summary>
		/// <value>The zoom factor of the camera.</value>
		[Browsable(false)]
		[NonSerializable]
		public float ZoomFactor
		{
			get { return camera_.ZoomFactor; }
		}

		/// <summary>
		/// Gets camera's reference zoom factor.
		/// </summary>
		/// <value>The reference zoom factor of the camera.</value>
		[Browsable(false)]
		[NonSerializable]
		public float ReferenceZoomFactor
		{
			get { return baseZoom_; }
		}

		/// <summary>
		/// Gets camera's zoom factor according to the reference value, i.e.  <b>ZoomFactor</b> / <b>ReferenceZoomFactor</b>.
		/// </summary>
		/// <value>The zoom factor's ratio to zoom reference value.</value>
		[Browsable(false)]
		[NonSerializable]
		public float ZoomFactorRatio
		{
			get { return camera_.ZoomFactor / baseZoom_; }
		}

		/// <summary>
		/// Gets a value indicating whether the camera is zooming.
		/// </summary>
		/// <value><c>true</c> if the camera is zooming; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		[NonSerializable]
		public bool Zooming
		{
			// Zooming is true while the animated zoom has not yet reached base zoom times the
			// discrete step.
			get { return !Functions.ApproxEquals(camera_.ZoomFactor, baseZoom_ * zoomFactor_); }
		}

		/// <summary>
		/// Gets camera's horizontal angle view in radians (range: <b>0</b> to <b>PI</b>).
		/// </summary>
		/// <value>The horizontal angle of view.</value>
		[Browsable(false)]
		[NonSerializable]
		[TypeConverter(typeof(DegreeConverter))]
		public float HorizontalFieldOfView
		{
			// Horizontal angle widens by the aspect ratio: at zoom 1 and aspect 1.5 it is
			// 2*atan(1.5), about 113 degrees, against 90 vertically.
			get { return (float)(2.0f * Math.Atan2(1.0f, camera_.ZoomFactor / aspectRatio_)); }
		}

		/// <summary>
		/// Gets camera's vertical angle view in radians (range: <b>0</b> to <b>PI</b>).
		/// </summary>
		/// <value>The vertical angle of view.</value>
		[Browsable(false)]
		[NonSerializable]
		[TypeConverter(typeof(DegreeConverter))]
		public float VerticalFieldOfView
		{
			get { return (float)(2.0f * Math.Atan2(1.0f, camera_.ZoomFactor)); }
		}

		/// <summary>
		/// Gets camera's near clipping plane.
		/// </summary>
		/// <value>The near clipping plane.</value>
		[Browsable(false)]
		[NonSerializable]
		public float NearClipPlane
		{
			get { return camera_.NearClipPlane; }
		}

		/// <summary>
		/// Gets camera's far clipping plane.
		/// </summary>
		/// <value>The far clipping plane.</value>
		[Browsable(false)]
		[NonSerializable]
		public float FarClipPlane
		{
			get { return camera_.FarClipPlane; }
		}

		/// <summary>
		/// Gets or sets camera's focus mode.
		/// </summary>
		/// <value>The focus mode.</value>
		[Category("Focus")]
		public FocusMode FocusMode
		{
			get { return focusMode_; }
			set { focusMode_ = value; }
		}

		/// <summary>
		/// Gets or sets the speed of camera's focusing.
		/// </summary>
		/// <value>The speed of focusing.</value>
		[Category("Focus")]
		[DefaultValue(1.0f)]
		[ReadOnly(true)]
		public float FocusingSpeed
		{
			get { return focusingSpeed_; }
			set { focusingSpeed_ = value; }
		}

		/// <summary>
		/// Gets a value indicating whether camera is focusing.
		/// </summary>
		/// <value><c>true</c> if the camera is focusing; otherwise, <c>false</c>.</value>
		[NonSerializable]
		[Browsable(false)]
		public bool IsFocusing
		{
			get { return focusingStartTime_ >= 0.0f; }
		}

		/// <summary>
		/// Gets the value of camera's focusing progress (range: <b>-1.0f</b> to <b>1.0f</b>).
		/// </summary>
		/// <value>
		/// 	<c>-1.0f</c> if the camera isn't focusing;
		///    the current focusing progress (rane: <c>-1.0f</c> to <c>1.0f</c>) if the camera is focusing.
		/// </value>
		[NonSerializable]
		[Browsable(false)]
		public float FocusingProgress
		{
			get { return focus_; }
		}

		/// <summary>
		/// Gets the approximated radius of circle of confusion as ratio of the area beyond the focal plane (range: <b>0.0f</b> to <b>1.0f</b>).
		/// </summary>
		/// <value>The defocus factor.</value>
		[NonSerializable]
		[Browsable(false)]
		public float DefocusFactor
		{
			get
			{
				if (focusMode_ == FocusMode.Auto) { return 0.0f; }
				// A high exponent keeps the factor tiny near the sharp point: |focus| 0.6 gives
				// about 0.047, just inside the 0.05 limit, while the perfect limit 0.00004 needs
				// |focus| under about 0.185.
				return (float)Math.Pow(Math.Abs(focus_), defocusExponent_);
			}
		}

		/// <summary>
		/// Gets a value indicating whether camera is focused.
		/// </summary>
		/// <value><c>true</c> if the camera is focused; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		[NonSerializable]
		public bool IsFocused
		{
			get
			{
				if (focusMode_ == FocusMode.Auto) { return true; }
				return DefocusFactor <= defocusLimit_;
			}
		}

		/// <summary>
		/// Gets a value indicating whether camera is perfect focused.
		/// </summary>
		/// <value><c>true</c> if camera is perfect focused; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		[NonSerializable]
		public bool IsPerfectFocused
		{
			get
			{
				if (focusMode_ == FocusMode.Auto) { return true; }
				return DefocusFactor <= defocusLimitPerfect_;
			}
		}

		/// <summary>
		/// Gets radius of convolution kernel used for defocus (range: <b>0.0f</b> to <b>1.0f</b>).
		/// </summary>
		/// <value>The radius of circle of confusion.</value>
		[NonSerializable]
		[Browsable(false)]
		public float CocRadius
		{
			get { return cocRadius_; }
		}

		/// <summary>
		/// Gets or sets the power charge time of the camera.
		/// </summary>
		/// <value>The flash charge time.</value>
		[Category("Flash")]
		[DefaultValue(2.0f)]
		[ReadOnly(true)]
		public float FlashChargeTime
		{
			get { return flashChargeTime_; }
			// Negative charge times are clamped to zero, which disables charging entirely.
			set { flashChargeTime_ = Math.Max(value, 0.0f); }
		}

		/// <summary>
		/// Gets a value indicating whether flash of camera is charging.
		/// </summary>
		/// <value><c>true</c> if the flash is charging; otherwise, <c>false</c>.</value>
		[NonSerializable]
		[Browsable(false)]
		public bool FlashCharging
		{
			// Without a game world, or before the first shot (lastShotTime_ negative), the flash
			// counts as charged; FlashCharging and IsFlashCharged are exact complements.
			get { return flashChargeTime_ > 0.0f && lastShotTime_ >= 0.0f && GameWorld != null && GameWorld.Time - lastShotTime_ < flashChargeTime_; }
		}

		/// <summary>
		/// Gets a value indicating whether flash of camera is charged.
		/// </summary>
		/// <value><c>true</c> if the flash is charged; otherwise, <c>false</c>.</value>
		[NonSerializable]
		[Browsable(false)]
		public bool IsFlashCharged
		{
			get { return flashChargeTime_ <= 0.0f || lastShotTime_ < 0.0f || GameWorld == null || GameWorld.Time - lastShotTime_ >= flashChargeTime_; }
		}

		/// <summary>
		/// Gets or sets the photo count.
		/// </summary>
		/// <value>The photo count.</value>
		[Category("Shots")]
		public int PhotoCount
		{
			get { return photoCount_; }
			set { photoCount_ = Math.Max(value, 0); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="StillCamera"/> is on.
		/// </summary>
		/// <value><c>true</c> if on; otherwise, <c>false</c>.</value>
		[Category("Operation")]
		[Editor(@"Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", typeof(System.Drawing.Design.UITypeEditor))]
		public bool TurnedOn
		{
			get { return on_; }
			set
			{
				if (value) { TurnOn(); }
				else { TurnOff(); }
			}
		}

		/// <summary>
		/// Gets a value indicating whether the record mode available.
		/// </summary>
		/// <value><c>true</c> if the record mode available; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		[NonSerializable]
		public bool RecordModeAvailable
		{
			get { return recordModeAvailable_; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to record photos.
		/// </summary>
		/// <value><c>true</c> if photos recording is enabled; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		[NonSerializable]
		public bool RecordMode
		{
			get { return recordMode_; }
			set { recordMode_ = value; }
		}

		/// <summary>
		/// Turns the camera on.
		/// </summary>
		public void TurnOn()
		{
			on_ = true;
		}

		/// <summary>
		/// Turns the camera off.
		/// </summary>
		public void TurnOff()
		{
			StopFocusing();

			on_ = false;
		}

		/// <summary>
		/// Starts focusing of the camera.
		/// </summary>
		public void StartFocusing()
		{
			if (!on_) { return; }

			if (photoCount_ <= 0)
			{
				GameWorld.AudioEnvironment.Play(unableToShotSoundPath_);
				return;
			}

			if (focusMode_ != FocusMode.Auto && focusingStartTime_ < 0.0f)
			{
				focusingStartTime_ = GameWorld.Time;
				focus_ = -1.0f;
				focusVoice_.Play();
			}
		}

		/// <summary>
		/// Stops the focusing of the camera.
		/// </summary>
		public void StopFocusing()
		{
			focusingStartTime_ = float.NegativeInfinity;
			focus_ = -1.0f;

			focusVoice_.Stop();
		}

		/// <summary>
		/// Takes the shot.
		/// </summary>
		public void TakeShot()
		{
			if (!on_) { return; }

			if (photoCount_ <= 0)
			{
				GameWorld.AudioEnvironment.Play(unableToShotSoundPath_);
				return;
			}

			// In Manual or other non-auto modes a shot needs a focusing cycle in progress; calling
			// this without StartFocusing does nothing, with no sound.
			if (focusMode_ != FocusMode.Auto && focusingStartTime_ < 0.0f) { return; }

			focusVoice_.Stop();

			// A shot while the flash is charging cancels the focusing cycle, so the player has to
			// start focusing again.
			if (!IsFlashCharged)
			{
				GameWorld.AudioEnvironment.Play(unableToShotSoundPath_);

				focusingStartTime_ = float.NegativeInfinity;
				focus_ = -1.0f;
				return;
			}

			GameWorld.AudioEnvironment.Play(shotSoundPath_);

			Renderer renderer = Renderer.Current;
			Scene scene = GameWorld.Scene;

			Viewport savedViewport = renderer.Viewport;
			RenderBuffer mainColorBuffer = renderer.ColorBuffer;
			RenderBuffer mainDepthBuffer = renderer.DepthBuffer;
			RenderBuffer mainStencilBuffer = renderer.StencilBuffer;

			renderer.SetFramebuffer(colorBuffer_, depthBuffer_, null);
			renderer.ClearFramebuffer(ColorMask.RGBA, scene.BackgroundColor, 1.0f, true);

			Camera savedActiveCamera = scene.ActiveCamera;
			scene.ActiveCamera = camera_;

			// The offscreen target is 1024x683, roughly 3:2, so the aspect is forced to 1.5 for
			// the shot regardless of the AspectRatio property.
			camera_.SetAspectRatio(1.0f, 1.5f);

			RenderOptions renderOptions = RenderOptions.Default;
			// Render layers selected by mask 0xE000 are left out of the photo, as are editor
			// helpers.
			renderOptions.LayerMask &= ~(RenderLayers)0xE000;
			renderOptions.RenderFlags &= ~RenderFlags.Helpers;

			scene.Render(null, renderOptions);

			// Blur diameter in framebuffer pixels: CocRadius 0.01 times defocus times 683. Fully
			// defocused (1.0) gives about 6.8 px; below one pixel the defocus pass would be
			// invisible, so FXAA smoothing is used instead.
			float cocDimension = CocRadius * DefocusFactor * framebufferHeight_;
			if (cocDimension < 1.0f)
			{
				renderer.CopyColorBufferTo(map_, 0, 0);
				renderer.DrawFullscreenQuad(fxaaShader_);
			}
			else
			{
				renderer.CopyColorBufferTo(map_, 0, 0);

				// CocScale is expressed in texture coordinates of the 1024x1024 map, not
				// framebuffer pixels.
				defocusShader_.SetParameter("CocScale", new Vector2(cocDimension / textureWidth_, cocDimension / textureHeight_));
				renderer.DrawFullscreenQuad(defocusShader_);
			}

			scene.ActiveCamera = savedActiveCamera;

			// The processed image is copied back into map_, so the texture handed to listeners
			// holds the blurred or smoothed result rather than the raw render.
			renderer.CopyColorBufferTo(map_, 0, 0);

			// The pixels are read before the main framebuffer is restored; after the switch the
			// photo is no longer the bound color buffer.
			Engine.Imaging.Image copiedColorBuffer = RecordMode ? renderer.ReadColorBuffer() : null;

			renderer.SetFramebuffer(mainColorBuffer, mainDepthBuffer, mainStencilBuffer);
			renderer.Viewport = savedViewport;

			// Focus state must be captured before focus_ is reset below, since the reset to -1
			// changes DefocusFactor to 1.
			bool focused = IsFocused;
			bool perfectFocused = IsPerfectFocused;

			focusingStartTime_ = float.NegativeInfinity;
			focus_ = -1.0f;
			lastShotTime_ = GameWorld.Time;
			--photoCount_;

			// Listeners run after the photo count is decremented and the flash timer restarted, so
			// they observe the post-shot state.
			RaiseShotTakenEvent(new ShotTakenEventArgs(map_, focused, perfectFocused, GameWorld.Time));

			if (copiedColorBuffer != null) { SavePhoto(copiedColorBuffer); }
		}

		/// <summary>
		/// Increments the zoom factor of the camera.
		/// </summary>
		public void ZoomIn()
		{
			if (!on_) { return; }

			if (zoomFactor_ < maxZoomFactor_)
			{
				GameWorld.AudioEnvironment.Play(zoomInSoundPath_);
				// Zoom steps double: 1, 2, 4. The cap assumes maxZoomFactor_ is a power of two.
				zoomFactor_ <<= 1;
			}
		}

		/// <summary>
		/// Decrements the zoom factor of the camera.
		/// </summary>
		public void ZoomOut()
		{
			if (!on_) { return; }

			if (zoomFactor_ > 1)
			{
				GameWorld.AudioEnvironment.Play(zoomOutSoundPath_);
				zoomFactor_ >>= 1;
			}
		}

		#endregion

		#region Component Overrides

		/// <summary>
		/// Called when the containing object was changing.
		/// </summary>
		/// <param name="e">Standard event arguments.</param>
		protected override void OnGameWorldChanging(EventArgs e)
		{
			base.OnGameWorldChanging(e);

			if (GameWorld != null)
			{
				// Voice and camera are unregistered from the old world before it changes and
				// re-added to the new one afterwards, so neither is ever in two worlds.
				GameWorld.AudioEnvironment.Voices.Remove(focusVoice_);
				GameWorld.Scene.Cameras.Remove(camera_);
			}
		}

		/// <summary>
		/// Called when the containing object was changed.
		/// </summary>
		/// <param name="e">Standard event arguments.</param>
		protected override void OnGameWorldChanged(EventArgs e)
		{
			base.OnGameWorldChanged(e);

			if (GameWorld != null)
			{
				GameWorld.Scene.Cameras.Add(camera_);
				UpdateProperties();
				UpdateTransformation();
				GameWorld.AudioEnvironment.Voices.Add(focusVoice_);
			}
		}

		/// <summary>
		/// Called when object must be attached to resource.
		/// </summary>
		/// <param name="e">Standard event arguments.</param>
		protected override void OnLoad(LoadEventArgs e)
		{
			base.OnLoad(e);

			if (e.PreloadResources && SoundSystem.Current != null)
			{
				SoundSystem.Current.PreloadSound(shotSoundPath_);
				SoundSystem.Current.PreloadSound(unableToShotSoundPath_);
				SoundSystem.Current.PreloadSound(zoomInSoundPath_);
				SoundSystem.Current.PreloadSound(zoomOutSoundPath_);
				SoundSystem.Current.PreloadSound(focusSoundPath_);
			}

			PerspectiveCamera perspectiveCamera = Siblings.TryGetItemOfType<PerspectiveCamera>();
			if (perspectiveCamera != null)
			{
				// The still camera's zoom is the sibling perspective camera's zoom divided by the
				// screen ratio, so its view covers only the screen-ratio part of the main view;
				// OnUpdate multiplies back when writing to the sibling.
				baseZoom_ = perspectiveCamera.ZoomFactor / screenRatio_;
				camera_.ZoomFactor = baseZoom_;
			}

			UpdateProperties();
			UpdateTransformation();
		}

		/// <summary>
		/// Called when object must be updated.
		/// </summary>
		/// <param name="e">Standard event arguments.</param>
		protected override void OnUpdate(UpdateEventArgs e)
		{
			base.OnUpdate(e);

			#region Zooming

			float toZoom = baseZoom_ * zoomFactor_;

			if (!Functions.ApproxEquals(camera_.ZoomFactor, toZoom))
			{
				if (camera_.ZoomFactor > toZoom)
				{
					// Zoom moves geometrically, by a factor of 1 + timeStep * speed per update,
					// and is clamped so it never overshoots the target.
					camera_.ZoomFactor = Math.Max(camera_.ZoomFactor / (1.0f + e.TimeStep * zoomSpeed_), toZoom);
				}
				else
				{
					camera_.ZoomFactor = Math.Min(camera_.ZoomFactor * (1.0f + e.TimeStep * zoomSpeed_), toZoom);
				}

				PerspectiveCamera perspectiveCamera = Siblings.TryGetItemOfType<PerspectiveCamera>();
				if (perspectiveCamera != null) { perspectiveCamera.ZoomFactor = camera_.ZoomFactor * screenRatio_; }
			}

			#endregion

			UpdateProperties();
			UpdateTransformation();

			#region Focusing

			if (focusMode_ != FocusMode.Auto && focusingStartTime_ >= 0.0f)
			{
				// focus_ follows a sine that starts at -1 (phase -pi/2), reaches 0 after a quarter
				// period and +1 at half a period. With speed 1.0 it is in focus (|focus| small)
				// around t = 0.25 s.
				focus_ = (float)Math.Sin((e.Time - focusingStartTime_) * focusingSpeed_ * (2.0f * (float)Math.PI) - 0.5f * (float)Math.PI);

				if (focusMode_ == FocusMode.Manual)
				{
					// Same phase as above; reaching pi is three quarters of a period (0.75 s at
					// speed 1.0), when focus_ is back near 0 on the falling side, and Manual mode
					// fires the shot itself.
					if ((e.Time - focusingStartTime_) * focusingSpeed_ * (2.0f * (float)Math.PI) - 0.5f * (float)Math.PI >= (float)Math.PI)
					{
						TakeShot();
					}
				}
			}

			#endregion
		}

		/// <summary>
		/// Called when the component must be drawn as a helper.
		/// </summary>
		/// <param name="e">Rendering arguments.</param>
		protected override void OnDrawHelper(RenderEventArgs e)
		{
			base.OnDrawHelper(e);

			Renderer renderer = e.Renderer;
			Camera camera = e.Camera;

			#region Draw Camera Frustum

			PerspectiveCamera perspectiveCamera = Siblings.TryGetItemOfType<PerspectiveCamera>();
			// Without a sibling perspective camera the helper falls back to a zoom of 3.2.
			float frustumScreenSize = 0.5f * screenRatio_ * ((perspectiveCamera != null) ? perspectiveCamera.ZoomFactor : 3.2f); //screen size in the screen plab
			float frustumNearDistance = 0.5f * frustumScreenSize / (float)Math.Tan(0.5f * VerticalFieldOfView); // should be in the screen plane.
			ViewFrustum frustum = camera_.Frustum;
			Segment leftTop = frustum.SegmentThru(new Vector2(-1.0f, +1.0f), frustumNearDistance);
			Segment rightTop = frustum.SegmentThru(new Vector2(+1.0f, +1.0f), frustumNearDistance);
			Segment rightBottom = frustum.SegmentThru(new Vector2(+1.0f, -1.0f), frustumNearDistance);
			Segment leftBottom = frustum.SegmentThru(new Vector2(-1.0f, -1.0f), frustumNearDistance);

			Color3 triangleColor = new Color3(0.5f, 0.9f, 0.5f);
			float triangleAlpha = 0.25f;
			renderer.DrawTriangle(leftTop.Start, leftTop.End, rightTop.End, camera, false, triangleColor, triangleAlpha);
			renderer.DrawTriangle(leftTop.Start, rightTop.End, rightBottom.End, camera, false, triangleColor, triangleAlpha);
			renderer.DrawTriangle(leftTop.Start, rightBottom.End, leftBottom.End, camera, false, triangleColor, triangleAlpha);
			renderer.DrawTriangle(leftTop.Start, leftBottom.End, leftTop.End, camera, false, triangleColor, triangleAlpha);
			renderer.DrawQuad(rightTop.End, leftTop.End, leftBottom.End, rightBottom.End, camera, false, triangleColor, triangleAlpha);

			Color3 triangleEdgeColor = new Color3(0.5f, 0.9f, 0.5f);
			float triangleEdgeAlpha = 0.5f;
			renderer.DrawTriangleOutline(leftTop.Start, leftTop.End, rightTop.End, camera, triangleEdgeColor, triangleEdgeAlpha);
			renderer.DrawTriangleOutline(leftTop.Start, rightTop.End, rightBottom.End, camera, triangleEdgeColor, triangleEdgeAlpha);
			renderer.DrawTriangleOutline(leftTop.Start, rightBottom.End, leftBottom.End, camera, triangleEdgeColor, triangleEdgeAlpha);
			renderer.DrawTriangleOutline(leftTop.Start, leftBottom.End, leftTop.End, camera, triangleEdgeColor, triangleEdgeAlpha);
			renderer.DrawQuadOutline(rightTop.End, leftTop.End, leftBottom.End, rightBottom.End, camera, triangleEdgeColor, triangleEdgeAlpha);

			#endregion
		}

		#endregion

		#region Event Raising

		private void RaiseShotTakenEvent(ShotTakenEventArgs e)
		{
			if (ShotTaken != null) { ShotTaken(this, e); }
		}

		#endregion

		#region Private Members

		private void UpdateProperties()
		{
			if (camera_.AspectRatio != aspectRatio_) { camera_.AspectRatio = aspectRatio_; }

			PerspectiveCamera perspectiveCamera = Siblings.TryGetItemOfType<PerspectiveCamera>();
			if (perspectiveCamera != null)
			{
				if (camera_.NearClipPlane != perspectiveCamera.NearClipPlane) { camera_.NearClipPlane = perspectiveCamera.NearClipPlane; }
				if (camera_.FarClipPlane != perspectiveCamera.FarClipPlane) { camera_.FarClipPlane = perspectiveCamera.FarClipPlane; }
			}
		}

		private void UpdateTransformation()
		{
			PerspectiveCamera perspectiveCamera = Siblings.TryGetItemOfType<PerspectiveCamera>();
			if (perspectiveCamera != null)
			{
				// The still camera is parented to the main camera and aimed through
				// ScreenLocation, which is always zero, so it looks down the main view's centre.
				Matrix3 rotation = Matrix3.FromForward(Vector3.Normalize(perspectiveCamera.ViewFrustum.Unproject(ScreenLocation)));
				if (camera_.Parent != perspectiveCamera.Camera) { camera_.Parent = perspectiveCamera.Camera; }
				camera_.Transformation = new AffineTransform(rotation, Vector3.Zero);
			}
		}

		private void SavePhoto(Engine.Imaging.Image image)
		{
			DateTime dateTaken = DateTime.Now;
			string directory = Project.StringTable.GetValueOrDefault("photos_folder", defaultPhotosDir_);
			directory = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures), directory);
			// The sortable timestamp format contains ':' and 'T', which are swapped for '-' so the
			// name is valid in a file path.
			string name = string.Format("{0:s}.jpg", dateTaken).Replace(':', '-').Replace('T', '-');
			if (GameWorld != null) { name = GameWorld.Name + '-' + name; }

			// Encoding runs on a separate thread; the image is owned by that thread and disposed
			// there.
			Thread thread = new Thread(() => { WriteJpegImage(image, directory, name, dateTaken, recordedImageQuality_); });
			thread.Start();
		}

		private static void WriteJpegImage(Engine.Imaging.Image image, string directory, String name, DateTime dateTaken, float quality)
		{
			try
			{
				string filename = Path.Combine(directory, name);

				if (!Directory.Exists(directory)) { Directory.CreateDirectory(directory); }
				bool saved = false;
				using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(image.Width, image.Height, image.Pitch, System.Drawing.Imaging.PixelFormat.Format32bppRgb, image.Data))
				{
					// PropertyItem has no public constructor, so one is created via reflection; if
					// that or setting the tag fails (libgdiplus supports no tags) the photo is saved
					// without a date tag.
					ConstructorInfo ctor = typeof(PropertyItem).GetConstructor(
						BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
					if (ctor != null)
					{
						PropertyItem propertyItem = (PropertyItem)ctor.Invoke(null);
						// Tag 0x9003 with type 2 (ASCII) is the Exif original date; the value must
						// be NUL terminated.
						propertyItem.Id = 0x9003;
						propertyItem.Type = 2;
						propertyItem.Value = Encoding.ASCII.GetBytes(dateTaken.ToString("yyyy:MM:dd HH:mm:ss") + '\0');
						propertyItem.Len = propertyItem.Value.Length;
						try { bitmap.SetPropertyItem(propertyItem); }
						catch (NotSupportedException) { }
					}

					foreach (ImageCodecInfo imageCodecInfo in ImageCodecInfo.GetImageEncoders())
					{
						if (imageCodecInfo.MimeType == "image/jpeg")
						{
							EncoderParameters encoderParameters = new EncoderParameters();
							// Quality 0.98 becomes encoder quality 98.
							encoderParameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Math.Round(quality * 100.0f));

							bitmap.Save(filename, imageCodecInfo, encoderParameters);

							saved = true;
							break;
						}
					}
				}

				if (!saved)
				{
					// Fallback when GDI+ offers no JPEG encoder.
					image.Save("file://" + filename, Engine.Imaging.ImageFormat.Jpeg, recordedImageQuality_);
				}
			}
			catch (Exception)
			{

			}
			finally
			{
				image.Dispose();
			}
		}

		#endregion
	}
}
