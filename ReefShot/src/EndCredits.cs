/*
 * Scrolls a list of credit lines up the screen while music plays. The constructor loads the music
 * and font and reads credits.txt, then adds any localized credits after two blank lines. Update
 * starts the music once and records the time. Paint turns that time into a vertical scroll offset
 * and draws each line centered. The credits finish at a fixed duration or when the music stops.
 */
using System;
using System.ComponentModel;
using System.Text;
using Engine.FileSystem;
using Engine.Framework;
using Engine.Audio;
using Engine.Graphics;
using Engine.Imaging;

namespace ReefShot
{
    public class EndCredits : IDisposable
    {
        /// <summary>
        /// Fraction of the reference height scrolled per unit of time. It takes about 66.7 time
        /// units to move one screen height.
        /// </summary>
        private const float scrollSpeed_ = 0.015f;
        
        /// <summary>
        /// Time at which Update marks the credits finished, even if the music is still playing.
        /// </summary>
        private const float duration_ = 208.0f;
        
        private static readonly Color3 textColor_ = Color3.White;

        private bool disposing_;
        private bool disposed_;
        
        private SoundPlayer musicPlayer_;
        
        private RenderableFont font_;

        /// <summary>
        /// Unlocalized lines from credits.txt, optionally followed by two empty lines and the
        /// localized lines.
        /// </summary>
        private string[] text_;
        
        /// <summary>
        /// Last time passed to Update. Paint reads it to compute the scroll position.
        /// </summary>
        private float time_;
        
        private bool started_;
        private bool finished_;
        
        public EndCredits()
        {
            musicPlayer_ = new SoundPlayer(
                "music\\mas_level_8.ogg",
                2.0f);
            musicPlayer_.Category = 2;
            
            font_ = new RenderableFont(
                "fonts\\ACaslonPro-Regular.otf",
                40);
            font_.CoordSystem = FontCoordSystem.ReferenceResolutionCentered;
            
            text_ = BufferedFileStream.ReadAllLines(
                "credits.txt",
                Encoding.UTF8);
            
            // Builds a new array: file lines, two blanks, then localized lines. For example, 50
            // file lines and 20 localized lines give 72 entries, with blanks at 50 and 51.
            if (Project.StringTable.ContainsKey("credits"))
            {
                var localizedText = Project.StringTable["credits"].Split('\n');
                
                var unlocalizedText = this.text_;
                text_ = new string[unlocalizedText.Length + 2 + localizedText.Length];
                Array.Copy(unlocalizedText, this.text_, unlocalizedText.Length);
                text_[unlocalizedText.Length] = string.Empty;
                text_[unlocalizedText.Length + 1] = string.Empty;
                Array.Copy(localizedText, 0, this.text_, unlocalizedText.Length + 2, localizedText.Length);
            }
        }
        
        ~EndCredits()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (font_ != null)
                {
                    font_.Dispose();
                    font_ = null;
                }
                
                if (musicPlayer_ != null)
                {
                    musicPlayer_.Dispose();
                    musicPlayer_ = null;
                }
            }

            disposed_ = true;
        }
        
        /// <summary>
        /// Disposing reads true only during this call. SuppressFinalize keeps the finalizer from
        /// running afterward.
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
        
        public void Suspend()
        {
            musicPlayer_.Pause();
        }
        
        public void Resume()
        {
            musicPlayer_.Play();
        }
        
        /// <summary>
        /// Starts the music on the first call. Either condition then sets finished, which is never
        /// cleared.
        /// </summary>
        public void Update(
            float time,
            float timeStep)
        {
            if (!started_)
            {
                musicPlayer_.Play();
                
                started_ = true;
            }
            
            time_ = time;
            
            if (time >= duration_ ||
                !musicPlayer_.Playing)
            {
                finished_ = true;
            }
        }
        
        public void Paint(Renderer renderer)
        {
            int width = Project.Configuration.ReferenceWidth;
            // At time 0, top equals the reference height. It drops by 1.5% of that height per time
            // unit. For example, with a height of 1080, top is -540 at time 100.
            int top = (int)Math.Round(
                Project.Configuration.ReferenceHeight *
                (1.0f - (time_ * scrollSpeed_)));
            
            // Each credit line takes two font line heights, which leaves a blank row between
            // names.
            int height = font_.LineHeight * 2;
            
            // The clamp stops the scroll so the last line rests at -height. For example, 10 lines
            // at height 48 clamp top to -528, and the last line is drawn at -48.
            top = Math.Max(top, -(height * (text_.Length + 1)));
            
            foreach (var name in text_)
            {
                // top is advanced before each line is drawn, so the first line sits one row below
                // the computed top.
                top += height;
                
                var x = (width - font_.GetTextWidth(name)) / 2;
                
                font_.Type(
                    name,
                    x,
                    top,
                    textColor_);
            }
        }
    }
}
