using System;
using System.Diagnostics.CodeAnalysis;
using Engine;

namespace ReefShot
{
    /// <summary>
    /// Describes a game level configurable via the map.
    /// </summary>
    public sealed class LevelInfo
    {
        /// <summary>
        /// Initializes a level definition.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public LevelInfo(string levelName)
        {
            levelName_ = levelName;
        }

        /// <summary>
        /// Initializes a level definition.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public LevelInfo(string levelName, string cutsceneName)
        {
            levelName_ = levelName;
            cutsceneName_ = cutsceneName;
        }

        /// <summary>
        /// Gets the level file name of the level without the path and extension.
        /// </summary>
        public string LevelName { get { return levelName_; } }

        /// <summary>
        /// Gets the full path of the level file path.
        /// </summary>
        public string LevelPath
        {
            get
            {
                if (!String.IsNullOrEmpty(levelName_))
                    return "worlds\\" + levelName_ + ".world";
                // A null or empty name is returned unchanged, not as a path.
                return levelName_;
            }
        }

        /// <summary>
        /// Gets the name of the Maya cutscene file path.
        /// </summary>
        public string CutsceneName { get { return cutsceneName_; } }

        /// <summary>
        /// Gets the level status.
        /// </summary>
        public LevelStatus LevelStatus
        {
            get
            {
                // A missing savegame or a level absent from it reads as Unavailable, since a
                // failed TryGetValue clears the out value.
                LevelStatus status = LevelStatus.Unavailable;
                if (Savegame.Instance == null || !Savegame.Instance.Levels.TryGetValue(levelName_, out status))
                    status = LevelStatus.Unavailable;
                return status;
            }
        }

        // Immutable level information
        private string levelName_;
        private string cutsceneName_;
    }
}
