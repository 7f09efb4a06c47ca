/*
 * Shows a mission briefing over a rendered 3D scene: the selected level's briefing text is
 * word-wrapped and centred in a fixed text area, and a signature layer is placed under it. The
 * constructor builds the scene, light, materials, continue button and fonts. Level selects which
 * string-table entry is drawn, and AllowContinue enables the continue button, whose click sets the
 * menu's active page to null. CanLoadLevel is cleared when the page is activated and set at the
 * end of each paint, so a caller can wait until the briefing has been drawn once before loading
 * the level.
 */
using System;
using Engine;
using Engine.Framework;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Input;
using Engine.Math;
using Engine.UserInterface;

namespace ReefShot
{
    /// <summary>
    /// Page containing the briefings.
    /// </summary>
    public class Briefing : Page
    {
        /// <summary>
        /// Text drawing area.
        /// </summary>
        private const int textAreaX_ = 698;
        /// <summary>
        /// Top pixel row of the briefing text; the signature's vertical position in OnPaint is
        /// measured from here.
        /// </summary>
        private const int textAreaY_ = 128;
        /// <summary>
        /// Wrap width passed to BreakText, and the span inside which the wrapped block is centred
        /// horizontally.
        /// </summary>
        private const int textAreaWidth_ = 562;

        /// <summary>
        /// Initializes this page.
        /// </summary>
        public Briefing()
        {
            // Create a scene
            scene_ = AssetLoader.LoadScene("interface\\briefing\\briefing.dae");
            camera_ = scene_.ActiveCamera;
            camera_.Unparent();
            camera_.NearClipPlane = 0.1f;
            camera_.FarClipPlane = 5;
            // Orthonormalize keeps only the rotation and translation of the camera's transform,
            // dropping any scale or shear that came with the loaded file.
            camera_.Transformation = AffineTransform.Orthonormalize(camera_.Transformation);

            scene_.AmbientColor = Color3.White;
            scene_.AmbientIntensity = 0.3f;
            // The file's own lights are discarded and replaced by one directional light, with 30%
            // white ambient.
            scene_.Lights.Clear();

            Light light = new Light("ReefShot.Briefing.Light", LightType.Directional);
            light.Color = Color3.White;
            light.Orientation = Matrix3.Rotation(new YawPitchRoll(
                Functions.Radians(25), Functions.Radians(40), 0));
            scene_.Lights.Add(light);

            // Optimize and retune materials for the scene
            foreach (NullObject any in scene_.Objects)
            {
                GeometricObject gob = any as GeometricObject;
                if (gob == null)
                    continue;

                foreach (Engine.Graphics.Material mat in gob.Materials)
                {
                    // Brighten specular color for shiny parts
                    bool shiny = mat.SpecularColor.Luminance > 0;
                    // A material counts as shiny whenever its specular luminance is non-zero. Its
                    // specular is raised by 1.5x and each channel is clamped to 1, e.g. (0.8, 0.4,
                    // 0) becomes (1.2, 0.6, 0) and then (1, 0.6, 0). The shader then pairs shiny
                    // or matte with whether a colour map exists.
                    if (shiny)
                    {
                        Color3 enhanced = mat.SpecularColor;
                        enhanced *= 1.5f;
                        enhanced.R = Math.Min(enhanced.R, 1);
                        enhanced.G = Math.Min(enhanced.G, 1);
                        enhanced.B = Math.Min(enhanced.B, 1);
                        mat.SpecularColor = enhanced;
                    }

                    // Choose shader depending on available inputs
                    if (mat.ColorMaps.Count > 0)
                        mat.Shader = new Shader(shiny ? "shaders\\Shiny.cgfx" : "shaders\\Matte.cgfx");
                    else
                        mat.Shader = new Shader(shiny ? "shaders\\ShinyNoTexture.cgfx" :
                            "shaders\\MatteNoTexture.cgfx");

                    // Fix the alpha testing of the map transparency
                    if (gob.Name == "folded_map")
                    {
                        // Only materials of the object named folded_map get an alpha threshold of
                        // 0.3 and alpha-to-coverage.
                        mat.AlphaThreshold = 0.3f;
                        mat.AlphaToCoverage = true;
                    }
                }
            }

            // Main interface page
            LoadLayeredImage("interface\\briefing.psd");

            // The button's layers come from the layered image, so LoadLayeredImage must run before
            // any Geometry.Layers lookup by name.
            btnContinue_ = Button.FromGeometryLayers(Geometry.Layers["ContinueButtonNormal"],
                Geometry.Layers["ContinueButtonHover"]);
            btnContinue_.TextId = "briefing_continue";
            btnContinue_.SetTextOffset(2, -2);
            // Stays disabled until AllowContinue is set to true.
            btnContinue_.Enabled = false;
            // Clicking sets the menu's active page to null instead of opening another page.
            btnContinue_.Click += delegate { Menu.ActivePage = null; };
            Widgets.Add(btnContinue_);

            // Font is the page's own font. font_ is a separate font for the briefing text and uses
            // pixel coordinates, so the positions passed to Type and GetTextSize are in pixels.
            Font = new RenderableFont("fonts\\CPMono_v07_Plain_0.otf", 20);
            font_ = new RenderableFont("fonts\\ACaslonPro-Regular.otf", 27);
            font_.CoordSystem = FontCoordSystem.Pixel;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Each field is set to null after disposal, so a second Dispose call skips it.
            if (disposing)
            {
                if (font_ != null)
                {
                    font_.Dispose();
                    font_ = null;
                }
                if (scene_ != null)
                {
                    scene_.Dispose();
                    scene_ = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets or sets the mission that is going to be briefed.
        /// </summary>
        public LevelInfo Level
        {
            get
            {
                return level_;
            }
            set
            {
                level_ = value;
            }
        }

        /// <summary>
        /// Allows the player to continue from the briefing.
        /// </summary>
        public bool AllowContinue
        {
            get
            {
                // Holds no state of its own: it reads and writes the button's Enabled flag
                // directly.
                return btnContinue_.Enabled;
            }
            set
            {
                btnContinue_.Enabled = value;
            }
        }

        /// <summary>
        /// Determines whether the briefing has been drawn, so that the level can be loaded behind it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool CanLoadLevel
        {
            get
            {
                return canLoadLevel_;
            }
        }

        /// <summary>
        /// Raises the Activated event.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Cleared on every activation, so a new briefing must be painted again before
            // CanLoadLevel reports true.
            canLoadLevel_ = false;
        }

        /// <summary>
        /// Raises the Paint event.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The aspect ratio is refreshed on each paint so the scene follows the current
            // viewport.
            camera_.SetAspectRatio();
            scene_.Render();

            if (level_ != null)
            {
                // The string-table key is the level name plus "_briefing". If the wrapped text is
                // 500 pixels wide, it starts at x = 698 + (562 - 500) / 2 = 729.
                string text = font_.BreakText(Project.StringTable.GetValue(level_.LevelName + "_briefing"), textAreaWidth_);
                int width, maxHeight;
                font_.GetTextSize(text, out width, out maxHeight);
                font_.Type(text, textAreaX_ + (textAreaWidth_ - width) / 2, textAreaY_, textColor_);

                GeometryLayer laySign = Geometry.Layers["Signature"];
                // The signature's right edge is pulled in from the text block's right edge by one
                // and a half signature widths, and its top sits maxHeight below the text top. With
                // width 500 and a 100-pixel layer, sign_x = 562 - 31 - 150 = 381, giving x = 1079.
                // Integer division truncates.
                int sign_x = textAreaWidth_ - (textAreaWidth_ - width) / 2 - laySign.Width * 3 / 2;
                int sign_y = maxHeight;
                laySign.SetLocation(textAreaX_ + sign_x, textAreaY_ + sign_y);
            }

            base.OnPaint(e);
            // Set only after the scene, the text and the base page have been painted for this
            // frame.
            canLoadLevel_ = true;
        }

        private static readonly Color4 textColor_ = Color4.Black;

        private Scene scene_;
        private Camera camera_;

        private Button btnContinue_;

        private RenderableFont font_;

        private LevelInfo level_;
        private bool canLoadLevel_;
    }
}
