using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class ucMuteStereoChannels : UserControl
    {
        public ComboBox cmbMuteChannels = new ComboBox();
    }
}
