/*
 * The base class stacks five numeric rows and one combo row in the order they are added. The
 * numeric boxes are public for the caller to read, while the modulation box is private and is read
 * as a one-letter code through GetModulationType.
 */
using System;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Phaser settings: gains, delay in ms, decay, speed in Hz and modulation type.
    /// </summary>
    public partial class ucPhaser : ucEffectSettings
    {
        public NumericUpDown nudInputGain;
        public NumericUpDown nudOutputGain;
        public NumericUpDown nudDelay;
        public NumericUpDown nudDecay;
        public NumericUpDown nudSpeed;
        private ComboBox cmbModulationType;

        public ucPhaser()
        {
            nudInputGain = AddNumeric("Input Gain", 0, 1, 0.4m, 2);
            nudOutputGain = AddNumeric("Output Gain", 0, 1000, 0.74m, 2);
            nudDelay = AddNumeric("Delay (ms)", 0, 5, 3, 2);
            nudDecay = AddNumeric("Decay", 0, 0.99m, 0.4m, 2);
            nudSpeed = AddNumeric("Speed (Hz)", 0.1m, 2, 0.5m, 2);
            cmbModulationType = AddCombo("Modulation", "Triangular", "Sinusoidal");
        }

        public string GetModulationType()
        {
            // Index 0 (Triangular) gives "t", and any other index gives "s", following the order
            // of the combo's items.
            return cmbModulationType.SelectedIndex == 0 ? "t" : "s";
        }
    }
}
