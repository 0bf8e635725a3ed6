/*
 * The base class stacks eight rows of settings in the order they are added. The numeric boxes are
 * public for the caller to read, while the two combo boxes are private and are read as text codes
 * through GetShape and GetInterpolation.
 */
using System;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Flanger settings: delays in ms, regeneration, width and phase in percent, speed in Hz,
    /// wave shape and interpolation.
    /// </summary>
    public partial class ucFlanger : ucEffectSettings
    {
        public NumericUpDown nudDelay;
        public NumericUpDown nudDepth;
        public NumericUpDown nudRegen;
        public NumericUpDown nudWidth;
        public NumericUpDown nudSpeed;
        public NumericUpDown nudPhase;
        private ComboBox cmbShape;
        private ComboBox cmbInterpolation;

        public ucFlanger()
        {
            nudDelay = AddNumeric("Delay (ms)", 0, 30, 0, 2);
            nudDepth = AddNumeric("Depth (ms)", 0, 10, 2, 2);
            nudRegen = AddNumeric("Regeneration (%)", -95, 95, 0, 2);
            nudWidth = AddNumeric("Width (%)", 0, 100, 71, 2);
            nudSpeed = AddNumeric("Speed (Hz)", 0.1m, 10, 0.5m, 2);
            nudPhase = AddNumeric("Phase (%)", 0, 100, 25, 2);
            cmbShape = AddCombo("Shape", "Sinusoidal", "Triangular");
            cmbInterpolation = AddCombo("Interpolation", "Linear", "Quadratic");
        }

        public string GetShape()
        {
            // Index 0 gives "sinusoidal", and any other index gives "triangular", which matches
            // the order of the combo's items.
            return cmbShape.SelectedIndex == 0 ? "sinusoidal" : "triangular";
        }

        public string GetInterpolation()
        {
            return cmbInterpolation.SelectedIndex == 0 ? "linear" : "quadratic";
        }
    }
}
