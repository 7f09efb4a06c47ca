using System;

namespace ReefShot.ObjectSystem
{
    /// <summary>
    /// Provides data for the ScoreChanged event.
    /// </summary>
    public sealed class ScoreChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Can be negative; the value is a delta to apply, not the total score.
        /// </summary>
        private int change_;

        /// <summary>
        /// Initializes a new instance of the ScoreChangedEventArgs class.
        /// </summary>
        public ScoreChangedEventArgs()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ScoreChangedEventArgs class.
        /// </summary>
        /// <param name="change">The change in score.</param>
        public ScoreChangedEventArgs(int change)
        {
            change_ = change;
        }

        /// <summary>
        /// Gets the change in score.
        /// </summary>
        public int Change
        {
            get { return change_; }
        }
    }
}
