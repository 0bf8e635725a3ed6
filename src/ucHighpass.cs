/*
 * The base class stacks poles, frequency, width type and width in that order. The numeric boxes
 * are public for the caller to read, and GetWidthType passes the private width-type box to
 * ucEqualizerDetails to get its code.
 */
using System;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Highpass and Lowpass settings: poles, frequency and filter width.
    /// </summary>
    public partial class ucHighpass : ucEffectSettings
    {
        public NumericUpDown nudPoles;
        public NumericUpDown nudFrequency;
        public NumericUpDown nudWidth;
        private ComboBox cmbWidthType;

        public ucHighpass()
        {
            // The number of poles is limited to 1 or 2, in whole steps, and starts at 2.
            nudPoles = AddNumeric("Poles", 1, 2, 2, 0);
            nudFrequency = AddNumeric("Frequency", 0, 999999, 3000, 0);
            cmbWidthType = AddWidthType();
            nudWidth = AddNumeric("Width", 0, 99999, 0.707m, 3);
        }

        public string GetWidthType()
        {
            return ucEqualizerDetails.GetWidthType(cmbWidthType);
        }
    }
}
