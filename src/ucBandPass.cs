/*
 * The base class stacks frequency, width type and width in that order, followed by a check box
 * that takes a whole row. The public controls are read directly by the caller, while the
 * width-type box is read as a code through GetWidthType.
 */
using System;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Bandpass settings: center frequency, filter width and constant skirt gain.
    /// </summary>
    public partial class ucBandPass : ucEffectSettings
    {
        public NumericUpDown nudFrequency;
        public NumericUpDown nudWidth;
        public CheckBox chkCsg;
        private ComboBox cmbWidthType;

        public ucBandPass()
        {
            nudFrequency = AddNumeric("Frequency", 0, 999999, 3000, 2);
            cmbWidthType = AddWidthType();
            nudWidth = AddNumeric("Width", 0, 99999, 0.5m, 2);
            chkCsg = AddCheck("Constant Skirt Gain");
        }

        public string GetWidthType()
        {
            return ucEqualizerDetails.GetWidthType(cmbWidthType);
        }
    }
}
