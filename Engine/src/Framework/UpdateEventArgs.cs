/*
 * Carries the current time, the time step and an optional frame number to update handlers; each
 * value is set once by a constructor and only read afterwards.
 */
namespace Engine.Framework
{
    using System;

    public sealed class UpdateEventArgs : EventArgs
    {
        /// <summary>
        /// Leaves the frame number at its default of zero, which handlers cannot tell apart from
        /// frame zero.
        /// </summary>
        public UpdateEventArgs(float time, float timeStep)
        {
            this.time_ = time;
            this.timeStep_ = timeStep;
        }

        public UpdateEventArgs(float time, float timeStep, long frameNumber)
        {
            this.time_ = time;
            this.timeStep_ = timeStep;
            this.frameNumber_ = frameNumber;
        }

        public long FrameNumber
        {
            get { return frameNumber_; }
        }

        public float Time
        {
            get { return time_; }
        }

        public float TimeStep
        {
            get { return timeStep_; }

        }

        private float time_;

        private float timeStep_;

        private long frameNumber_;
    }
}
