using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class Custom4dotsWaveViewer
    {
        public void UpdateLabels(object sender) { }
        public void AddLabel() { }
        public void AddLabel(int startMsecs, int endMsecs, string caption, string outputFilename) { }
        public void AddLabelMsecs2(int msecs, int delta) { }
        public void MoveEffectLabelMsecs(int startMsecs, int oldEndMsecs, int newEndMsecs) { }
    }
}
