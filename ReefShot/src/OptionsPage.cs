/*
 * Builds and runs the menu's options screen. The constructor checks the display and graphics
 * device for the choices it can offer, loads the layered interface image and creates each slider,
 * toggle and arrow button from its named geometry layers. Audio gains, gamma, caustics and
 * plankton are written into the shared ReefShotOptions instance as soon as they change. Display
 * mode, antialiasing, synchronization and language are held as indices into the checked arrays
 * until Apply copies every control back and saves. OnActivated rebuilds those indices from the
 * stored options, and while the page is open the title page keeps updating and painting underneath
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Engine;
using Engine.ObjectSystem;
using Engine.Framework;
using Engine.Graphics;
using Engine.Imaging;
using Engine.UserInterface;

namespace ReefShot
{
	/// <summary>
	/// Describes the options screen with its widgets.
	/// </summary>
	public class OptionsPage : Page
	{
		// Column caption y-positions, and label positions
		private const int captionPositionY_ = 224;

		/// <summary>
		/// Screen position of the restart hint that OnPaint types with the page's own font.
		/// </summary>
		private const int infoPositionX_ = 353;
		private const int infoPositionY_ = 780;

		/// <summary>
		/// Gets or sets the game world.
		/// </summary>
		[Browsable(false)]
		public GameWorld GameWorld
		{
			get { return gameWorld_; }
			set { gameWorld_ = value; }
		}
		private GameWorld gameWorld_;

		/// <summary>
		/// Choices offered by the arrow buttons. Each array is filled once in the constructor and
		/// only read afterwards, and the matching index field below selects one entry or -1.
		/// </summary>
		private Size[] displayModes_;
		private AntialiasingMode[] antialiasingModes_;
		private DisplaySynchronization[] displaySynchronizations_;
		private string[] languages_;

		// Current head settings, index = -1 denotes the default
		private int displayModeIndex_  = -1;
		/// <summary>
		/// Each index points into its array above. Apply and the text updaters turn -1 into an
		/// empty screen size, zero samples, the enum value 0 or the configured default language.
		/// </summary>
		private int antialiasingModeIndex_ = -1;
		private int displaySynchronizationIndex_ = -1;
		private int languageIndex_ = -1;

		// Controls
		private Button btnApply_;
		private Button btnDone_;
		private Slider sldSoundGain_;
		private Slider sldSpeechGain_;
		private Slider sldMusicGain_;
		private Label lblDisplayMode_;
		private Button btnDisplayModeLeft_;
		private Button btnDisplayModeRight_;
		private Label lblAntialiasingMode_;
		private Button btnAntialiasingModeLeft_;
		private Button btnAntialiasingModeRight_;
		private Label lblDisplaySynchronization_;
		private Button btnDisplaySynchronizationLeft_;
		private Button btnDisplaySynchronizationRight_;
		private Slider sldGammaCorrection_;
		private Button btnCaustics_;
		private Button btnPlankton_;
		private Slider sldControllerSensitivity_;
		private Button btnReverseYAxis_;
		private Label lblLanguage_;
		private Button btnLanguageLeft_;
		private Button btnLanguageRight_;

		// Caption font
		private RenderableFont captionFont_;

		#region Movie

		/// <summary>
		/// Title page time captured on activation. OnUpdate adds it to each frame time passed to
		/// the title page, so that page is driven from the captured time onward.
		/// </summary>
		private float titleTimeOffset_;

		#endregion
		#region Init / Dispose

		/// <summary>
		/// Creates a new options page.
		/// </summary>
		public OptionsPage()
		{
			// Display modes come straight from the system list, and none are filtered here.
			displayModes_ = Win32.GetDisplayModes();

			// Determine which antialiasing modes are supported by the current device
			List<AntialiasingMode> supportedAntialiasingModes = new List<AntialiasingMode>();
			// Each enum value is used as a sample count and kept only if an RGBA8 framebuffer with
			// 24-bit depth and 8-bit stencil supports it. None is left out because the -1 index
			// already stands for no antialiasing in the labels and in Apply.
			foreach (int mode in Enum.GetValues(typeof(AntialiasingMode)))
			{
				if (mode != (int)AntialiasingMode.None && GLRenderer.IsFramebufferFormatSupported(
					PixelFormat.R8G8B8A8_UNorm, DepthStencilFormat.D24_UNorm_S8_UInt, mode))
				{
					supportedAntialiasingModes.Add((AntialiasingMode)mode);
				}
			}
			antialiasingModes_ = supportedAntialiasingModes.ToArray();

			// Determine the display synchronization modes
			List<DisplaySynchronization> displaySynchronizations = new List<DisplaySynchronization>();
			// VSync is offered only with swap control, and adaptive VSync only when tear control
			// is also present, so the array holds zero, one or two entries.
			if (GLRenderer.IsFeatureSupported(GLFeatureFlags.SwapControl))
			{
				displaySynchronizations.Add(DisplaySynchronization.VSync);
				if (GLRenderer.IsFeatureSupported(GLFeatureFlags.SwapControlTear))
					displaySynchronizations.Add(DisplaySynchronization.AdaptiveVSync);
			}
			displaySynchronizations_ = displaySynchronizations.ToArray();

			// Determine the supported languages
			languages_ = Project.Configuration.LanguageCodes;

			// Load interface and add controls
			LoadLayeredImage(imagePath_);

			// Apply
			btnApply_ = Button.FromGeometryLayers(Geometry.Layers["ApplyButtonNormal"], Geometry.Layers["ApplyButtonHover"]);
			btnApply_.TextId = "options_apply";
			btnApply_.SetTextOffset(-2, -2);
			btnApply_.Font = new RenderableFont(@"fonts\CPMono_v07_Plain_0.otf", 20.0f);
			// Apply stores and saves every control value but leaves the page open.
			btnApply_.Click += delegate(object a, EventArgs b) { Apply(); };
			Widgets.Add(btnApply_);

			// Done
			btnDone_ = Button.FromGeometryLayers(Geometry.Layers["DoneButtonNormal"], Geometry.Layers["DoneButtonHover"]);
			btnDone_.TextId = "options_done";
			btnDone_.SetTextOffset(-2, -2);
			btnDone_.Font = new RenderableFont(@"fonts\CPMono_v07_Plain_0.otf", 20.0f);
			// Apply runs before Close, so the settings are saved before the title page, or no
			// page, becomes active.
			btnDone_.Click += delegate(object a, EventArgs b) { Apply(); Close(); };
			Widgets.Add(btnDone_);

			// Sound Gain
			sldSoundGain_ = Slider.FromGeometryLayers(
				Geometry.Layers["SfxBackgroundNormal"],
				Geometry.Layers["SfxBackgroundHover"],
				Geometry.Layers["SfxBar"],
				Geometry.Layers["SfxBar"],
				Geometry.Layers["SfxHandleNormal"],
				Geometry.Layers["SfxHandleHover"]
			);
			sldSoundGain_.TextId = "options_audio_sfx";
			sldSoundGain_.SetTextColor(labelColor_);
			sldSoundGain_.SetTextOffset(0, -16);
			sldSoundGain_.TextAlignment = TextAlignment.Left;
			sldSoundGain_.TextLocation = TextAlignment.Top;
			// Gains span 0 to 1, and the stored gain is assigned after the range is set.
			sldSoundGain_.SetRange(0.0f, 1.0f);
			sldSoundGain_.Value = ReefShotOptions.Instance.SoundGain;
			// The handler writes each change to the shared options at once, so ReefShotOptions
			// holds the new gain even before Apply runs.
			sldSoundGain_.ValueChanged += delegate(object a, EventArgs b) { ReefShotOptions.Instance.SoundGain = sldSoundGain_.Value; };
			Widgets.Add(sldSoundGain_);

			// Speech Gain
			sldSpeechGain_ = Slider.FromGeometryLayers(
				Geometry.Layers["VoiceBackgroundNormal"],
				Geometry.Layers["VoiceBackgroundHover"],
				Geometry.Layers["VoiceBar"],
				Geometry.Layers["VoiceBar"],
				Geometry.Layers["VoiceHandleNormal"],
				Geometry.Layers["VoiceHandleHover"]
			);
			sldSpeechGain_.TextId = "options_audio_voice";
			sldSpeechGain_.SetTextColor(labelColor_);
			sldSpeechGain_.SetTextOffset(0, -16);
			sldSpeechGain_.TextAlignment = TextAlignment.Left;
			sldSpeechGain_.TextLocation = TextAlignment.Top;
			sldSpeechGain_.SetRange(0.0f, 1.0f);
			sldSpeechGain_.Value = ReefShotOptions.Instance.SpeechGain;
			sldSpeechGain_.ValueChanged += delegate(object a, EventArgs b) { ReefShotOptions.Instance.SpeechGain = sldSpeechGain_.Value; };
			Widgets.Add(sldSpeechGain_);

			// Music Gain
			sldMusicGain_ = Slider.FromGeometryLayers(
				Geometry.Layers["MusicBackgroundNormal"],
				Geometry.Layers["MusicBackgroundHover"],
				Geometry.Layers["MusicBar"],
				Geometry.Layers["MusicBar"],
				Geometry.Layers["MusicHandleNormal"],
				Geometry.Layers["MusicHandleHover"]
			);
			sldMusicGain_.TextId = "options_audio_music";
			sldMusicGain_.SetTextColor(labelColor_);
			sldMusicGain_.SetTextOffset(0, -16);
			sldMusicGain_.TextAlignment = TextAlignment.Left;
			sldMusicGain_.TextLocation = TextAlignment.Top;
			sldMusicGain_.SetRange(0.0f, 1.0f);
			sldMusicGain_.Value = ReefShotOptions.Instance.MusicGain;
			sldMusicGain_.ValueChanged += delegate(object a, EventArgs b) { ReefShotOptions.Instance.MusicGain = sldMusicGain_.Value; };
			Widgets.Add(sldMusicGain_);

			// Resolution
			Label lblResolution = new Label("options_video_resolution", 820, 284, 314, 25);
			lblResolution.SetTextColor(labelColor_);
			lblResolution.TextAlignment = TextAlignment.Right;
			Widgets.Add(lblResolution);

			// Initial text id only. UpdateDisplayModeText replaces it with the chosen resolution
			// or the default text whenever the index changes.
			lblDisplayMode_ = new Label("options_video_resolution_default", 904, 312, 144, 25);
			lblDisplayMode_.SetTextColor(labelColor_);
			lblDisplayMode_.TextAlignment = TextAlignment.Default;
			Widgets.Add(lblDisplayMode_);

			btnDisplayModeLeft_ = Button.FromGeometryLayers(
				Geometry.Layers["ResolutionLeftArrowNormal"],
				Geometry.Layers["ResolutionLeftArrowHover"]
			);
			// Arrow buttons get no text, only their two geometry layers.
			btnDisplayModeLeft_.Text = null;
			// Steps backward through the modes with wraparound through the -1 default entry.
			btnDisplayModeLeft_.Click += delegate(object a, EventArgs b) { SelectPreviousDisplayMode(); };
			Widgets.Add(btnDisplayModeLeft_);

			btnDisplayModeRight_ = Button.FromGeometryLayers(
				Geometry.Layers["ResolutionRightArrowNormal"],
				Geometry.Layers["ResolutionRightArrowHover"]
			);
			btnDisplayModeRight_.Text = null;
			btnDisplayModeRight_.Click += delegate(object a, EventArgs b) { SelectNextDisplayMode(); };
			Widgets.Add(btnDisplayModeRight_);

			// Antialiasing
			Label lblAntialiasing = new Label("options_video_antialiasing", 820, 355, 314, 25);
			lblAntialiasing.SetTextColor(labelColor_);
			lblAntialiasing.TextAlignment = TextAlignment.Right;
			Widgets.Add(lblAntialiasing);

			lblAntialiasingMode_ = new Label("options_video_antialiasing_none", 904, 383, 144, 25);
			lblAntialiasingMode_.SetTextColor(labelColor_);
			lblAntialiasingMode_.TextAlignment = TextAlignment.Default;
			Widgets.Add(lblAntialiasingMode_);

			btnAntialiasingModeLeft_ = Button.FromGeometryLayers(
				Geometry.Layers["AntialiasingLeftArrowNormal"],
				Geometry.Layers["AntialiasingLeftArrowHover"]
			);
			btnAntialiasingModeLeft_.Text = null;
			btnAntialiasingModeLeft_.Click += delegate(object a, EventArgs b) { SelectPreviousAntialiasingMode(); };
			Widgets.Add(btnAntialiasingModeLeft_);

			btnAntialiasingModeRight_ = Button.FromGeometryLayers(
				Geometry.Layers["AntialiasingRightArrowNormal"],
				Geometry.Layers["AntialiasingRightArrowHover"]
			);
			btnAntialiasingModeRight_.Text = null;
			btnAntialiasingModeRight_.Click += delegate(object a, EventArgs b) { SelectNextAntialiasingMode(); };
			Widgets.Add(btnAntialiasingModeRight_);

			// Wait for V-Sync
			Label lblVSync = new Label("options_video_vsync", 820, 428, 314, 25);
			lblVSync.SetTextColor(labelColor_);
			lblVSync.TextAlignment = TextAlignment.Right;
			Widgets.Add(lblVSync);

			lblDisplaySynchronization_ = new Label("options_video_vsync_off", 904, 456, 144, 25);
			lblDisplaySynchronization_.SetTextColor(labelColor_);
			lblDisplaySynchronization_.TextAlignment = TextAlignment.Default;
			Widgets.Add(lblDisplaySynchronization_);

			btnDisplaySynchronizationLeft_ = Button.FromGeometryLayers(
				Geometry.Layers["WaitLeftArrowNormal"],
				Geometry.Layers["WaitLeftArrowHover"]
			);
			btnDisplaySynchronizationLeft_.Text = null;
			btnDisplaySynchronizationLeft_.Click += delegate(object a, EventArgs b) { SelectPreviousDisplaySynchronization(); };
			Widgets.Add(btnDisplaySynchronizationLeft_);

			btnDisplaySynchronizationRight_ = Button.FromGeometryLayers(
				Geometry.Layers["WaitRightArrowNormal"],
				Geometry.Layers["WaitRightArrowHover"]
			);
			btnDisplaySynchronizationRight_.Text = null;
			btnDisplaySynchronizationRight_.Click += delegate(object a, EventArgs b) { SelectNextDisplaySynchronization(); };
			Widgets.Add(btnDisplaySynchronizationRight_);

			// Brightness
			sldGammaCorrection_ = Slider.FromGeometryLayers(
				Geometry.Layers["BrightnessBackgroundNormal"],
				Geometry.Layers["BrightnessBackgroundHover"],
				Geometry.Layers["BrightnessBar"],
				Geometry.Layers["BrightnessBar"],
				Geometry.Layers["BrightnessHandleNormal"],
				Geometry.Layers["BrightnessHandleHover"]
			);
			sldGammaCorrection_.TextId = "options_video_gamma";
			sldGammaCorrection_.SetTextColor(labelColor_);
			sldGammaCorrection_.SetTextOffset(0, -16);
			sldGammaCorrection_.TextAlignment = TextAlignment.Left;
			sldGammaCorrection_.TextLocation = TextAlignment.Top;
			// Gamma spans 0.1 to 3.5, unlike the 0 to 1 gain sliders.
			sldGammaCorrection_.SetRange(0.1f, 3.5f);
			sldGammaCorrection_.Value = ReefShotOptions.Instance.GammaCorrection;
			sldGammaCorrection_.ValueChanged += delegate(object a, EventArgs b) { ReefShotOptions.Instance.GammaCorrection = sldGammaCorrection_.Value; };
			Widgets.Add(sldGammaCorrection_);

			// Caustics
			btnCaustics_ = Button.FromGeometryLayers(
				Geometry.Layers["CausticsNormal"],
				Geometry.Layers["CausticsNormalChecked"],
				Geometry.Layers["CausticsHover"],
				Geometry.Layers["CausticsHoverChecked"]
			);
			// Toggle style uses the four layers as normal, checked, hover and hover-checked
			// states, and the handler below writes CausticsVisible on each change.
			btnCaustics_.Style = ButtonStyle.Toggle;
			btnCaustics_.TextId = "options_video_caustics";
			btnCaustics_.TextLocation = TextAlignment.Center;
			btnCaustics_.SetTextOffset(3, -3);
			btnCaustics_.SetTextColor(labelColor_);
			btnCaustics_.ToggleState = ReefShotOptions.Instance.CausticsVisible;
			btnCaustics_.ToggleStateChanged += delegate(object a, EventArgs b) { ReefShotOptions.Instance.CausticsVisible = btnCaustics_.ToggleState; };
			Widgets.Add(btnCaustics_);

			// Plankton
			btnPlankton_ = Button.FromGeometryLayers(
				Geometry.Layers["PlanktonNormal"],
				Geometry.Layers["PlanktonNormalChecked"],
				Geometry.Layers["PlanktonHover"],
				Geometry.Layers["PlanktonHoverChecked"]
			);
			btnPlankton_.Style = ButtonStyle.Toggle;
			btnPlankton_.TextId = "options_video_plankton";
			btnPlankton_.TextLocation = TextAlignment.Center;
			btnPlankton_.SetTextOffset(3, -3);
			btnPlankton_.SetTextColor(labelColor_);
			btnPlankton_.ToggleState = ReefShotOptions.Instance.PlanktonVisible;
			btnPlankton_.ToggleStateChanged += delegate(object a, EventArgs b) { ReefShotOptions.Instance.PlanktonVisible = btnPlankton_.ToggleState; };
			Widgets.Add(btnPlankton_);

			// Controller Sensitivity
			sldControllerSensitivity_ = Slider.FromGeometryLayers(
				Geometry.Layers["SensitivityBackgroundNormal"],
				Geometry.Layers["SensitivityBackgroundHover"],
				Geometry.Layers["SensitivityBar"],
				Geometry.Layers["SensitivityBar"],
				Geometry.Layers["SensitivityHandleNormal"],
				Geometry.Layers["SensitivityHandleHover"]
			);
			sldControllerSensitivity_.TextId = "options_gameplay_sensitivity";
			sldControllerSensitivity_.SetTextColor(labelColor_);
			sldControllerSensitivity_.SetTextOffset(0, -16);
			sldControllerSensitivity_.TextAlignment = TextAlignment.Left;
			sldControllerSensitivity_.TextLocation = TextAlignment.Top;
			// The slider shows 2 minus RotationSpeedFactor, so its range of 0 to 1.99 matches
			// factors from 2.0 down to 0.01. A factor of 1.5 appears as 0.5, and Apply reverses
			// the subtraction.
			sldControllerSensitivity_.SetRange(0.0f, 1.99f);
			sldControllerSensitivity_.Value = 2.0f - ReefShotOptions.Instance.RotationSpeedFactor;
			// No change handler is attached, so unlike the gains this value reaches the options
			// only when Apply runs. The Y-axis toggle below works the same way.
			Widgets.Add(sldControllerSensitivity_);

			// Reverse Y-Axis
			btnReverseYAxis_ = Button.FromGeometryLayers(
				Geometry.Layers["ReverseNormal"],
				Geometry.Layers["ReverseNormalChecked"],
				Geometry.Layers["ReverseHover"],
				Geometry.Layers["ReverseHoverChecked"]
			);
			btnReverseYAxis_.Style = ButtonStyle.Toggle;
			btnReverseYAxis_.TextId = "options_gameplay_reverse_y";
			btnReverseYAxis_.TextLocation = TextAlignment.Center;
			btnReverseYAxis_.SetTextOffset(3, -3);
			btnReverseYAxis_.SetTextColor(labelColor_);
			btnReverseYAxis_.ToggleState = ReefShotOptions.Instance.YAxisInversion;
			Widgets.Add(btnReverseYAxis_);

			// Language
			Label lblLanguage = new Label("options_language", 1284, 570, 314, 25);
			lblLanguage.SetTextColor(labelColor_);
			lblLanguage.TextAlignment = TextAlignment.Right;
			Widgets.Add(lblLanguage);

			// Starts with the "language" id. UpdateLanguageText replaces it with the chosen
			// language's name from that language's own string table.
			lblLanguage_ = new Label("language", 1368, 598, 144, 25);
			lblLanguage_.SetTextColor(labelColor_);
			lblLanguage_.TextAlignment = TextAlignment.Default;
			Widgets.Add(lblLanguage_);

			btnLanguageLeft_ = Button.FromGeometryLayers(
				Geometry.Layers["LanguageLeftArrowNormal"],
				Geometry.Layers["LanguageLeftArrowHover"]
			);
			btnLanguageLeft_.Text = null;
			btnLanguageLeft_.Click += delegate(object a, EventArgs b) { SelectPreviousLanguage(); };
			Widgets.Add(btnLanguageLeft_);

			btnLanguageRight_ = Button.FromGeometryLayers(
				Geometry.Layers["LanguageRightArrowNormal"],
				Geometry.Layers["LanguageRightArrowHover"]
			);
			btnLanguageRight_.Text = null;
			btnLanguageRight_.Click += delegate(object a, EventArgs b) { SelectNextLanguage(); };
			Widgets.Add(btnLanguageRight_);

			// Load fonts
			captionFont_ = new RenderableFont(@"fonts\CPMono_v07_Plain_0.otf", 25.0f);
			// The caption font uses generic coordinates with a bottom-left glyph origin for the
			// text DrawCaption types at captionPositionY_.
			captionFont_.CoordSystem = FontCoordSystem.Generic;
			captionFont_.GlyphOrigin = GlyphOrigin.BottomLeft;
			// The page's own Font is used in OnPaint for the restart hint.
			Font = new RenderableFont(@"fonts\CPMono_v07_Plain_0.otf", 17.0f);
		}

		/// <summary>
		/// Releases all resources used by this object.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the caption font is released here, before the base disposal. Nulling it makes a
			// second call skip it.
			if (disposing && captionFont_ != null)
			{
				captionFont_.Dispose();
				captionFont_ = null;
			}
			base.Dispose(disposing);
		}

		#endregion
		#region Methods

		/// <summary>
		/// Called when the control is activated.
		/// </summary>
		protected override void OnActivated(EventArgs e)
		{
			// After base activation, each stored setting is looked up in its array. Array.IndexOf
			// gives -1 when the stored value is absent, for example a screen size the system no
			// longer lists, so that control falls back to its default entry.
			base.OnActivated(e);

			// Update the displays
			displayModeIndex_ = Array.IndexOf(displayModes_, ReefShotOptions.Instance.ScreenSize);
			antialiasingModeIndex_ = Array.IndexOf(antialiasingModes_, ReefShotOptions.Instance.AntialiasingMode);
			displaySynchronizationIndex_ = Array.IndexOf(displaySynchronizations_, ReefShotOptions.Instance.DisplaySynchronization);
			languageIndex_ = Array.IndexOf(languages_, ReefShotOptions.Instance.LanguageCode);
			// The label updaters read only the indices, so refreshing them here shows the stored
			// options rather than choices left from an earlier visit without Apply.
			UpdateDisplayModeText();
			UpdateAntialiasingModeText();
			UpdateDisplaySynchronizationText();
			UpdateLanguageText();

			// Copy the time offset of the title page to the options page
			if (Menu.Pages.ContainsItemOfType(typeof(TitlePage)))
				titleTimeOffset_ = Menu.Pages[typeof(TitlePage)].Time;
		}

		/// <summary>
		/// Called when the control is updated by the engine.
		/// </summary>
		protected override void OnUpdate(Engine.Framework.UpdateEventArgs e)
		{
			// Forwards each frame to the title page, shifted by the captured offset, while the
			// options page is active.
			base.OnUpdate(e);

			// Update the title page
			if (Menu.Pages.ContainsItemOfType(typeof(TitlePage)))
				Menu.Pages[typeof(TitlePage)].Update(e.Time + titleTimeOffset_, e.TimeStep);
		}

		/// <summary>
		/// Called when the object should render itself.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Draw the title page in the background
			if (Menu.Pages.ContainsItemOfType(typeof(TitlePage)))
				Menu.Pages[typeof(TitlePage)].Paint(e.Renderer);

			// Base painting comes after the title page, so the options widgets are drawn over it.
			base.OnPaint(e);

			// Column indices 0 to 2 select the x positions in captionPositionsX_.
			DrawCaption(0, "options_audio");
			DrawCaption(1, "options_video");
			DrawCaption(2, "options_gameplay");

			// Draw hint that restart is needed
			int numberOfOptionsSamples = (antialiasingModeIndex_ >= 0 ? (int)antialiasingModes_[antialiasingModeIndex_] : 0);
			// A -1 index resolves to the configured default language, as it does in Apply.
			string optionsLanguageCode = (languageIndex_ >= 0 ? languages_[languageIndex_] : Project.Configuration.DefaultLanguageCode);
			// The hint appears only when the chosen sample count or language differs from what the
			// renderer and project are running; display mode and synchronization never trigger it.
			// Example: with the renderer at 4 samples and the antialiasing index at -1, the chosen
			// count is 0, so the hint shows.
			if (GLRenderer.Current.NumberOfSamples != numberOfOptionsSamples || Project.LanguageCode != optionsLanguageCode)
				Font.Type("*" + Project.StringTable.GetValue("options_restart"), infoPositionX_, infoPositionY_, captionColor_);
		}

		/// <summary>
		/// Draws a column caption.
		/// </summary>
		private void DrawCaption(int columnIndex, string textId)
		{
			// The caption text is looked up on every paint from the project's current string
			// table.
			string text = Project.StringTable.GetValue(textId);
			captionFont_.Type(text, captionPositionsX_[columnIndex], captionPositionY_, captionColor_);
		}

		#endregion
		#region Event Handling

		/// <summary>
		/// Called when the previous display mode should be selected.
		/// </summary>
		private void SelectPreviousDisplayMode()
		{
			// Going back from -1 wraps to the last mode, and going back from 0 reaches -1. With
			// three modes the order is -1, 2, 1, 0, -1.
			if (displayModeIndex_ <= -1)
			{
				displayModeIndex_ = displayModes_.Length - 1;
			}
			else
			{
				displayModeIndex_--;
			}
			UpdateDisplayModeText();
		}

		/// <summary>
		/// Called when the next display mode should be selected.
		/// </summary>
		private void SelectNextDisplayMode()
		{
			// The forward order is the reverse: with three modes it is -1, 0, 1, 2, then back to
			// -1 after the last entry.
			if (displayModeIndex_ >= displayModes_.Length - 1)
			{
				displayModeIndex_ = -1;
			}
			else
			{
				displayModeIndex_++;
			}
			UpdateDisplayModeText();
		}

		/// <summary>
		/// Called when the previous antialiasing mode should be selected.
		/// </summary>
		private void SelectPreviousAntialiasingMode()
		{
			// Same cycle as the display modes. With no supported modes the length is 0, so the
			// index stays at -1 in both directions.
			if (antialiasingModeIndex_ <= -1)
			{
				antialiasingModeIndex_ = antialiasingModes_.Length - 1;
			}
			else
			{
				antialiasingModeIndex_--;
			}
			UpdateAntialiasingModeText();
		}

		/// <summary>
		/// Called when the next antialiasing mode should be selected.
		/// </summary>
		private void SelectNextAntialiasingMode()
		{
			if (antialiasingModeIndex_ >= antialiasingModes_.Length - 1)
			{
				antialiasingModeIndex_ = -1;
			}
			else
			{
				antialiasingModeIndex_++;
			}
			UpdateAntialiasingModeText();
		}

		/// <summary>
		/// Called when the previous display synchronization should be selected.
		/// </summary>
		private void SelectPreviousDisplaySynchronization()
		{
			// Same cycle. When only VSync is offered, both arrows alternate the index between -1
			// and 0.
			if (displaySynchronizationIndex_ <= -1)
			{
				displaySynchronizationIndex_ = displaySynchronizations_.Length - 1;
			}
			else
			{
				displaySynchronizationIndex_--;
			}
			UpdateDisplaySynchronizationText();
		}

		/// <summary>
		/// Called when the next display synchronization should be selected.
		/// </summary>
		private void SelectNextDisplaySynchronization()
		{
			if (displaySynchronizationIndex_ >= displaySynchronizations_.Length - 1)
			{
				displaySynchronizationIndex_ = -1;
			}
			else
			{
				displaySynchronizationIndex_++;
			}
			UpdateDisplaySynchronizationText();
		}

		/// <summary>
		/// Called when the previous language should be selected.
		/// </summary>
		private void SelectPreviousLanguage()
		{
			// Languages cycle from 0 to the last entry with no -1 step. A -1 left by activation
			// moves to the last entry here, and once an arrow is used on a non-empty list the
			// index stays within it.
			if (languageIndex_ <= 0)
			{
				languageIndex_ = languages_.Length - 1;
			}
			else
			{
				languageIndex_--;
			}
			UpdateLanguageText();
		}

		/// <summary>
		/// Called when the next language should be selected.
		/// </summary>
		private void SelectNextLanguage()
		{
			// Going forward wraps past the last entry to 0, and from -1 it also moves to 0 when
			// the list is not empty.
			if (languageIndex_ >= languages_.Length - 1)
			{
				languageIndex_ = 0;
			}
			else
			{
				languageIndex_++;
			}
			UpdateLanguageText();
		}

		/// <summary>
		/// Called when the options should be applied.
		/// </summary>
		private void Apply()
		{
			// Every control is read again here, including the gains and toggles already written by
			// their handlers, so the saved state matches the page.
			ReefShotOptions options = ReefShotOptions.Instance;
			options.SoundGain = sldSoundGain_.Value;
			options.SpeechGain = sldSpeechGain_.Value;
			options.MusicGain = sldMusicGain_.Value;
			// An index of -1 stores Size.Empty for the screen size and the enum value 0 for
			// antialiasing and synchronization.
			options.ScreenSize = (displayModeIndex_ >= 0 ? displayModes_[displayModeIndex_] : Size.Empty);
			options.AntialiasingMode = (AntialiasingMode)(antialiasingModeIndex_ >= 0 ? (int)antialiasingModes_[antialiasingModeIndex_] : 0);
			options.DisplaySynchronization = (DisplaySynchronization)(displaySynchronizationIndex_ >= 0 ? (int)displaySynchronizations_[displaySynchronizationIndex_] : 0);
			options.GammaCorrection = sldGammaCorrection_.Value;
			options.CausticsVisible = btnCaustics_.ToggleState;
			options.PlanktonVisible = btnPlankton_.ToggleState;
			// Reverses the mapping used when the slider was set: a slider value of 0.5 gives a
			// factor of 1.5.
			options.RotationSpeedFactor = 2.0f - sldControllerSensitivity_.Value;
			options.YAxisInversion = btnReverseYAxis_.ToggleState;
			options.LanguageCode = (languageIndex_ >= 0 ? languages_[languageIndex_] : Project.Configuration.DefaultLanguageCode);
			// Save runs after every assignment above, so all of them are included.
			options.Save();
		}

		/// <summary>
		/// Called when the options page should be left without applying any modifications.
		/// </summary>
		private void Close()
		{
			// Returns to the title page when the menu has one, and otherwise leaves no page
			// active.
			if (Menu.Pages.ContainsItemOfType(typeof(TitlePage)))
			{
				Menu.ActivePage = Menu.Pages[typeof(TitlePage)];
			}
			else
			{
				Menu.ActivePage = null;
			}
		}

		#endregion
		#region Auxiliary Methods

		private void UpdateDisplayModeText()
		{
			// Example: a 1920 by 1080 mode shows as 1920x1080, while -1 shows the default text by
			// id.
			if (displayModeIndex_ >= 0)
				lblDisplayMode_.Text = String.Format("{0}x{1}", displayModes_[displayModeIndex_].Width, displayModes_[displayModeIndex_].Height);
			else
				lblDisplayMode_.TextId = "options_video_resolution_default";
		}

		private void UpdateAntialiasingModeText()
		{
			// The mode's integer value is shown as the sample count, so a mode with value 4 reads
			// MSAA 4x.
			if (antialiasingModeIndex_ >= 0)
				lblAntialiasingMode_.Text = String.Format("MSAA {0}x", (int)antialiasingModes_[antialiasingModeIndex_]);
			else
				lblAntialiasingMode_.TextId = "options_video_antialiasing_none";
			// A star marks a choice that differs from the renderer's current sample count, the
			// same test OnPaint uses for the restart hint.
			int numberOfOptionsSamples = (antialiasingModeIndex_ >= 0 ? (int)antialiasingModes_[antialiasingModeIndex_] : 0);
			if (GLRenderer.Current.NumberOfSamples != numberOfOptionsSamples)
				lblAntialiasingMode_.Text += '*';
		}

		private void UpdateDisplaySynchronizationText()
		{
			// Index -1 yields the enum value 0, and any value other than VSync or AdaptiveVSync
			// shows the off text.
			DisplaySynchronization displaySynchronization = (displaySynchronizationIndex_ >= 0 ? displaySynchronizations_[displaySynchronizationIndex_] : 0);
			switch (displaySynchronization)
			{
				case DisplaySynchronization.VSync: lblDisplaySynchronization_.TextId = "options_video_vsync_on"; break;
				case DisplaySynchronization.AdaptiveVSync: lblDisplaySynchronization_.TextId = "options_video_vsync_auto"; break;
				default: lblDisplaySynchronization_.TextId = "options_video_vsync_off"; break;
			}
		}

		private void UpdateLanguageText()
		{
			string languageCode = (languageIndex_ >= 0 ? languages_[languageIndex_] : Project.Configuration.DefaultLanguageCode);
			// The chosen language's own string table is loaded from the default file name with
			// that language's suffix, so its name appears in that language. A table is loaded on
			// every language change.
			StringTable stringTable = StringTable.Load(Project.AppendLanguageCodeSuffix(StringTable.DefaultFileName, languageCode));
			lblLanguage_.Text = stringTable.GetValue("language");
			// A star marks a choice that differs from the running project language, matching the
			// restart hint.
			if (Project.LanguageCode != languageCode)
				lblLanguage_.Text += '*';
		}

		#endregion
		#region Fields

		// File names
		private static readonly string imagePath_ = @"interface\options.psd";

		// Caption and label colors
		private static readonly Color3 captionColor_ = Color3.White;
		private static readonly Color3 labelColor_ = Color3.White;

		// Caption and label positions
		private static readonly int[] captionPositionsX_ = new int[]{ 353, 820, 1290 };
		private static readonly int[] labelPositionsX_ = new int[]{ 353, 820, 1290 };

		#endregion
	}
}
