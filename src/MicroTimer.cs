/*
 * Run polls a Stopwatch on a background thread: it sleeps while more than half an interval
 * remains, spins otherwise, and raises MicroTimerElapsed each time the clock passes the next
 * deadline. Stop only clears the volatile flag, and the loop ends at its next check.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// A timer of its own thread that ticks every millisecond (Interval in microseconds). A late
    /// tick is caught up, so the count of ticks follows the clock.
    /// </summary>
    public class MicroTimer
    {
        public delegate void MicroTimerElapsedEventHandler(object sender, MicroTimerEventArgs timerEventArgs);

        public event MicroTimerElapsedEventHandler MicroTimerElapsed;

        public long Interval = 1000;

        private Thread thread = null;
        private volatile bool running = false;

        public bool Enabled
        {
            get { return running; }
            set
            {
                if (value) Start();
                else Stop();
            }
        }

        public void Start()
        {
            if (running) return;
            running = true;
            thread = new Thread(Run) { IsBackground = true, Priority = ThreadPriority.Highest, Name = "MicroTimer" };
            thread.Start();
        }

        public void Stop()
        {
            running = false;
        }

        private void Run()
        {
            Stopwatch sw = Stopwatch.StartNew();
            // Interval is read once here, so a change reaches only a thread started later; 1000 µs
            // at a 10 MHz frequency gives 10000 ticks.
            long ticksPerInterval = Stopwatch.Frequency * Interval / 1000000;
            long next = ticksPerInterval;
            int count = 0;
            while (running)
            {
                long now = sw.ElapsedTicks;
                if (now < next)
                {
                    if (next - now > ticksPerInterval / 2) Thread.Sleep(1);
                    else Thread.SpinWait(20);
                    continue;
                }
                next += ticksPerInterval;
                // Handlers run on this timer thread; 25000 ticks at 10 MHz is reported as 2500 µs.
                MicroTimerElapsedEventHandler h = MicroTimerElapsed;
                if (h != null)
                    h(this, new MicroTimerEventArgs(++count, now * 1000000 / Stopwatch.Frequency));
            }
        }
    }
}
