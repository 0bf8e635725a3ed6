/*
 * The base class stacks gain, frequency, width type and width in the order they are added. The
 * numeric boxes are public for the caller to read, and the private width-type box is turned into a
 * code by ucEqualizerDetails through GetWidthType.
 */
using System;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Bass and Treble settings: gain in dB, frequency and filter width.
    /// </summary>
    public partial class ucBass : ucEffectSettings
    {
        public NumericUpDown nudGain;
        public NumericUpDown nudFrequency;
        public NumericUpDown nudWidth;
        private ComboBox cmbWidthType;

        public ucBass()
        {
            // Gain is allowed from -900 to 900 with two decimals and starts at 0.
            nudGain = AddNumeric("Gain (dB)", -900, 900, 0, 2);
            nudFrequency = AddNumeric("Frequency", 0, 999999, 100, 2);
            cmbWidthType = AddWidthType();
            nudWidth = AddNumeric("Width", 0, 99999, 0.5m, 2);
        }

        public string GetWidthType()
        {
            return ucEqualizerDetails.GetWidthType(cmbWidthType);
        }
    }
}
