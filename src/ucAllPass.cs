using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class ucAllPass : UserControl
    {
        public NumericUpDown nudFrequency = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public NumericUpDown nudWidth = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public string GetWidthType() { return "h"; }
    }
}
