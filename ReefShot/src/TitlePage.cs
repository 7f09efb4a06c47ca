/*
 * Title screen page that loads a 3D scene, pins its camera, rocks the boat objects under a wave
 * pivot and draws a mirrored pass into a render target that feeds the ocean shader's reflection
 * map, then draws the scene, the layered-image widgets, version text and a fade-in. Play opens the
 * map page, Options opens the options page, and Quit or Escape shows a confirmation popup whose
 * Yes ends the menu, or goes to the demo end page in demo mode. The constructor reads
 * ReefShotGame.Current.DemoMode, so the game instance must exist first. Dispose frees the two
 * render targets and the scene.
 */
using System;

using Engine.Framework;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Math;
using Engine.UserInterface;

namespace ReefShot {
	/// <summary>
	/// Title screen page
	/// </summary>
	public class TitlePage : Page {
		/// <summary>
		/// Height of the background grid; its width is fixed at 80.
		/// </summary>
		private const float backgroundSize_ = 40;
		private const float logoSize_ = 4;

		private static readonly string imagePath_ = @"interface\title_menu.psd";
		private static readonly string scenePath_ = @"interface\menu\title_menu.dae";
		private static readonly string backgroundMapPath_ = @"interface\menu_background.png";
		/// <summary>
		/// Offset in camera space: it is transformed by cameraTransform_ before use, so the
		/// background follows wherever the scene's camera stands.
		/// </summary>
		private static readonly Vector3 backgroundPosition_ = new Vector3(0, 8.3f, 57);
		private static readonly string oceanNormalMapPath_ = @"effects\waves.dds";
		private static readonly string logoMapPath_ = @"interface\menu_logo.png";
		private static readonly Vector3 logoPosition_ = new Vector3(-6.4f, 1.4f, 20);

		/// <summary>
		/// Cycles per unit of update time, since each is multiplied by 2π and e.Time; the pitch
		/// value of 0.145 gives a period of about 6.9.
		/// </summary>
		private static readonly YawPitchRoll waveFrequency_ = new YawPitchRoll(0.021f, 0.145f, 0.085f);
		/// <summary>
		/// Peak rocking angles, in the radians YawPitchRoll is given elsewhere through
		/// Functions.Radians.
		/// </summary>
		private static readonly YawPitchRoll waveAmplitude_ = new YawPitchRoll(0.007f, 0.016f, 0.013f);

		/// <summary>
		/// Static so the game can switch it on from the "version" command-line flag before any
		/// TitlePage is built.
		/// </summary>
		private static bool versionInfo_;

		private Scene scene_;
		private Camera camera_;
		/// <summary>
		/// Orthonormalized camera pose captured once; OnPaint restores the camera from it after the
		/// mirrored pass, and the background and logo are placed relative to it.
		/// </summary>
		private AffineTransform cameraTransform_;
		/// <summary>
		/// Pivot whose orientation OnUpdate animates; top-level boat objects are parented to it so
		/// they rock together.
		/// </summary>
		private NullObject waveObject_;
		private GeometricObject oceanObject_;
		private Engine.Graphics.Shader oceanShader_;
		private RenderTargetMap reflectionColorMap_;
		private RenderTargetMap reflectionDepthMap_;

		private Button btnPlay_, btnOptions_, btnQuit_;
		private Label lblQuit_;
		private Button btnYes_, btnNo_;
		/// <summary>
		/// Version string
		/// </summary>
		string versionString_;

		/// <summary>
		/// Initializes a new instance of the <see cref="TitlePage"/> class.
		/// </summary>
		public TitlePage() {
			scene_ = AssetLoader.LoadScene(scenePath_);

			camera_ = scene_.ActiveCamera;
			// Detaching the camera keeps its pose independent of any parent animation once it is
			// pinned below.
			camera_.Unparent();
			camera_.NearClipPlane = 1;
			camera_.FarClipPlane = 60;

			//Keep orientation, lock position to intial position
			cameraTransform_ = AffineTransform.Orthonormalize(camera_.WorldTransformation);
			// World reference frame makes the assigned transform absolute, locking the camera at
			// its initial pose.
			camera_.ReferenceFrame = ReferenceFrame.World;
			camera_.Transformation = cameraTransform_;

			scene_.AmbientColor = Color3.FromRgb(49, 86, 92);
			scene_.AmbientIntensity = 0.3f;
			scene_.Lights.Clear();

			Light light = new Light("ReefShot.TitlePage.Light", LightType.Directional);
			light.Color = Color3.White;
			light.Orientation = Matrix3.Rotation(new YawPitchRoll(Functions.Radians(90), Functions.Radians(20), 0));
			scene_.Lights.Add(light);

			waveObject_ = new NullObject("ReefShot.TitlePage.WaveObject");
			// Starting at full pitch amplitude matches OnUpdate at time 0, where cos gives 1 and
			// both sines give 0.
			waveObject_.Orientation = Matrix3.Rotation(new YawPitchRoll(0, waveAmplitude_.Pitch, 0));
			scene_.Objects.Add(waveObject_);

			// waveObject_ was just added, so it is visited here too, which is why it is excluded
			// from reparenting.
			foreach (NullObject obj in scene_.Objects) {
				bool isBackground = obj.Name.Contains("background");
				bool isBoat = obj.Name.Contains("boat");

				if (obj.Name == "bback01") {
					obj.Visible = false;
				}
				
				//Add the boat to the wave object
				if (obj != waveObject_ &&
					obj.Parent == null) {

					// Only objects without a parent are moved under the pivot; children of a boat
					// already follow it.
					if (isBoat) {
						obj.Parent = waveObject_;
					}
				}

				//Show in reflections
				obj.RenderCategory |= 8;

				// Imported background geometry is hidden and unlit; the textured grid built below
				// takes its place.
				if (isBackground && obj is GeometricObject) {
					obj.Visible = false;
					((GeometricObject)obj).Lighting = false;
				}

				if (!isBackground && obj is GeometricObject) {
					foreach (Material material in ((GeometricObject)obj).Materials) {
						// Only fully opaque materials get a replacement shader: Shiny when the
						// specular colour has any luminance, Matte otherwise; translucent
						// materials keep theirs.
						if (material.Opacity == 1) {
							material.Shader = new Engine.Graphics.Shader(material.SpecularColor.Luminance > 0 ?
								@"shaders\Shiny.cgfx" : @"shaders\Matte.cgfx");
						}
					}
				}

				//Loop the boat animation
				if (isBoat) {
					foreach (Controller controller in obj.Controllers) {
						if (controller is MotionPath) {
							foreach (FCurve curve in ((MotionPath)controller).Curves) {
								// Linear extrapolation keeps the boat path moving along its end
								// slope as scene time grows past the last key, instead of holding
								// the final value.
								curve.ExtrapolationAfterEnd = FCurveExtrapolation.Linear;
							}
						}
					}
				}
			}

			//Background
			GeometricObject backgroundObject = GeometricObject.CreateGrid("ReefShot.TitlePage.BackgroundObject", 
				Axis.Z, new Vector2(80, backgroundSize_), 1, 1, false, Color3.White);
			backgroundObject.Materials[0].ColorMap = AssetBuilder.BuildTexture(backgroundMapPath_);
			backgroundObject.Lighting = false;
			// Keeping the background out of depth writes lets everything drawn after it show in
			// front regardless of distance.
			backgroundObject.LayerMask = 1;
			backgroundObject.DepthMask = DepthMask.None;
			backgroundObject.RenderCategory |= 8;
			// The camera-space offset becomes a world position, and only the yaw of the camera's
			// forward axis is kept so the backdrop stands upright facing along the camera's
			// heading.
			backgroundObject.Position = Vector3.Transform(backgroundPosition_, cameraTransform_);
			backgroundObject.Orientation = Matrix3.Rotation(new YawPitchRoll(YawPitchRoll.FromForward(cameraTransform_.Basis[2]).Yaw, 0, 0));
			scene_.Objects.Add(backgroundObject);

			{
				//Logo
				GeometricObject logoObject = GeometricObject.CreateGrid("ReefShot.TitlePage.LogoObject", 
					Axis.Z, logoSize_, 1, false, Color3.White);
				// Pixels with alpha at or below 0.01 are discarded; the rest blend over what is
				// behind.
				logoObject.Materials[0].AlphaThreshold = 0.01f;
				logoObject.Materials[0].BlendMode = BlendMode.Over;
				logoObject.Materials[0].ColorMap = AssetBuilder.BuildTexture(logoMapPath_);
				logoObject.Lighting = false;
				logoObject.RenderCategory |= 8;
				// Translating by logoPosition_ and then applying cameraTransform_ places the logo
				// relative to the camera, like the background.
				logoObject.Transformation = AffineTransform.Concat(AffineTransform.Translation(logoPosition_), cameraTransform_);
				scene_.Objects.Add(logoObject);

				//Ocean
				oceanObject_ = GeometricObject.CreateGrid("ReefShot.TitlePage.OceanObject", Axis.Y,
					new Vector2(60, 60), 30, 30, false, Color3.White);
				// Lying at y = 0 is what makes the mirror across y in OnPaint line up with the
				// water surface.
				oceanObject_.Position = new Vector3(5, 0, -5); // Assume oceanObject_ lies on a plane y = 0
				oceanObject_.LayerMask = 8;
				oceanShader_ = new Engine.Graphics.Shader(@"shaders\WaterSurface.cgfx");
				oceanShader_.TechniqueName = "LocalReflections";
				oceanObject_.Materials[0].Shader = oceanShader_;
				oceanObject_.Materials[0].NormalMap = AssetBuilder.BuildTexture(oceanNormalMapPath_);
				scene_.Objects.Add(oceanObject_);

				//Reflection buffer
				reflectionColorMap_ = new RenderTargetMap(512, 512, Engine.Imaging.PixelFormat.R8G8B8);
				reflectionDepthMap_ = new RenderTargetMap(512, 512, DepthStencilFormat.Depth);

				//Set water parameters
				oceanShader_.SetParameter("ReflectionMap", reflectionColorMap_, false);

				LoadLayeredImage(imagePath_);
				// The popup stays hidden until PopupVisible is set to true.
				Geometry.Layers["PopupBackground"].Visible = false;

				btnPlay_ = Button.FromGeometryLayers(Geometry.Layers["PlayButtonNormal"],
					Geometry.Layers["PlayButtonHover"]);
				btnPlay_.TextId = "title_menu_play";
				btnPlay_.SetTextOffset(-6, -2);
				btnPlay_.Font = new RenderableFont("fonts\\CPMono_v07_Plain_0.otf", 23);
				// Play opens the map page through GoToMainMenu.
				btnPlay_.Click += (a, b) => GoToMainMenu();
				Widgets.Add(btnPlay_);

				btnOptions_ = Button.FromGeometryLayers(Geometry.Layers["OptionsButtonNormal"],
					Geometry.Layers["OptionsButtonHover"]);
				btnOptions_.TextId = "title_menu_options";
				btnOptions_.SetTextOffset(-6, -2);
				btnOptions_.Font = new RenderableFont("fonts\\CPMono_v07_Plain_0.otf", 23);
				btnOptions_.Click += (a, b) => Menu.ActivePage = Menu.Pages[typeof(OptionsPage)];
				Widgets.Add(btnOptions_);

				btnQuit_ = Button.FromGeometryLayers(Geometry.Layers["QuitButtonNormal"],
					Geometry.Layers["QuitButtonHover"]);
				btnQuit_.TextId = "title_menu_quit";
				btnQuit_.SetTextOffset(-6, -2);
				btnQuit_.Font = new RenderableFont("fonts\\CPMono_v07_Plain_0.otf", 23);
				btnQuit_.Click += (a, b) => {
					ShowPopup();
				};
				Widgets.Add(btnQuit_);

				// The quit question is drawn on the popup background layer and starts hidden along
				// with the Yes and No buttons.
				lblQuit_ = Label.FromGeometryLayer(Geometry.Layers["PopupBackground"], -40, -40);
				lblQuit_.TextId = "generic_quit_question";
				lblQuit_.TextAlignment = TextAlignment.Center;
				lblQuit_.SetTextColor(Color3.White);
				lblQuit_.Visible = false;
				Widgets.Add(lblQuit_);

				btnYes_ = Button.FromGeometryLayers(Geometry.Layers["YesButtonNormal"],
					Geometry.Layers["YesButtonHover"]);
				btnYes_.TextId = "generic_yes";
				btnYes_.SetTextOffset(-3, -3);
				btnYes_.Click += (a, b) => Quit();
				btnYes_.Visible = false;
				Widgets.Add(btnYes_);

				btnNo_ = Button.FromGeometryLayers(Geometry.Layers["NoButtonNormal"],
					Geometry.Layers["NoButtonHover"]);
				btnNo_.TextId = "generic_no";
				btnNo_.SetTextOffset(-3, -3);
				btnNo_.Click += (a, b) => HidePopup();
				btnNo_.Visible = false;
				Widgets.Add(btnNo_);

				Font = new RenderableFont("fonts\\CPMono_v07_Plain_0.otf", 20);

				// Hosted without an entry assembly (as in the tests), the program's own assembly gives
				// the version.
				System.Version version = (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(TitlePage).Assembly).GetName().Version;
				if (version.Major == 0 || VersionInfo) {
					versionString_ = version.ToString();
				}

				//Custom demo string
				if (ReefShotGame.Current.DemoMode) {
					// In demo mode the demo string is shown alone, or prefixed to the version with
					// a space when one was chosen above.
					if (string.IsNullOrEmpty(versionString_)) {
						versionString_ = Engine.Framework.Project.StringTable.GetValue("title_demo");
					}
					else {
						versionString_ = Engine.Framework.Project.StringTable.GetValue("title_demo") + " " + versionString_;
					}
				}
			}
		}

		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations before the <see cref="TitlePage"/> is reclaimed by garbage collection.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing) {
			// Render targets and the scene are released only on explicit disposal; finalizer calls
			// leave them to the base class.
			if (disposing) {
				if (reflectionDepthMap_ != null) {
					reflectionDepthMap_.Dispose();
					reflectionDepthMap_ = null;
				}

				if (reflectionColorMap_ != null) {
					reflectionColorMap_.Dispose();
					reflectionColorMap_ = null;
				}

				if (scene_ != null) {
					scene_.Dispose();
					scene_ = null;
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Collects version information
		/// </summary>
		public static bool VersionInfo {
			get { return versionInfo_; }
			set { versionInfo_ = value; }
		}

		/// <summary>
		/// Visibility of the quit label stands for the whole popup; setting it shows or hides the
		/// popup parts and disables the three main buttons while it is up.
		/// </summary>
		private bool PopupVisible {
			get { return lblQuit_.Visible; }
			set {
				Geometry.Layers["PopupBackground"].Visible = value;
				btnPlay_.Enabled = !value;
				btnOptions_.Enabled = !value;
				btnQuit_.Enabled = !value;
				btnYes_.Visible = value;
				btnNo_.Visible = value;
				lblQuit_.Visible = value;
			}
		}

		/// <summary>
		/// Called when the page is activated.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> object that contains the event data</param>
		protected override void OnActivated(EventArgs e) {
			// The main buttons are re-enabled on activation because OnDeactivate disabled them
			// when another page took over.
			base.OnActivated(e);
			btnPlay_.Enabled = true;
			btnOptions_.Enabled = true;
			btnQuit_.Enabled = true;
		}

		/// <summary>
		/// Called when the page is deactivated.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> object that contains the event data</param>
		protected override void OnDeactivate(EventArgs e) {
			base.OnDeactivate(e);
			btnPlay_.Enabled = false;
			btnOptions_.Enabled = false;
			btnQuit_.Enabled = false;
		}

		/// <summary>
		/// Called when the page and its child widgets need to be updated.
		/// </summary>
		/// <param name="e">An <see cref="UpdateEventArgs"/> object that contains the event data</param>
		protected override void OnUpdate(UpdateEventArgs e) {
			base.OnUpdate(e);

			// Advancing scene time drives the imported animations, including the boat motion paths
			// made to extrapolate in the constructor.
			scene_.SetTime(e.Time);

			//Wave
			YawPitchRoll rollAmounts = new YawPitchRoll(waveAmplitude_.Yaw * (float)System.Math.Sin(e.Time * waveFrequency_.Yaw * Functions.TwoPi),
				waveAmplitude_.Pitch * (float)System.Math.Cos(e.Time * waveFrequency_.Pitch * Functions.TwoPi),
				waveAmplitude_.Roll * (float)System.Math.Sin(e.Time * waveFrequency_.Roll * Functions.TwoPi));
			// Each axis is amplitude × sin or cos of 2π × frequency × time; at time 0 that gives
			// yaw 0, pitch 0.016 and roll 0.
			waveObject_.Orientation = Matrix3.Rotation(rollAmounts);
		}

		/// <summary>
		/// Called when the page needs to be painted.
		/// </summary>
		/// <param name="e">A <see cref="PaintEventArgs"/> object that contains the event data</param>
		protected override void OnPaint(Engine.Framework.PaintEventArgs e) {
			Renderer renderer = e.Renderer;

			//Set aspect ratio
			Viewport viewport = renderer.Viewport;
			// The viewport was saved just above so it can be restored after the reflection pass
			// replaces it.
			camera_.SetAspectRatio();

			//Water reflection
			renderer.SetFramebuffer(reflectionColorMap_, reflectionDepthMap_, null);
			// The viewport covers the whole reflection target, which is cleared to mid grey with
			// zero alpha and a cleared depth buffer.
			renderer.Viewport = new Viewport(0, reflectionColorMap_.Width, 0, reflectionColorMap_.Height);
			renderer.ClearFramebuffer(ColorMask.All, 0.5f, 0.5f, 0.5f, 0, true);

			//Reflect camera
			camera_.ReferenceFrame = ReferenceFrame.World;
			// Scaling y by -1 mirrors the camera across the y = 0 plane where the ocean lies,
			// giving the view reflected in the water.
			camera_.Transformation = AffineTransform.Concat(cameraTransform_,
				AffineTransform.Scaling(new Vector3(1, -1, 1)));

			//Render scene
			RenderOptions renderOptionsElements = RenderOptions.Default;
			// Mask 8 draws only objects whose RenderCategory got that bit in the constructor;
			// shaders and pre-processing are off for this pass.
			renderOptionsElements.RenderMask = (RenderCategories)8;
			renderOptionsElements.ShadersEnabled = false;
			renderOptionsElements.PreProcessEnabled = false;
			// A clip plane with upward normal and offset 0.1 is passed so geometry is cut near the
			// water level in the mirrored view.
			scene_.Render(null, new Plane(0, 1, 0, 0.1f), null, renderOptionsElements);

			//Restore rendering settings
			renderer.SetFramebuffer(null, null, null);
			renderer.Viewport = viewport;

			//Restore camera rotation
			camera_.Transformation = cameraTransform_;

			//Render scene
			scene_.Render();

			//Text
			base.OnPaint(e);

			// Version text goes at the bottom right, 16 reference units in from the right edge.
			if (!string.IsNullOrEmpty(versionString_)) {
				Font.Type(versionString_, 8, 0, Engine.Framework.Project.Configuration.ReferenceWidth - 16,
					Engine.Framework.Project.Configuration.ReferenceHeight, TextAlignment.Right | TextAlignment.Bottom, Color3.White);
			}

			//Fade in
			if (Time < 1) {
				// White quad with opacity 1 − Time, so at Time 0.25 it covers at 0.75 and vanishes
				// once Time reaches 1.
				renderer.DrawFullscreenQuad(Color3.White, 1 - Time, BlendMode.Over);
			}
		}

		protected override void OnKeyReleased(Engine.Input.KeyEventArgs e) {
			base.OnKeyReleased(e);

			// Escape toggles the popup, so a second press hides it again.
			if (e.KeyCode == Engine.Input.KeyCode.Escape) {
				PopupVisible = !PopupVisible;
			}
		}

		private void ShowPopup() {
			PopupVisible = true;
		}

		private void HidePopup() {
			PopupVisible = false;
		}

		private void GoToMainMenu() {
			// Play leads to the map page, not back to a main page.
			Menu.ActivePage = Menu.Pages[typeof(MapPage)];
		}

		private void Quit() {
			// In demo mode quitting shows the demo end page instead of finishing the menu state.
			if (ReefShotGame.Current.DemoMode) {
				Menu.ActivePage = Menu.Pages[typeof(DemoEndPage)];
			}
			else {
				Menu.Finish();
			}
		}
	}
}
