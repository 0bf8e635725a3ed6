using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class ucVolume : UserControl
    {
        public string GetVolume() { return "1"; }
    }
}
