using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmJoinAudio : CustomForm
    {
        public enum JoinAudioModeEnum { Normal, JoinExplicit, ImportMix }
        public System.Data.DataTable dt = new System.Data.DataTable();
        public List<string> labels = new List<string>();
        public frmJoinAudio(Custom4dotsWaveViewer waveViewer, JoinAudioModeEnum mode) { }
        public void AddFile(string filepath) { }
    }
}
