/*
 * Plays a narrated, page-by-page picture sequence inside a 3D scene that gently sways. The
 * constructor loads the scene, rebuilds its lighting and shaders, puts every root object under one
 * sway node, and finds the two page meshes and the page animation. It also creates one speech
 * player per page name and preloads each page texture. Each page then runs through the same
 * timeline in Update: the flip sound and animation, then speech and subtitle text, then a pause,
 * then the next flip. Paint draws the scene and the current subtitle. Dispose releases the sound
 * players, font and scene.
 */
using System;
using System.ComponentModel;
using System.IO;
using Engine.Framework;
using Engine.Audio;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Math;
using ReefShot.ObjectSystem.ScreenEffects;

namespace ReefShot
{
    public class Cutscene : IDisposable
    {
        /// <summary>
        /// Width passed to BreakText, so subtitle lines wrap before reaching this width.
        /// </summary>
        private const int textWidth_ = 1100;
        private const int textPositionY_ = 100;
        
        /// <summary>
        /// Time scale for the page animation. AnimationDuration divides the clip length by it, so a
        /// 2.5-unit clip takes 0.5.
        /// </summary>
        private const float animationSpeed_ = 5.0f;
        
        /// <summary>
        /// Gap after a page's speech before the next flip. It is also the flip length used when the
        /// scene has no page animation.
        /// </summary>
        private const float pauseDuration_ = 1.0f;

        private bool disposing_;
        private bool disposed_;
        
        private Scene scene_;
        private Camera camera_;
        /// <summary>
        /// Parent of every root object in the scene, re-rotated in each Update so the whole scene
        /// rocks together.
        /// </summary>
        private NullObject waveObject_;
        
        /// <summary>
        /// Static page mesh. FlipPage gives it the previous page's picture while page2_ turns to
        /// show the new one.
        /// </summary>
        private GeometricObject page1_;
        /// <summary>
        /// Rigged page mesh whose first MotionMixer animation plays the page turn.
        /// </summary>
        private RiggedObject page2_;
        private Animation animation_;
        
        private RenderableFont font_;
        
        private SoundPlayer backgroundPlayer_;
        private SoundPlayer pageFlipPlayer_;
        private SoundPlayer[] speechPlayers_;
        
        private static readonly string scenePath_ = "cutscenes\\cutscene.dae";

        /// <summary>
        /// Sway frequency per axis, in cycles per unit of Update time. Update multiplies it by 2π
        /// inside Sin or Cos.
        /// </summary>
        private static readonly YawPitchRoll waveFrequency_ = new YawPitchRoll(
            0.021f,
            0.105f,
            0.085f);
        
        /// <summary>
        /// Sway amplitude per axis in radians, the unit Matrix3.Rotation is fed elsewhere through
        /// Functions.Radians.
        /// </summary>
        private static readonly YawPitchRoll waveAmplitude_ = new YawPitchRoll(
            0.007f,
            0.016f,
            0.013f);
        
        private static readonly string backgroundSoundPath_ = "sounds\\sea_loop.wav";
        
        private static readonly string pageFlipSoundPath_ = "sounds\\page_flip.wav";
        
        private static readonly Color4 textColor_ = Color4.White;

        /// <summary>
        /// May be null, in which case NumberOfPages is 0 and there are no speech players.
        /// </summary>
        private string[] pageNames_;
        
        /// <summary>
        /// Index into pageNames_ and speechPlayers_. Once the cutscene finishes it equals
        /// NumberOfPages, so every indexed access below is range-checked.
        /// </summary>
        private int currentPage_;
        
        /// <summary>
        /// Update time of the latest flip. It is set to +infinity on finish, so the advance test in
        /// Update can never fire again.
        /// </summary>
        private float pageFlipTime_;
        
        /// <summary>
        /// Subtitle for the current page. It is null from a flip until speech starts, and again
        /// after the cutscene ends.
        /// </summary>
        private TextEffect textEffect_;
        
        private bool started_;
        
        private bool finished_;

        public Cutscene(
            string[] pageNames)
        {
            scene_ = AssetLoader.LoadScene(scenePath_);
            
            camera_ = scene_.ActiveCamera;
            // Detaches the camera and orthonormalizes its transform, removing any scale or shear
            // inherited from the loaded hierarchy.
            camera_.Unparent();
            camera_.NearClipPlane = 0.1f;
            camera_.FarClipPlane = 5.0f;
            camera_.Transformation = AffineTransform.Orthonormalize(camera_.Transformation);
            
            scene_.AmbientColor = Color3.White;
            scene_.AmbientIntensity = 0.45f;
            // The scene's own lights are dropped and replaced by white ambient light plus one
            // directional light at 90° yaw and 20° pitch.
            scene_.Lights.Clear();
            
            var light = new Light(
                "ReefShot.Cutscene.Light",
                LightType.Directional);
            light.Color = Color3.White;
            light.Orientation = Matrix3.Rotation(
                new YawPitchRoll(
                    Functions.Radians(90.0f),
                    Functions.Radians(20.0f),
                    0.0f));
            scene_.Lights.Add(light);

            waveObject_ = new NullObject("ReefShot.Cutscene.WaveObject");
            // The start pitch equals the pitch amplitude. This matches Update's Cos term at time
            // 0, so the first frame does not jump.
            waveObject_.Orientation = Matrix3.Rotation(
                new YawPitchRoll(0.0f, waveAmplitude_.Pitch, 0.0f));
            scene_.Objects.Add(waveObject_);
            
            // Adding waveObject_ before this loop means the loop sees it too, so the first test
            // skips it to avoid parenting it to itself.
            foreach (var node in scene_.Objects)
            {
                if (node != waveObject_ && node.Parent == null)
                {
                    node.Parent = waveObject_;
                }
                
                if (node is GeometricObject)
                {
                    foreach (var material in ((GeometricObject)node).Materials)
                    {
                        // A material counts as shiny when its specular luminance is above zero.
                        // This choice also picks the Shiny or Matte shader below.
                        var shiny = (material.SpecularColor.Luminance > 0.0f);
                        
                        if (shiny)
                        {
                            var specularColor = material.SpecularColor;
                            // Specular is boosted by half and each channel is clamped to 1. For
                            // example, 0.4 becomes 0.6, and 0.8 becomes 1.2 and is clamped to 1.0.
                            specularColor *= 1.5f;
                            
                            specularColor.R = Math.Min(specularColor.R, 1.0f);
                            specularColor.G = Math.Min(specularColor.G, 1.0f);
                            specularColor.B = Math.Min(specularColor.B, 1.0f);
                            
                            material.SpecularColor = specularColor;
                        }
                        
                        // Fully opaque materials get a textured or untextured shader depending on
                        // whether they have color maps. Any other opacity gets the glass shader
                        // with an environment reflection map.
                        if (material.Opacity == 1.0f)
                        {
                            if (material.ColorMaps.Count > 0)
                            {
                                material.Shader = new Shader(
                                    shiny ? "shaders\\Shiny.cgfx" : "shaders\\Matte.cgfx");
                            }
                            else
                            {
                                material.Shader = new Shader(
                                    shiny ? "shaders\\ShinyNoTexture.cgfx" : "shaders\\MatteNoTexture.cgfx");
                            }
                        }
                        else
                        {
                            material.Shader = new Shader("shaders\\Glass.cgfx");
                            material.ReflectionMap = AssetBuilder.BuildTexture(
                                "cutscenes\\envmap.png");
                        }
                    }
                    
                    if (node.Name == "page01Geo")
                    {
                        // Starts blank. FlipPage later gives it real page textures.
                        page1_ = (GeometricObject)node;
                        
                        if (page1_.Materials.Count > 0)
                        {
                            page1_.Materials[0].ColorMap = AssetBuilder.BuildTexture(
                                "cutscenes\\empty.png");
                        }
                    }
                    else if (node.Name == "page02Geo" && node is RiggedObject)
                    {
                        // page02Geo is taken only when it is a RiggedObject, because it must
                        // animate. Otherwise page2_ stays null and its steps are skipped.
                        page2_ = (RiggedObject)node;
                        page2_.LayerMask = 32;
                        
                        if (page2_.Materials.Count > 0)
                        {
                            page2_.Materials[0].ColorMap = AssetBuilder.BuildTexture(
                                "cutscenes\\empty.png");
                            page2_.Materials[0].Shader = new Shader(
                                "shaders\\Matte.cgfx",
                                "POLYGON_OFFSET");
                        }
                        
                        // The page animation is the first clip of the first controller, and only
                        // when that controller is a MotionMixer. Otherwise animation_ stays null
                        // and pauseDuration_ stands in for the flip time.
                        if (page2_.Controllers.Count > 0 &&
                            page2_.Controllers[0] is MotionMixer &&
                            ((MotionMixer)page2_.Controllers[0]).Animations.Count > 0)
                        {
                            animation_ = ((MotionMixer)page2_.Controllers[0]).Animations[0];
                        }
                    }
                }
            }
            
            font_ = new RenderableFont(
                "fonts\\CPMono_v07_Plain_0.otf",
                20);
            // The font uses reference-resolution coordinates, so the centering math in Update
            // works in Project.Configuration.ReferenceWidth units.
            font_.CoordSystem = FontCoordSystem.ReferenceResolutionCentered;
            font_.ShadowBlurRadius = 8;
            font_.ShadowOffset = new Vector2(4, 4);
            font_.FontEffects = FontEffects.Shadows;
            
            if (pageNames != null)
            {
                speechPlayers_ = new SoundPlayer[pageNames.Length];
                
                for (int i = 0; i < pageNames.Length; i++)
                {
                    // Each page's voice clip is pageName.wav in the language-suffixed voices
                    // folder. Speech players share index i with pageNames.
                    speechPlayers_[i] = new SoundPlayer(
                        Path.Combine(Project.AppendLanguageCodeSuffix("voices"), pageNames[i] + ".wav"), 0.0f);
                    speechPlayers_[i].Category = 1;
                    
                    // Builds each page texture now and preloads it when a renderer exists, so
                    // later BuildTexture calls in FlipPage find it ready.
                    var texturePath = AssetBuilder.BuildTexture(string.Format(
                        "cutscenes\\{0}.png", pageNames[i]));
                    if (Renderer.Current != null)
                    {
                        Renderer.Current.PreloadMap(texturePath);
                    }
                }
            }
            
            // Ambient loop, started on the first Update and paused or resumed with Suspend and
            // Resume.
            backgroundPlayer_ = new SoundPlayer(backgroundSoundPath_, 2.0f);
            backgroundPlayer_.Gain = 0.75f;
            backgroundPlayer_.Looping = true;
            
            pageFlipPlayer_ = new SoundPlayer(pageFlipSoundPath_, 0.0f);
            
            pageNames_ = pageNames;
        }
        
        /// <summary>
        /// Finalizer path. It passes false, so managed players and the scene are left alone and
        /// only disposed_ is set.
        /// </summary>
        ~Cutscene()
        {
            Dispose(false);
        }
        
        /// <summary>
        /// With disposing true, it releases each sound player, the font and the scene, and nulls
        /// them so a second call skips them.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (pageFlipPlayer_ != null)
                {
                    pageFlipPlayer_.Dispose();
                    pageFlipPlayer_ = null;
                }
                
                if (backgroundPlayer_ != null)
                {
                    backgroundPlayer_.Dispose();
                    backgroundPlayer_ = null;
                }
                
                if (speechPlayers_ != null)
                {
                    foreach (var player in speechPlayers_)
                    {
                        player.Dispose();
                    }
                    speechPlayers_ = null;
                }
                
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

            disposed_ = true;
        }
        
        /// <summary>
        /// Disposing reads true only while this call runs. SuppressFinalize then stops the
        /// finalizer from running after an explicit dispose.
        /// </summary>
        public void Dispose()
        {
            disposing_ = true;
            Dispose(true);
            disposing_ = false;
            GC.SuppressFinalize(this);
        }

        [Browsable(false)]
        public bool Disposing
        {
            get
            {
                return disposing_;
            }
        }

        [Browsable(false)]
        public bool IsDisposed
        {
            get
            {
                return disposed_;
            }
        }

        [Browsable(false)]
        public int CurrentPageNumber
        {
            get
            {
                return currentPage_;
            }
        }

        /// <summary>
        /// Length of the current page's speech. It is 0 when there are no players or after the last
        /// page, and 10 when the clip reports no positive length.
        /// </summary>
        [Browsable(false)]
        public float CurrentPageDuration
        {
            get
            {
                if (speechPlayers_ == null ||
                    currentPage_ >= speechPlayers_.Length)
                {
                    return 0.0f;
                }
                else if (speechPlayers_[currentPage_].TimeLength > 0.0f)
                {
                    return speechPlayers_[currentPage_].TimeLength;
                }
                
                return 10.0f;
            }
        }

        /// <summary>
        /// Real time the page turn takes: the clip length divided by animationSpeed_, or
        /// pauseDuration_ when there is no animation.
        /// </summary>
        [Browsable(false)]
        public float AnimationDuration
        {
            get
            {
                if (animation_ != null)
                {
                    return animation_.TimeLength / animationSpeed_;
                }
                
                return pauseDuration_;
            }
        }

        [Browsable(false)]
        public int NumberOfPages
        {
            get
            {
                if (pageNames_ != null)
                {
                    return pageNames_.Length;
                }
                
                return 0;
            }
        }

        [Browsable(false)]
        public bool IsStarted
        {
            get
            {
                return started_;
            }
        }

        [Browsable(false)]
        public bool IsFinished
        {
            get
            {
                return finished_;
            }
        }

        /// <summary>
        /// Pauses the current speech, the ambient loop and the flip sound. Resume restarts the
        /// speech and loop but leaves the flip sound stopped.
        /// </summary>
        public void Suspend()
        {
            PauseSpeech(currentPage_);
            backgroundPlayer_.Pause();
            pageFlipPlayer_.Pause();
        }
        
        public void Resume()
        {
            PlaySpeech(currentPage_);
            backgroundPlayer_.Play();
        }

        /// <summary>
        /// Time at which the current page's speech and subtitle begin. +infinity means none is
        /// pending, and it is reset to that once it fires.
        /// </summary>
        private float speechStartTime_ = float.PositiveInfinity;
        
        /// <summary>
        /// Must be called every frame with a rising time. It drives page timing, speech, subtitles,
        /// the page animation clock and the scene sway.
        /// </summary>
        public void Update(
            float time,
            float timeStep)
        {
            // On the first call, starts the ambient loop and flips to page 0, scheduling its
            // speech for when the flip animation ends.
            if (!started_)
            {
                backgroundPlayer_.Play();
                
                FlipPage(currentPage_, time);
                
                pageFlipTime_ = time;
                speechStartTime_ = time + AnimationDuration;

                started_ = true;
            }
            
            // A page ends at flip time + flip animation + speech length + pause. For example, a
            // 0.5 flip, an 8 clip and a 1.0 pause end the page 9.5 after its flip. With null
            // pageNames, the speech term is 0, so the cutscene ends after flip + pause.
            if (time >= pageFlipTime_ +
                AnimationDuration +
                CurrentPageDuration +
                pauseDuration_)
            {
                // Stops the finished page's speech and drops its subtitle before the index moves
                // on.
                StopSpeech(currentPage_);
                
                textEffect_ = null;
                
                currentPage_++;
                
                // Past the last page, both scheduled times become +infinity, so no further flips
                // or speech ever trigger.
                if (currentPage_ >= NumberOfPages)
                {
                    finished_ = true;
                    
                    pageFlipTime_ = float.PositiveInfinity;
                    speechStartTime_ = float.PositiveInfinity;
                }
                else
                {   
                    FlipPage(currentPage_, time);
                    
                    pageFlipTime_ = time;
                    // Same value as AnimationDuration, so the new page's speech starts when its
                    // turn ends.
                    speechStartTime_ = time + (animation_ != null ?
                        animation_.TimeLength / animationSpeed_ : pauseDuration_);
                }
            }
            
            // Fires once per page. The subtitle is built here, not at the flip, so text appears
            // together with the voice.
            if (time >= speechStartTime_)
            {
                speechStartTime_ = float.PositiveInfinity;
                
                PlaySpeech(currentPage_);
                
                if (pageNames_ != null &&
                    currentPage_ < pageNames_.Length)
                {
                    var key = pageNames_[currentPage_];
                    // The page name doubles as the string-table key. Its text is wrapped to
                    // textWidth_ before measuring.
                    var text = font_.BreakText(
                        Project.StringTable.GetValue(key), textWidth_);

                    var textWidth = font_.GetTextWidth(text);
                    
                    // Centers the wrapped block horizontally. For example, with a reference width
                    // of 1920 and a text width of 1000, x is 460.
                    textEffect_ = new TextEffect(
                        (Project.Configuration.ReferenceWidth - textWidth) / 2,
                        textPositionY_,
                        font_,
                        text,
                        textColor_);
                    // Infinite duration keeps the text until the next page clears it, so the
                    // fade-out time does not matter.
                    textEffect_.Duration = float.PositiveInfinity;
                    // The fade-in lasts the speech length less 2, but at least 2. For example, an
                    // 8 clip fades in over 6, and a 3 clip over 2.
                    textEffect_.FadeInTime = Math.Max(CurrentPageDuration - 2.0f, 2.0f);
                    textEffect_.FadeOutTime = 0.0f;
                }
                else
                {
                    textEffect_ = null;
                }
            }
            
            if (textEffect_ != null)
            {
                textEffect_.Update(time, timeStep);
                
                if (textEffect_.Finished)
                {
                    textEffect_ = null;
                }
            }
            
            if (page2_ != null)
            {
                // The rigged page samples its animation at absolute time. FlipPage sets the clip's
                // offset to -time so each turn starts at the flip.
                page2_.SetTime(time);
            }
            
            // Each axis oscillates as amplitude × sin or cos(2π × frequency × time). For example,
            // pitch completes a cycle about every 9.5 time units, since 1 / 0.105 ≈ 9.5.
            waveObject_.Orientation = Matrix3.Rotation(
                new YawPitchRoll(
                    waveAmplitude_.Yaw * (float)Math.Sin(time * waveFrequency_.Yaw * (2.0f * (float)Math.PI)),
                    waveAmplitude_.Pitch * (float)Math.Cos(time * waveFrequency_.Pitch * (2.0f * (float)Math.PI)),
                    waveAmplitude_.Roll * (float)Math.Sin(time * waveFrequency_.Roll * (2.0f * (float)Math.PI))));
        }
        
        /// <summary>
        /// Renders the scene from the cutscene camera, then overlays the subtitle if one is
        /// showing.
        /// </summary>
        public void Paint(Renderer renderer)
        {
            camera_.SetAspectRatio();
            scene_.Render();
            
            if (textEffect_ != null)
            {
                textEffect_.Render(renderer, camera_);
            }
        }
        
        /// <summary>
        /// These speech helpers ignore indexes past the player array, so callers may pass
        /// currentPage_ after the last page.
        /// </summary>
        private void PlaySpeech(
            int page)
        {
            if (speechPlayers_ != null &&
                page < speechPlayers_.Length)
            {
                speechPlayers_[page].Play();
            }
        }

        private void PauseSpeech(
            int page)
        {
            if (speechPlayers_ != null &&
                page < speechPlayers_.Length)
            {
                speechPlayers_[page].Pause();
            }
        }

        private void StopSpeech(
            int page)
        {
            if (speechPlayers_ != null &&
                page < speechPlayers_.Length)
            {
                speechPlayers_[page].Stop();
            }
        }
        
        /// <summary>
        /// Sets both page meshes to the same page, or to the blank texture when the index is out of
        /// range. The animation offset also adds EndTime, unlike FlipPage.
        /// </summary>
        private void ShowPage(
            int page,
            float time)
        {   
            if (page1_ != null &&
                page1_.Materials.Count > 0)
            {
                if (pageNames_ != null &&
                    page >= 0 &&
                    page < pageNames_.Length)
                {
                    page1_.Materials[0].ColorMap = AssetBuilder.BuildTexture(string.Format(
                        "cutscenes\\{0}.png", pageNames_[page]));
                }
                else
                {
                    page1_.Materials[0].ColorMap = AssetBuilder.BuildTexture(
                        "cutscenes\\empty.png");
                }
            }
            
            if (page2_ != null &&
                page2_.Materials.Count > 0)
            {
                if (pageNames_ != null &&
                    page >= 0 &&
                    page < pageNames_.Length)
                {
                    page2_.Materials[0].ColorMap = AssetBuilder.BuildTexture(string.Format(
                        "cutscenes\\{0}.png", pageNames_[page]));
                }
                else
                {
                    page2_.Materials[0].ColorMap = AssetBuilder.BuildTexture(
                        "cutscenes\\empty.png");
                }
            }
            
            if (animation_ != null)
            {
                animation_.PlayMode = AnimationPlayMode.Once;
                animation_.TimeScaleFactor = animationSpeed_;
                animation_.TimeOffset = -time + animation_.EndTime;
            }
        }
        
        /// <summary>
        /// Starts a page turn: the flip sound, the previous page on page1_, the new page on page2_,
        /// and the animation restarted at time.
        /// </summary>
        private void FlipPage(
            int page,
            float time)
        {
            // Stop before Play rewinds the flip sound, so quick successive flips each play from
            // the start.
            pageFlipPlayer_.Stop();
            pageFlipPlayer_.Play();
            
            if (page1_ != null &&
                page1_.Materials.Count > 0)
            {
                // For page 0 there is no previous page, so page1_ shows the blank texture beneath
                // the turning page.
                if (pageNames_ != null &&
                    page - 1 >= 0 &&
                    page - 1 < pageNames_.Length)
                {
                    page1_.Materials[0].ColorMap = AssetBuilder.BuildTexture(string.Format(
                        "cutscenes\\{0}.png", pageNames_[page - 1]));
                }
                else
                {
                    page1_.Materials[0].ColorMap = AssetBuilder.BuildTexture(
                        "cutscenes\\empty.png");
                }
            }
            
            if (page2_ != null &&
                page2_.Materials.Count > 0)
            {
                if (pageNames_ != null &&
                    page >= 0 &&
                    page < pageNames_.Length)
                {
                    page2_.Materials[0].ColorMap = AssetBuilder.BuildTexture(string.Format(
                        "cutscenes\\{0}.png", pageNames_[page]));
                }
                else
                {
                    page2_.Materials[0].ColorMap = AssetBuilder.BuildTexture(
                        "cutscenes\\empty.png");
                }
            }
            
            if (animation_ != null)
            {
                animation_.PlayMode = AnimationPlayMode.Once;
                animation_.TimeScaleFactor = animationSpeed_;
                // With a -time offset, the clip's local time is zero at the flip. At speed 5 it
                // then runs to its end in AnimationDuration.
                animation_.TimeOffset = -time;
            }
        }
    }
}
