using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class ucFlanger : UserControl
    {
        public NumericUpDown nudDelay = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public NumericUpDown nudDepth = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public NumericUpDown nudRegen = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public NumericUpDown nudWidth = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public NumericUpDown nudSpeed = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public NumericUpDown nudPhase = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public string GetShape() { return "sinusoidal"; }
        public string GetInterpolation() { return "linear"; }
    }
}
