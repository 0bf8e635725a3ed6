using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class ucBandPass : UserControl
    {
        public NumericUpDown nudFrequency = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public NumericUpDown nudWidth = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public CheckBox chkCsg = new CheckBox();
        public string GetWidthType() { return "h"; }
    }
}
