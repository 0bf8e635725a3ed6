using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmPrintSelect : CustomForm
    {
        public static bool PrintWholeClip = true;
        public frmPrintSelect() { }
    }
}
