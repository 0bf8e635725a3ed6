using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmSelectFormat : CustomForm
    {
        public static frmSelectFormat Instance = null;
        public ucSelectFormat ucSelectFormat = new ucSelectFormat();
        public frmSelectFormat() { Instance = this; }
    }
}
