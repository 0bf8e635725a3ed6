using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmMoveSelection : CustomForm
    {
        public int NewMsecs = 0;
        public frmMoveSelection(Custom4dotsWaveViewer waveViewer, bool moveLabel) { }
    }
}
