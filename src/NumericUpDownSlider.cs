using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class NumericUpDownSlider : UserControl
    {
        public int DecimalPlaces = 0;
        public decimal Minimum = 0;
        public decimal Maximum = 100;
        public decimal Value = 0;
        public event EventHandler ValueChanged;
    }
}
