/*
 * Measures elapsed and per-call delta time by adding up Stopwatch tick differences into a running
 * microsecond total and subtracting a start mark from it. Reset sets the start, previous and pause
 * marks to the same value. Pause and Resume nest through a counter, and the last Resume moves the
 * start and previous marks forward by the paused span so that paused time is left out. All three
 * delta methods share one previous mark, so each call uses up the interval since the last delta
 * call of any unit.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Engine.Framework
{
    public class Timer
    {
        long frequency_;
        long oldTimestamp_;
        /// <summary>
        /// Running microsecond total. It is built only from non-negative tick differences, so it
        /// never decreases.
        /// </summary>
        long currentMicrosec_;
        long startMicrosec_;
        long oldMicrosec_;
        long pauseMicrosec_;
        int queryCount_;
        int pauseCount_;
        bool multicoreBug_;

        public Timer() : this(false)
        {
        }

        public Timer(bool paused)
        {
            frequency_ = Stopwatch.Frequency;
            oldTimestamp_ = Stopwatch.GetTimestamp();
            pauseCount_ = paused ? 1 : 0;
        }

        public bool IsPaused
        {
            get { return pauseCount_ > 0; }
        }

        public void Reset()
        {
            startMicrosec_ = GetCurrentMicroseconds();
            oldMicrosec_ = startMicrosec_;
            pauseMicrosec_ = startMicrosec_;
        }

        public void Pause()
        {
            // Only the outermost Pause records the pause mark; nested calls just add to the count.
            ++pauseCount_;
            if (pauseCount_ == 1)
            {
                pauseMicrosec_ = GetCurrentMicroseconds();
            }
        }

        public void Resume()
        {
            // Only the Resume that balances the first Pause moves the marks. For example, pausing
            // at 2,000,000 and resuming at 2,500,000 shifts both marks forward by 500,000.
            if (pauseCount_ == 1)
            {
                long pauseDeltaTime = GetCurrentMicroseconds() - pauseMicrosec_;
                startMicrosec_ += pauseDeltaTime;
                oldMicrosec_ += pauseDeltaTime;
            }
            --pauseCount_;
        }

        public double GetTime()
        {
            long currentMicrosec = GetCurrentMicroseconds();
            if (pauseCount_ > 0)
            {
                // While paused, the elapsed time stays frozen at the pause mark.
                return (pauseMicrosec_ - startMicrosec_)*0.000001;
            }
            return (currentMicrosec - startMicrosec_)*0.000001;
        }

        public long GetTimeInMilliseconds()
        {
            long currentMicrosec = GetCurrentMicroseconds();
            if (pauseCount_ > 0)
            {
                // Adding 500 rounds to the nearest millisecond: 1,499 µs gives 1, and 1,500 gives
                // 2.
                return (500 + pauseMicrosec_ - startMicrosec_)/1000;
            }
            return (500 + currentMicrosec - startMicrosec_)/1000;
        }

        public long GetTimeInMicroseconds()
        {
            long currentMicrosec = GetCurrentMicroseconds();
            if (pauseCount_ > 0)
            {
                return pauseMicrosec_ - startMicrosec_;
            }
            return currentMicrosec - startMicrosec_;
        }

        public double GetDeltaTime()
        {
            // Returns 0 and leaves the previous mark where it is; Resume later shifts that mark by
            // the length of the pause.
            if (pauseCount_ > 0)
            {
                return 0;
            }
            long currentMicrosec = GetCurrentMicroseconds();
            long deltaTime = currentMicrosec - oldMicrosec_;
            oldMicrosec_ = currentMicrosec;
            return deltaTime*0.000001;
        }

        public long GetDeltaTimeInMilliseconds()
        {
            if (pauseCount_ > 0)
            {
                return 0;
            }
            long currentMicrosec = GetCurrentMicroseconds();
            long deltaTime = currentMicrosec - oldMicrosec_;
            oldMicrosec_ = currentMicrosec;
            return (500 + deltaTime)/1000;
        }

        public long GetDeltaTimeInMicroseconds()
        {
            if (pauseCount_ > 0)
            {
                return 0;
            }
            long currentMicrosec = GetCurrentMicroseconds();
            long deltaTime = currentMicrosec - oldMicrosec_;
            oldMicrosec_ = currentMicrosec;
            return deltaTime;
        }

        private long GetCurrentTimestamp()
        {
            return Stopwatch.GetTimestamp();
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private long GetCurrentMicroseconds()
        {
            // Every 200th query reads Stopwatch.Frequency again.
            if (++queryCount_ == 200)
            {
                queryCount_ = 0;
                frequency_ = Stopwatch.Frequency;
            }

            long currentTimestamp = GetCurrentTimestamp();
            long deltaTime = currentTimestamp - oldTimestamp_;
            oldTimestamp_ = currentTimestamp;

            // A timestamp earlier than the previous one is not added, so the total never goes
            // backwards; the flag records that this happened.
            if (deltaTime < 0)
            {
                multicoreBug_ = true;
            }
            else
            {
                // Adding half the frequency rounds ticks to the nearest microsecond. With
                // frequency 10,000,000 and 15 ticks: (5,000,000 + 15,000,000) / 10,000,000 = 2.
                // The remainder is dropped on each call.
                currentMicrosec_ += ((frequency_ >> 1) + 1000000*deltaTime)/frequency_;
            }

            return currentMicrosec_;
        }
    }
}
