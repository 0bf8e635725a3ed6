using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class ucSilenceRemove : UserControl
    {
        public NumericUpDown nudStartPeriods = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public NumericUpDown nudStartDuration = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public CheckBox chkLeaveSilence = new CheckBox();
        public string GetStartThreshold() { return "-50dB"; }
    }
}
