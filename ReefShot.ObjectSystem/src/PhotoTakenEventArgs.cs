using System;
using System.Collections.Generic;
using Engine.ObjectSystem;

namespace ReefShot.ObjectSystem
{
    /// <summary>
    /// Provides data for the PhotoTaken event.
    /// </summary>
    public sealed class PhotoTakenEventArgs : EventArgs
    {
        /// <summary>
        /// Held as passed in; the sequence is not copied and can be enumerated again on each query.
        /// </summary>
        private IEnumerable<GameObject> ratedObjects_;
        private int rating_;
        private bool perfectFocused_;
        private LevelTask task_;
        private LevelTask globalTask_;
        /// <summary>
        /// Stored as given; this class applies no unit to the time.
        /// </summary>
        private float time_;

        /// <summary>
        /// Initializes a new instance of the PhotoTakenEventArgs class.
        /// </summary>
        public PhotoTakenEventArgs()
        {
        }

        /// <summary>
        /// Initializes a new instance of the PhotoTakenEventArgs class.
        /// </summary>
        /// <param name="ratedObjects">The objects used to determine the picture rating.</param>
        /// <param name="rating">The rating for the taken photo.</param>
        /// <param name="perfectFocused">Whether the picture was perfectly focused.</param>
        /// <param name="task">The level task of this level.</param>
        /// <param name="globalTask">The task that has been active in this level.</param>
        /// <param name="time">The time of the taken picture.</param>
        public PhotoTakenEventArgs(IEnumerable<GameObject> ratedObjects, int rating, bool perfectFocused, LevelTask task, LevelTask globalTask, float time)
        {
            ratedObjects_ = ratedObjects;
            rating_ = rating;
            perfectFocused_ = perfectFocused;
            task_ = task;
            globalTask_ = globalTask;
            time_ = time;
        }

        /// <summary>
        /// Gets the objects that have been used to determine the picture rating.
        /// </summary>
        public IEnumerable<GameObject> RatedObjects
        {
            get { return ratedObjects_; }
        }

        /// <summary>
        /// Gets the rating for the taken photo.
        /// </summary>
        public int Rating
        {
            get { return rating_; }
        }

        /// <summary>
        /// Gets the value indicating whether the picture was perfectly focused.
        /// </summary>
        public bool IsPerfectFocused
        {
            get { return perfectFocused_; }
        }

        /// <summary>
        /// Gets the level task of this level.
        /// </summary>
        public LevelTask Task
        {
            get { return task_; }
        }

        /// <summary>
        /// Gets the task that has been active in this level (in case of a previous picture 
        /// that may have fullfilled this task).
        /// </summary>
        public LevelTask GlobalTask
        {
            get { return globalTask_; }
        }

        /// <summary>
        /// Gets the time of the taken picture.
        /// </summary>
        public float Time
        {
            get { return time_; }
        }

        /// <summary>
        /// Determines whether some object of the picture has the specified name.
        /// </summary>
        public bool Contains(string name)
        {
            // Null rated objects mean no object matches, so false is returned rather than an
            // exception.
            if (ratedObjects_ != null)
            {
                foreach (var obj in ratedObjects_)
                {
                    // Uses an exact, case-sensitive string comparison.
                    if (obj.Name == name)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether some of the specified objects of the picture are based upon a specific prefab.
        /// </summary>
        public bool ContainsAnyOf(string prefabName)
        {
            // Returns true as soon as one object matches; an empty or null set gives false.
            if (ratedObjects_ != null)
            {
                foreach (var obj in ratedObjects_)
                {
                    if (obj.PrefabName == prefabName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
