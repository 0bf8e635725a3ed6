using System;
using System.Runtime.InteropServices;

namespace SimpleMP3Cutter
{
    public class SleepPreventer
    {
        [DllImport("kernel32.dll")]
        private static extern uint SetThreadExecutionState(uint esFlags);

        private const uint ES_CONTINUOUS = 0x80000000;
        private const uint ES_SYSTEM_REQUIRED = 0x00000001;

        /// <summary>
        /// Asks the system not to sleep while the program runs. Where the system has no such call,
        /// nothing happens.
        /// </summary>
        public static void PreventSleep()
        {
            try
            {
                SetThreadExecutionState(ES_CONTINUOUS | ES_SYSTEM_REQUIRED);
            }
            catch
            {
            }
        }
    }
}
