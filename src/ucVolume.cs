using System;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Volume setting, in percent of the amplitude or as a gain in dB (frmEffect and frmVolume).
    /// </summary>
    public partial class ucVolume : ucEffectSettings
    {
        public NumericUpDown nudVolume;
        public ComboBox cmbUnit;

        public ucVolume()
        {
            nudVolume = AddNumeric("Volume", 0, 1000, 100, 1);
            cmbUnit = AddCombo("Unit", "Amplitude Ratio", "dB");
            cmbUnit.Items[0] = cmbUnit.Items[0] + " (%)";
            cmbUnit.SelectedIndexChanged += cmbUnit_SelectedIndexChanged;
        }

        private void cmbUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            nudVolume.Minimum = cmbUnit.SelectedIndex == 0 ? 0 : -100;
            nudVolume.Value = cmbUnit.SelectedIndex == 0 ? 100 : 0;
        }

        /// <summary>
        /// The value of ffmpeg's volume filter, e.g. "0.5" for 50 % or "6dB".
        /// </summary>
        public string GetVolume()
        {
            if (cmbUnit.SelectedIndex == 0)
            {
                return Module.DecimalToString(nudVolume.Value / 100);
            }
            return Module.DecimalToString(nudVolume.Value) + "dB";
        }
    }
}
