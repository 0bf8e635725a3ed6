using System.Collections.Generic;
using NAudio.CoreAudioApi;

namespace SimpleMP3Cutter
{
    public partial class frmMain : CustomForm
    {
        /// <summary>
        /// The window that plays; only one plays at a time.
        /// </summary>
        public static frmMain PlayMainForm = null;

        public static List<frmMain> OpenedfrmMainForms = new List<frmMain>();

        public static frmMain Instance = null;

        /// <summary>
        /// One play clock for all windows.
        /// </summary>
        public static MicroTimer MicroTimer = new MicroTimer();

        public static bool MicroTimerSet = false;

        private static MMDeviceEnumerator devEnum = null;
        private static MMDevice defaultDevice = null;

        public static CDRipper ripper = new CDRipper();

        public bool WasInFormClosing = false;

        public bool ShowVolumeMeters = true;

        private void ResizeControls()
        {
            frmMain_Resize(this, System.EventArgs.Empty);
        }
    }
}
