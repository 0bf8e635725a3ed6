/*
 * The base class stacks three rows in the order they are added: frequency, width type, then width.
 * The width-type box stays private and is read as a code through GetWidthType, which hands it to
 * ucEqualizerDetails.
 */
using System;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// All-Pass and Bandreject settings: center frequency and filter width.
    /// </summary>
    public partial class ucAllPass : ucEffectSettings
    {
        public NumericUpDown nudFrequency;
        public NumericUpDown nudWidth;
        private ComboBox cmbWidthType;

        public ucAllPass()
        {
            nudFrequency = AddNumeric("Frequency", 0, 999999, 3000, 2);
            cmbWidthType = AddWidthType();
            nudWidth = AddNumeric("Width", 0, 99999, 0.707m, 3);
        }

        public string GetWidthType()
        {
            return ucEqualizerDetails.GetWidthType(cmbWidthType);
        }
    }
}
