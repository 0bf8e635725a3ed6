using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class ucBs2b : UserControl
    {
        public NumericUpDown nudCut = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public NumericUpDown nudFeedLevel = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
    }
}
