using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class ucFormatLabel : UserControl
    {
        public ucFormatLabel(string title, string description) { }
    }
}
