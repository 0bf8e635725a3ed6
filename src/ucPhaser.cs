using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class ucPhaser : UserControl
    {
        public NumericUpDown nudInputGain = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public NumericUpDown nudOutputGain = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public NumericUpDown nudDelay = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public NumericUpDown nudDecay = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public NumericUpDown nudSpeed = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public string GetModulationType() { return "t"; }
    }
}
