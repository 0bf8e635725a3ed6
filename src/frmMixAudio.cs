using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmMixAudio : CustomForm
    {
        public frmMixAudio(Custom4dotsWaveViewer waveViewer) { }
        public static void MixAudio(Custom4dotsWaveViewer waveViewer, frmMain owner, frmMixAudio frm) { }
        public static void MixAudio(Custom4dotsWaveViewer waveViewer, frmMain owner, string filepath, int startMsecs, int endMsecs) { }
    }
}
