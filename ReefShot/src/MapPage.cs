/*
 * Shows the mission-selection map: a 3D map scene with flag models placed over level hot spots
 * read from a layered image. Each level in ReefShotGame.Current.Levels gets a clickable hot-spot
 * widget tagged with its LevelInfo. Clicking one drops the selected flag and enables the dive
 * button, which passes the selected level to Menu.Finish. One loaded flag model and two clones of
 * it mark the selected, hinted and hovered levels; their positions come from unprojecting the
 * hot-spot centre through the camera. On activation the savegame decides which map objects,
 * markers and hot spots are visible. Painting renders the scene in three category passes around
 * the page's own drawing, then fades in from white during the first second.
 */
using System;
using Engine;
using Engine.Audio;
using Engine.Framework;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Input;
using Engine.Math;
using Engine.UserInterface;

namespace ReefShot
{
    /// <summary>
    /// Page containing the mission selector map.
    /// </summary>
    public class MapPage : Page
    {
        /// <summary>
        /// Initializes this page.
        /// </summary>
        public MapPage()
        {
            // Create a scene
            scene_ = AssetLoader.LoadScene("interface\\briefing\\map.dae");
            camera_ = scene_.ActiveCamera;
            camera_.Unparent();
            camera_.NearClipPlane = 0.1f;
            camera_.FarClipPlane = 5;
            camera_.Transformation = AffineTransform.Orthonormalize(camera_.Transformation);

            scene_.AmbientColor = Color3.White;
            scene_.AmbientIntensity = 0.3f;
            scene_.Lights.Clear();

            Light light = new Light("ReefShot.MapPage.Light", LightType.Directional);
            light.Color = Color3.White;
            light.Orientation = Matrix3.Rotation(new YawPitchRoll(
                Functions.Radians(25), Functions.Radians(40), 0));
            scene_.Lights.Add(light);

            // RenderCategory 128 puts the selected flag in the last render pass of OnPaint. It
            // stays hidden until SelectedLevel is set.
            selectedFlag_ = AssetLoader.LoadModel("interface\\briefing\\flag.dae") as GeometricObject;
            selectedFlag_.RenderCategory = 128;
            selectedFlag_.Visible = false;
            selectedFlag_.Orientation = Matrix3.Rotation(new YawPitchRoll(
                Functions.Radians(20), Functions.Radians(-20), 0));
            scene_.Objects.Add(selectedFlag_);

            // The hint clone keeps category 128 and the original's orientation. OnUpdate
            // overwrites its Dissolve every update, and LevelHint sets its visibility at the end
            // of the constructor.
            hintFlag_ = selectedFlag_.Clone() as GeometricObject;
            hintFlag_.Dissolve = 0.5f;
            scene_.Objects.Add(hintFlag_);

            hoverFlag_ = selectedFlag_.Clone() as GeometricObject;
            // Category 64 puts the hover flag in the middle pass, before the selected and hint
            // flags. It is tilted differently from them.
            hoverFlag_.RenderCategory = 64;
            hoverFlag_.Dissolve = 0.7f;
            hoverFlag_.Orientation = Matrix3.Rotation(new YawPitchRoll(
                0, Functions.Radians(-20), Functions.Radians(-10)));
            scene_.Objects.Add(hoverFlag_);

            // Optimize and retune materials for the scene
            foreach (NullObject any in scene_.Objects)
            {
                // The flags were added to scene_.Objects above, so their materials are retuned by
                // this loop as well.
                GeometricObject gob = any as GeometricObject;
                if (gob == null)
                    continue;

                // Retune the flat map to get a more pleasant visual effect
                bool isMap = gob.Name == "map_main";

                // For map_main only, textured materials get the NO_MIPMAP option passed to their
                // shader.
                foreach (Material mat in gob.Materials)
                {
                    // Brighten specular color for shiny parts
                    bool shiny = mat.SpecularColor.Luminance > 0;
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
                        mat.Shader = new Shader(shiny ? "shaders\\Shiny.cgfx" : "shaders\\Matte.cgfx",
                            isMap ? "NO_MIPMAP" : null);
                    else
                        mat.Shader = new Shader(shiny ? "shaders\\ShinyNoTexture.cgfx" :
                            "shaders\\MatteNoTexture.cgfx");
                }
            }

            // Sound effects
            flagDropPlayer_ = new SoundPlayer("sounds\\flag_drop.wav", 0f);

            // Main interface page
            LoadLayeredImage("interface\\map.psd");

            // Geometry.Layers is filled by LoadLayeredImage, so the buttons and hot spots must be
            // built after it.
            btnBack_ = Button.FromGeometryLayers(Geometry.Layers["BackButtonNormal"], Geometry.Layers["BackButtonHover"]);
            btnBack_.TextId = "map_back";
            btnBack_.SetTextOffset(2, -2);
            btnBack_.Click += delegate { BackToTitle(); };
            Widgets.Add(btnBack_);

            btnDive_ = Button.FromGeometryLayers(Geometry.Layers["DiveButtonNormal"], Geometry.Layers["DiveButtonHover"]);
            btnDive_.TextId = "map_dive";
            btnDive_.SetTextOffset(2, -2);
            btnDive_.Enabled = false;
            btnDive_.Click += delegate { RunSelectedLevel(); };
            Widgets.Add(btnDive_);

            foreach (LevelInfo linfo in ReefShotGame.Current.Levels)
            {
                // Every level needs a layer named "LevelHotSpot." plus its level name, e.g.
                // "LevelHotSpot.abc" for level "abc". GetFlagPositionForLevel relies on the same
                // layer.
                GeometryLayer glayer = Geometry.Layers["LevelHotSpot." + linfo.LevelName];
                Widget hspot = Widget.FromGeometryLayer(glayer);
                // The Tag carries the LevelInfo. The click handler, OnActivated and the hover
                // check in OnPaint all read it.
                hspot.Tag = linfo;
                hspot.Click += delegate(object sender, EventArgs e)
                {
                    DropFlag((LevelInfo)((Widget)sender).Tag);
                };
                Widgets.Add(hspot);
                // The layer itself is hidden; the widget built from it still acts as the click
                // area.
                glayer.Visible = false;
            }

            Font = new RenderableFont("fonts\\CPMono_v07_Plain_0.otf", 20);

            // The initial hint is the latest available level, which places the hint flag there.
            LevelHint = ReefShotGame.Current.LatestAvailableLevel;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (flagDropPlayer_ != null)
                {
                    flagDropPlayer_.Dispose();
                    flagDropPlayer_ = null;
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
        /// Gets or sets the hinted map level.
        /// </summary>
        public LevelInfo LevelHint
        {
            get
            {
                return levelHint_;
            }
            set
            {
                levelHint_ = value;
                // Setting null hides the hint flag; any other value moves it to that level's hot
                // spot.
                if (levelHint_ != null)
                {
                    hintFlag_.Position = GetFlagPositionForLevel(levelHint_.LevelName);
                    hintFlag_.Visible = true;
                }
                else
                {
                    hintFlag_.Visible = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected map level.
        /// </summary>
        public LevelInfo SelectedLevel
        {
            get
            {
                return selectedLevel_;
            }
            set
            {
                selectedLevel_ = value;
                if (selectedLevel_ != null)
                {
                    selectedFlag_.Position = GetFlagPositionForLevel(selectedLevel_.LevelName);
                    selectedFlag_.Visible = true;
                    // Dive is enabled exactly while a level is selected, so RunSelectedLevel is
                    // reached only with a non-null level.
                    btnDive_.Enabled = true;
                }
                else
                {
                    selectedFlag_.Visible = false;
                    btnDive_.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Raises the Suspended event.
        /// </summary>
        protected override void OnSuspended(EventArgs e)
        {
            base.OnSuspended(e);
            // Cuts off a flag-drop sound still playing when the page is suspended.
            flagDropPlayer_.Stop();
        }

        /// <summary>
        /// Raises the Activated event.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // Retune scene game objects based on what levels are completed
            foreach (NullObject any in scene_.Objects)
                if (any.Name.StartsWith("level_"))
                {
                    // Substring(6) strips "level_", e.g. "level_abc" becomes "abc". The object is
                    // shown only if that level is in the game's list and the savegame marks it
                    // Completed. Short-circuiting skips the savegame lookup for unknown names.
                    string lvlname = any.Name.Substring(6);
                    any.Visible = LevelExists(lvlname) && Savegame.Instance.Levels.ContainsKey(lvlname) &&
                        Savegame.Instance.Levels[lvlname] == LevelStatus.Completed;
                }

            // Show the markers of available and completed levels
            foreach (GeometryLayer glayer in Geometry.Layers)
            {
                if (glayer.Name.StartsWith("LevelNew."))
                {
                    // Nine is the length of "LevelNew.". This marker shows for any status except
                    // Unavailable, Completed included, so a completed level shows both markers.
                    string lvlname = glayer.Name.Substring(9);
                    glayer.Visible = LevelExists(lvlname) && Savegame.Instance.Levels.ContainsKey(lvlname) &&
                        Savegame.Instance.Levels[lvlname] != LevelStatus.Unavailable;
                }
                if (glayer.Name.StartsWith("LevelCompleted."))
                {
                    // Fifteen is the length of "LevelCompleted.".
                    string lvlname = glayer.Name.Substring(15);
                    glayer.Visible = LevelExists(lvlname) && Savegame.Instance.Levels.ContainsKey(lvlname) &&
                        Savegame.Instance.Levels[lvlname] == LevelStatus.Completed;
                }
            }

            // Hot-spot widgets are hidden, and so not clickable, for levels missing from the
            // savegame or marked Unavailable.
            foreach (Widget wdt in Widgets)
            {
                if (wdt.Tag is LevelInfo)
                {
                    string lvlname = ((LevelInfo)wdt.Tag).LevelName;
                    wdt.Visible = LevelExists(lvlname) && Savegame.Instance.Levels.ContainsKey(lvlname) &&
                        Savegame.Instance.Levels[lvlname] != LevelStatus.Unavailable;
                }
            }

            // Flags are re-placed because their world positions depend on the camera's aspect
            // ratio, which can change while the page is inactive.
            if (selectedLevel_ != null)
                selectedFlag_.Position = GetFlagPositionForLevel(selectedLevel_.LevelName);
            if (levelHint_ != null)
                hintFlag_.Position = GetFlagPositionForLevel(levelHint_.LevelName);
        }

        /// <summary>
        /// Raises the Update event.
        /// </summary>
        protected override void OnUpdate(UpdateEventArgs e)
        {
            base.OnUpdate(e);
            // When hint and selection are the same level, or both null, the hint's Dissolve is
            // held at 1. Otherwise it oscillates between 0.5 and 0.7 at 1.5 cycles per second.
            hintFlag_.Dissolve = (levelHint_ == selectedLevel_) ? 1 : Blink(0.5f, 0.7f, 1.5f, e.Time);
        }

        /// <summary>
        /// Raises the Paint event.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            hoverFlag_.Visible = false;
            // The hover flag marks the focused hot spot, except when that level is already
            // selected.
            if (FocusedWidget != null && FocusedWidget.Tag is LevelInfo)
            {
                LevelInfo linfo = (LevelInfo)FocusedWidget.Tag;
                if (linfo != selectedLevel_)
                {
                    hoverFlag_.Position = GetFlagPositionForLevel(linfo.LevelName);
                    hoverFlag_.Visible = true;
                }
            }

            camera_.SetAspectRatio();

            RenderOptions opt = RenderOptions.Default;

            // Mask 1 draws the map scene first. base.OnPaint then draws the page's layers and
            // widgets, and the flag passes follow so the flags appear on top of the interface.
            opt.RenderMask = (RenderCategories)1;
            scene_.Render(e.Renderer, null, opt);
            base.OnPaint(e);

            opt.RenderMask = (RenderCategories)64;
            scene_.Render(e.Renderer, null, opt);

            opt.RenderMask = (RenderCategories)128;
            // After the selected and hint flags, a white quad with opacity 1 - Time is drawn
            // during the first second, e.g. 0.75 at Time 0.25.
            scene_.Render(e.Renderer, null, opt);

            // Fade in from white
            if (Time < 1)
                e.Renderer.DrawFullscreenQuad(Color3.White, 1 - Time, BlendMode.Alpha);
        }

        /// <summary>
        /// Raises the KeyReleased event.
        /// </summary>
        protected override void OnKeyReleased(KeyEventArgs e)
        {
            base.OnKeyReleased(e);
            // Escape acts on key release, not press.
            if (e.KeyCode == KeyCode.Escape)
                BackToTitle();
        }

        /// <summary>
        /// Returns to the title page.
        /// </summary>
        private void BackToTitle()
        {
            // Pages are looked up by type in Menu.Pages.
            Menu.ActivePage = Menu.Pages[typeof(TitlePage)];
        }

        /// <summary>
        /// Exits the map and executes the selected level.
        /// </summary>
        private void RunSelectedLevel()
        {
            // Hands the selected level to the menu, which ends map selection.
            Menu.Finish(selectedLevel_);
        }

        /// <summary>
        /// Drops the flag marker for the specified level.
        /// </summary>
        private void DropFlag(LevelInfo level)
        {
            // Any hot-spot click clears the hint. The sound and selection change only for a
            // different level, and the sound is skipped while suspended; Stop before Play restarts
            // it from the beginning.
            LevelHint = null;
            if (SelectedLevel != level)
            {
                if (!IsSuspended)
                {
                    flagDropPlayer_.Stop();
                    flagDropPlayer_.Play();
                }
                SelectedLevel = level;
            }
        }

        /// <summary>
        /// Computes the world-space position where to place flags for the named level map.
        /// </summary>
        private Vector3 GetFlagPositionForLevel(string levelName)
        {
            GeometryLayer glayer = Geometry.Layers["LevelHotSpot." + levelName];
            // Converts the hot spot's centre from reference-resolution pixels to the range -1 to
            // 1, with y flipped. With ReferenceWidth 1280 and a layer at X 600 of width 80, the
            // centre 640 gives x = 0. With ReferenceHeight 720 and a layer at Y 100 of height 40,
            // the centre 120 gives y = 1 - 240/720 ≈ 0.667.
            float x = 2f * (glayer.X + glayer.Width * 0.5f) / Project.Configuration.ReferenceWidth - 1;
            float y = 1f - 2f * (glayer.Y + glayer.Height * 0.5f) / Project.Configuration.ReferenceHeight;

            // The aspect ratio is set first so the frustum matches the current viewport before
            // unprojecting.
            camera_.SetAspectRatio();
            // The point is unprojected at a depth equal to the absolute Z of the camera's world
            // position, then taken from camera space to world space.
            Vector3 pt = camera_.Frustum.Unproject(new Vector2(x, y), Math.Abs(camera_.WorldPosition.Z));
            return Vector3.Transform(pt, camera_.WorldTransformation);
        }

        /// <summary>
        /// Blinks between two values with a certain frequency.
        /// </summary>
        private static float Blink(float a, float b, float frequency, float time)
        {
            // The phase of π/2 makes the sine start at 1, so the result equals b at time 0. The
            // lerp factor 0.5 + 0.5·sin stays within 0 to 1. At frequency 1.5 the period is 2/3 s,
            // so time 1/3 gives sin = -1 and returns a.
            return Functions.Lerp(a, b, 0.5f + (float)Math.Sin(time * frequency * (float)(2 * Math.PI) +
                (float)(0.5f * Math.PI)) * 0.5f);
        }

        /// <summary>
        /// Checks whether a level with the specified name exist.
        /// </summary>
        private static bool LevelExists(string name)
        {
            // Linear scan comparing names by exact string equality.
            foreach (LevelInfo linfo in ReefShotGame.Current.Levels)
                if (linfo.LevelName == name)
                    return true;
            return false;
        }

        private Scene scene_;
        private Camera camera_;
        /// <summary>
        /// Selected and hint flags are drawn in category 128, the hover flag in 64.
        /// </summary>
        private GeometricObject selectedFlag_;
        private GeometricObject hintFlag_;
        private GeometricObject hoverFlag_;
        private SoundPlayer flagDropPlayer_;

        private Button btnBack_;
        private Button btnDive_;

        /// <summary>
        /// The hint and the selection are tracked separately; DropFlag clears the hint whenever a
        /// hot spot is clicked.
        /// </summary>
        private LevelInfo levelHint_;
        private LevelInfo selectedLevel_;
    }
}
