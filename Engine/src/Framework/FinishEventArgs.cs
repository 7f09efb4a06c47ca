/*
 * Event data that carries an optional object tag. The tag can be set at construction or later
 * through FinishTag.
 */
using System;

namespace Engine.Framework
{
    public sealed class FinishEventArgs : EventArgs
    {
        /// <summary>
        /// Hides EventArgs.Empty with one shared instance, whose FinishTag is still settable.
        /// </summary>
        public static readonly new FinishEventArgs Empty = new FinishEventArgs();

        object finishTag_;

        public FinishEventArgs()
        {
        }

        public FinishEventArgs(object finishTag)
        {
            finishTag_ = finishTag;
        }

        public object FinishTag
        {
            get { return finishTag_; }
            set { finishTag_ = value; }
        }
    }
}
