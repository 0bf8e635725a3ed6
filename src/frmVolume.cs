using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmVolume : CustomForm
    {
        public ucVolume VolumeControl = new ucVolume();
        public frmVolume() { }
    }
}
