using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmAdeia : CustomForm
    {
        public frmAdeia() { }
    }
}
