using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class ucTempo : UserControl
    {
        public NumericUpDown nudTempo = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
    }
}
