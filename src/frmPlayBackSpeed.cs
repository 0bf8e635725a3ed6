using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmPlayBackSpeed : CustomForm
    {
        public static decimal PlayBackSpeed = 1;
    }
}
