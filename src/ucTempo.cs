using System;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Tempo setting: the speed factor, 0.5 to 100 (pitch kept).
    /// </summary>
    public partial class ucTempo : ucEffectSettings
    {
        public NumericUpDown nudTempo;

        public ucTempo()
        {
            nudTempo = AddNumeric("Tempo", 0.5m, 100, 1, 2);
            nudTempo.Increment = 0.1m;
        }
    }
}
