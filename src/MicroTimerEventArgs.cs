/*
 * Holds a tick's count and the microseconds elapsed since the timer started; both are set only by
 * the constructor.
 */
using System;

namespace SimpleMP3Cutter
{
    public class MicroTimerEventArgs : EventArgs
    {
        public int TimerCount { get; private set; }
        public long ElapsedMicroseconds { get; private set; }

        public MicroTimerEventArgs(int timerCount, long elapsedMicroseconds)
        {
            TimerCount = timerCount;
            ElapsedMicroseconds = elapsedMicroseconds;
        }
    }
}
