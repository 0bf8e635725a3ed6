using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmAbout : CustomForm
    {
        public static string LDT = "";
        public frmAbout() { }
    }
}
