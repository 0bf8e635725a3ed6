using System;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Bauer stereo to binaural settings: cut frequency in Hz and feed level in tenths of dB.
    /// The profile box fills both with the values of libbs2b's profiles.
    /// </summary>
    public partial class ucBs2b : ucEffectSettings
    {
        public NumericUpDown nudCut;
        public NumericUpDown nudFeedLevel;
        private ComboBox cmbProfile;

        public ucBs2b()
        {
            cmbProfile = AddCombo("Profile", "Default", "Chu Moy circuit", "Jan Meier circuit");
            nudCut = AddNumeric("Cut Frequency (Hz)", 300, 2000, 700, 0);
            nudFeedLevel = AddNumeric("Feed Level (0.1 dB)", 10, 150, 45, 0);
            cmbProfile.SelectedIndexChanged += cmbProfile_SelectedIndexChanged;
        }

        private void cmbProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            nudCut.Value = new decimal[] { 700, 700, 650 }[cmbProfile.SelectedIndex];
            nudFeedLevel.Value = new decimal[] { 45, 60, 95 }[cmbProfile.SelectedIndex];
        }
    }
}
