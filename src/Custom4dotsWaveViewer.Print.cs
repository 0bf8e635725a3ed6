using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class Custom4dotsWaveViewer
    {
        public void PrintWholeClip(PrintPageEventArgs e) { }
        public void PrintSelection(PrintPageEventArgs e) { }
    }
}
