using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmGoToMsec : CustomForm
    {
        public TimeUpDownControl mskGoTo = new TimeUpDownControl();
        public frmGoToMsec(int minMsecs, int maxMsecs) { }
    }
}
