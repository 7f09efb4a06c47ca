using System;
using System.Text;
using System.IO;
using System.Globalization;
using Engine.Imaging;
using Engine.Graphics;
using Engine.Video;

namespace Engine.Framework
{
    /// <summary>
    /// Debugging services.
    /// </summary>
    /// <einheit>Geändert: 1.2.0</einheit>
    /// <einheit>Geändert: 1.6.0</einheit>
    /// <einheit>Geändert: 1.7.0</einheit>
    /// <devedition>Added: 1.8.0</devedition>
    public static class Debug
    {
        #region Felder

        /// <summary>
        /// Debug keys are handled from start-up; clearing this makes HandleDebugKeys return false
        /// for every key so callers can pass the key on.
        /// </summary>
        private static bool allowKeys_ = true;
        private static bool displayLogs_ = true;
        /// <summary>
        /// Kept non-negative by the Verbosity setter; nothing else writes this field.
        /// </summary>
        private static int verbosity_;
        /// <summary>
        /// Category has no range check: the D9 and D0 keys step it freely below and above zero, and
        /// only the value -1 makes Flush append renderer and sound system logs.
        /// </summary>
        private static int category_;
        private static bool drawHelpers_;
        private static bool drawBounds_;
        private static bool drawColliders_;
        private static bool drawConstraints_;
        private static bool drawContactPoints_;
        private static bool drawVelocities_;

        /// <summary>
        /// One shared buffer for all Write calls, emptied only by Flush. It has no lock, so writers
        /// and Flush are expected on the same thread.
        /// </summary>
        private static StringBuilder buffer_ = new StringBuilder();

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Gets or sets the debugging services handle debug keys.
        /// </summary>
        /// <value>
        /// true, if handle debug keys, else false.
        /// </value>
        /// <einheit>Neu erstellt: 1.6.0</einheit>
        public static bool AllowKeys
        {
            get { return allowKeys_; }
            set { allowKeys_ = value; }
        }

        /// <summary>
        /// Gets or sets the debugging services display debug logs.
        /// </summary>
        /// <value>
        /// true, if display debug logs, else false.
        /// </value>
        /// <einheit>Geändert: 1.7.0</einheit>
        public static bool DisplayLogs
        {
            get { return displayLogs_; }
            set { displayLogs_ = value; }
        }

        /// <summary>
        /// Gets or sets the debugging services verbosity.
        /// </summary>
        /// <value>
        /// The verbosity.
        /// </value>
        /// <einheit>Geändert: 1.6.0</einheit>
        public static int Verbosity
        {
            get { return verbosity_; }
            // Negative values clamp to 0, e.g. setting -3 stores 0.
            set { verbosity_ = System.Math.Max(value, 0); }
        }

        /// <summary>
        /// Gets or sets the debugging services category.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        /// <einheit>Geändert: 1.6.0</einheit>
        public static int Category
        {
            get { return category_; }
            set { category_ = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether draw helpers.
        /// </summary>
        /// <value>
        /// true if draw helpers, false if not.
        /// </value>
        /// <einheit>Geändert: 1.6.0</einheit>
        public static bool DrawHelpers
        {
            get { return drawHelpers_; }
            set { drawHelpers_ = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether draw bounds.
        /// </summary>
        /// <value>
        /// true if draw bounds, false if not.
        /// </value>
        /// <einheit>Neu erstellt: 1.6.0</einheit>
        public static bool DrawBounds
        {
            get { return drawBounds_; }
            set { drawBounds_ = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether draw colliders.
        /// </summary>
        /// <value>
        /// true if draw colliders, false if not.
        /// </value>
        /// <einheit>Geändert: 1.6.0</einheit>
        public static bool DrawColliders
        {
            get { return drawColliders_; }
            set { drawColliders_ = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether draw constraints.
        /// </summary>
        /// <value>
        /// true if draw constraints, false if not.
        /// </value>
        /// <einheit>Geändert: 1.6.0</einheit>
        public static bool DrawConstraints
        {
            get { return drawConstraints_; }
            set { drawConstraints_ = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether draw contact points.
        /// </summary>
        /// <value>
        /// true if draw contact points, false if not.
        /// </value>
        /// <einheit>Geändert: 1.6.0</einheit>
        public static bool DrawContactPoints
        {
            get { return drawContactPoints_; }
            set { drawContactPoints_ = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether draw velocities.
        /// </summary>
        /// <value>
        /// true if draw velocities, false if not.
        /// </value>
        /// <einheit>Neu erstellt: 1.6.0</einheit>
        public static bool DrawVelocities
        {
            get { return drawVelocities_; }
            set { drawVelocities_ = value; }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Writes the specified text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <einheit>Geändert: 1.7.0</einheit>
        public static void Write(string text)
        {
            buffer_.Append(text);
        }

        /// <summary>
        /// Writes the specified text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="arg0">The arg0.</param>
        /// <einheit>Geändert: 1.7.0</einheit>
        public static void Write(string text, object arg0)
        {
            // Uses composite formatting, so braces in text are placeholders; a literal brace must
            // be doubled or AppendFormat throws FormatException.
            buffer_.AppendFormat(text, arg0);
        }

        /// <summary>
        /// Writes the specified text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="arg0">The arg0.</param>
        /// <param name="arg1">The arg1.</param>
        /// <einheit>Geändert: 1.7.0</einheit>
        public static void Write(string text, object arg0, object arg1)
        {
            buffer_.AppendFormat(text, arg0, arg1);
        }

        /// <summary>
        /// Writes the specified text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="arg0">The arg0.</param>
        /// <param name="arg1">The arg1.</param>
        /// <param name="arg2">The arg2.</param>
        /// <einheit>Geändert: 1.7.0</einheit>
        public static void Write(string text, object arg0, object arg1, object arg2)
        {
            buffer_.AppendFormat(text, arg0, arg1, arg2);
        }

        /// <summary>
        /// Writes the specified text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="args">The args.</param>
        /// <einheit>Geändert: 1.7.0</einheit>
        public static void Write(string text, params object[] args)
        {
            buffer_.AppendFormat(text, args);
        }

        /// <summary>
        /// Writes the line.
        /// </summary>
        /// <einheit>Geändert: 1.7.0</einheit>
        public static void WriteLine()
        {
            buffer_.AppendLine();
        }

        /// <summary>
        /// Writes the line.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <einheit>Geändert: 1.7.0</einheit>
        public static void WriteLine(string text)
        {
            buffer_.AppendLine(text);
        }

        /// <summary>
        /// Writes the line.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="arg0">The arg0.</param>
        /// <einheit>Geändert: 1.7.0</einheit>
        public static void WriteLine(string text, object arg0)
        {
            buffer_.AppendFormat(text, arg0);
            // AppendFormat adds no line break, so the break is appended separately; the same holds
            // for the overloads below.
            buffer_.AppendLine();
        }

        /// <summary>
        /// Writes the line.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="arg0">The arg0.</param>
        /// <param name="arg1">The arg1.</param>
        /// <einheit>Geändert: 1.7.0</einheit>
        public static void WriteLine(string text, object arg0, object arg1)
        {
            buffer_.AppendFormat(text, arg0, arg1);
            buffer_.AppendLine();
        }

        /// <summary>
        /// Writes the line.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="arg0">The arg0.</param>
        /// <param name="arg1">The arg1.</param>
        /// <param name="arg2">The arg2.</param>
        public static void WriteLine(string text, object arg0, object arg1, object arg2)
        {
            buffer_.AppendFormat(text, arg0, arg1, arg2);
            buffer_.AppendLine();
        }

        /// <summary>
        /// Writes the line.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="args">The args.</param>
        /// <einheit>Geändert: 1.7.0</einheit>
        public static void WriteLine(string text, params object[] args)
        {
            buffer_.AppendFormat(text, args);
            buffer_.AppendLine();
        }

        /// <summary>
        /// Flushes this instance.
        /// </summary>
        /// <returns>Text</returns>
        /// <einheit>Geändert: 1.7.0</einheit>
        public static string Flush()
        {
            // Only category -1 pulls the subsystem logs into the returned text; any other category
            // returns just what was written.
            if (category_ == -1)
            {
                // Prefers the running game's renderer and falls back to the current renderer, so
                // logs are still available without a Game instance.
                var renderer = Game.Instance != null ? Game.Instance.Renderer : Renderer.Current;
                if (renderer != null)
                {
                    // Puts a line break only between existing text and the subsystem log, so the
                    // output never starts with an empty line.
                    if (buffer_.Length > 0)
                    {
                        WriteLine();
                    }
                    Write(renderer.GetDebugLog());
                }
                var soundSystem = Game.Instance != null ? Game.Instance.SoundSystem : Audio.SoundSystem.Current;
                if (soundSystem != null)
                {
                    if (buffer_.Length > 0)
                    {
                        WriteLine();
                    }
                    Write(soundSystem.GetDebugLog());
                }
            }

            // Takes the text and empties the buffer in one step, so each written line is returned
            // by exactly one Flush; with nothing written the result is String.Empty, never null.
            if (buffer_.Length > 0)
            {
                var text = buffer_.ToString();
                buffer_.Remove(0, buffer_.Length);
                return text;
            }
            return String.Empty;
        }

        /// <summary>
        /// Handles the debug keys.
        /// </summary>
        /// <param name="keyCode">The key code.</param>
        /// <returns>
        /// true, if this instance has handled, else false.
        /// </returns>
        /// <einheit>Neu erstellt: 1.6.0</einheit>
        public static bool HandleDebugKeys(string keyCode)
        {
            if (allowKeys_)
            {
                // Key codes are compared by exact, case-sensitive string match. D7 has no case, so
                // it falls through and returns false like any unknown key.
                switch (keyCode)
                {
                    case "C":
                        CycleCamera();
                        return true;
                    case "L":
                        DumpDebugLog();
                        return true;
                    case "P":
                        TogglePause();
                        return true;
                    case "S":
                        MakeScreenshot();
                        return true;
                    case "V":
                        ToggleVideo();
                        return true;
                    case "D1":
                        DrawHelpers = !DrawHelpers;
                        return true;
                    case "D2":
                        DrawBounds = !DrawBounds;
                        return true;
                    case "D3":
                        DrawColliders = !DrawColliders;
                        return true;
                    case "D4":
                        DrawConstraints = !DrawConstraints;
                        return true;
                    case "D5":
                        DrawContactPoints = !DrawContactPoints;
                        return true;
                    case "D6":
                        DrawVelocities = !DrawVelocities;
                        return true;
                    case "D8":
                        DisplayLogs = !DisplayLogs;
                        return true;
                    case "D9":
                        // Category is changed through the unchecked setter, so it can move past -1
                        // in either direction.
                        Category--;
                        return true;
                    case "D0":
                        Category++;
                        return true;
                }
            }
            return false;
        }

        #endregion

        #region Implementierung

        /// <summary>
        /// Cycles the camera.
        /// </summary>
        /// <einheit>Geändert: 1.7.0</einheit>
        private static void CycleCamera()
        {
            if (Game.Instance != null && Game.Instance.GameState is GameWorldState)
            {
                var scene = ((GameWorldState)Game.Instance.GameState).GameWorld.Scene;
                // With zero or one camera there is nothing to cycle to, so the active camera stays
                // unchanged.
                if (scene.Cameras.Count > 1)
                {
                    // If the active camera is not in the list, IndexOf gives -1 and the step
                    // selects the first camera.
                    var index = scene.Cameras.IndexOf(scene.ActiveCamera) + 1;
                    // Wraps from the last camera back to the first, e.g. with 3 cameras index 3
                    // becomes 0.
                    if (index == scene.Cameras.Count)
                    {
                        index = 0;
                    }
                    scene.ActiveCamera = scene.Cameras[index];
                }
            }
        }

        /// <summary>
        /// Toggles the pause.
        /// </summary>
        /// <einheit>Geändert: 1.7.0</einheit>
        private static void TogglePause()
        {
            if (Game.Instance != null)
            {
                if (Game.Instance.IsSuspended)
                {
                    Game.Instance.Resume();
                }
                else
                {
                    Game.Instance.Suspend();
                }
            }
        }

        /// <summary>
        /// Dumps the debug log.
        /// </summary>
        /// <einheit>Neu erstellt: 1.6.0</einheit>
        private static void DumpDebugLog()
        {
            if (Game.Instance != null)
            {
                var path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                var name = Path.GetFileNameWithoutExtension(Environment.GetCommandLineArgs()[0]);
                // The sortable "s" format yields a time like 2000-01-31T12:34:56; colons are
                // swapped for dashes because they are not allowed in Windows file names.
                name = String.Format("{0}-{1:s}.log", name, DateTime.Now).Replace(':', '-');
                var log = new StringBuilder();
                if (Game.Instance.Renderer != null)
                {
                    log.Append("========== ");
                    log.Append(Game.Instance.Renderer.GetType().Name);
                    log.Append(" ==========\n\n");
                    // Sections are built with bare '\n' and converted to "\r\n" once when the file
                    // is written, so each append needs only one form of line break.
                    log.Append(Game.Instance.Renderer.GetDebugLog(true));
                }
                if (Game.Instance.SoundSystem != null)
                {
                    // A blank line separates the sound section from the renderer section only when
                    // a renderer section exists.
                    if (log.Length > 0)
                    {
                        log.Append('\n');
                    }
                    log.Append("========== ");
                    log.Append(Game.Instance.SoundSystem.GetType().Name);
                    log.Append(" ==========\n\n");
                    log.Append(Game.Instance.SoundSystem.GetDebugLog(true));
                }
                if (log.Length > 0)
                {
                    log.Append('\n');
                }
                log.Append("========== Font ==========\n\n");
                log.AppendFormat(CultureInfo.InvariantCulture, "PreloadString={0}\n", Font.PreloadString);
                log.AppendFormat(CultureInfo.InvariantCulture, "ReferenceSize={0}x{1}\n",
                    RenderableFont.ReferenceWidth, RenderableFont.ReferenceHeight);
                log.AppendFormat(CultureInfo.InvariantCulture, "DPI={0}\n", RenderableFont.Dpi);
                log.Append(Font.GetDebugLog());
                // Writes to the desktop and overwrites any file with the same name; two dumps
                // within one second share a name.
                File.WriteAllText(Path.Combine(path, name), log.Replace("\n", "\r\n").ToString(), Encoding.UTF8);
            }
        }

        /// <summary>
        /// Makes a screenshot.
        /// </summary>
        /// <einheit>Geändert: 1.7.0</einheit>
        private static void MakeScreenshot()
        {
            if (Game.Instance != null && Game.Instance.Renderer != null)
            {
                var path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                var name = Path.GetFileNameWithoutExtension(Environment.GetCommandLineArgs()[0]);
                name = String.Format("{0}-{1:s}.jpg", name, DateTime.Now).Replace(':', '-');
                Game.Instance.VideoAndScreenshotWriter.MakeScreenshot("file://" + Path.Combine(path, name), 1);
            }
        }

        /// <summary>
        /// Toggles the video.
        /// </summary>
        /// <einheit>Geändert: 1.7.0</einheit>
        private static void ToggleVideo()
        {
            if (Game.Instance != null)
            {
                // A running capture is always stopped, even without a renderer, so a capture can
                // end after the renderer is gone.
                if (Game.Instance.VideoAndScreenshotWriter.GrabbingVideo)
                {
                    Game.Instance.VideoAndScreenshotWriter.StopGrabbingVideo();
                }
                else if (Game.Instance.Renderer != null)
                {
                    var path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                    var name = Path.GetFileNameWithoutExtension(Environment.GetCommandLineArgs()[0]);
                    // The extension depends on whether a codec is set: none gives .ogv, any codec
                    // gives .avi. Slashes are also replaced so the name stays a single path
                    // segment.
                    name = String.Format("{0}-{1:s}{2}", name, DateTime.Now,
                        String.IsNullOrEmpty(VideoEncoder.Codec) ? ".ogv" : ".avi").Replace(':', '-').Replace('/', '-');
                    // Captures at half the framebuffer size in each axis, e.g. 1920x1080 records
                    // at 960x540.
                    var w = Game.Instance.Renderer.FramebufferWidth / 2;
                    var h = Game.Instance.Renderer.FramebufferHeight / 2;
                    Game.Instance.VideoAndScreenshotWriter.StartGrabbingVideo(Path.Combine(path, name), w, h, 1, 30, 0.75f);
                }
            }
        }

        #endregion
    }
}
