using System;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Fade In, Fade Out and Crossfade settings: the length in seconds and the afade curve. Fade
    /// Out shows chkFadeOut (fade at the end of the selection instead of from its start),
    /// Crossfade shows the two crossfade options.
    /// </summary>
    public partial class ucFade : ucEffectSettings
    {
        public NumericUpDown nudDuration;
        public CheckBox chkFadeOut;
        public CheckBox chkCrossfadeFadeIn;
        public CheckBox chkCrossfadeFadeOut;
        private ComboBox cmbCurve;

        /// <summary>
        /// afade's curve names, in the order of the cmbCurve texts.
        /// </summary>
        private static string[] Curves = { "tri", "qsin", "esin", "hsin", "log", "ipar", "qua", "cub", "squ", "cbr", "par", "exp", "iqsin", "ihsin", "dese", "desi", "losi", "sinc", "isinc" };

        public ucFade()
        {
            nudDuration = AddNumeric("Duration", 0.01m, 100000, 1, 2);
            cmbCurve = AddCombo("Curve", "Triangular, linear slope (default)", "Quarter of sine wave", "Exponential sine wave", "Half of sine wave", "Logarithmic", "Inverted parabola", "Quadratic", "Cubic", "Square root", "Cubic root",
                "Parabola", "Exponential", "Inverted quarter of sine wave", "Inverted half of sine wave", "Double-exponential seat", "Double-exponential sigmoid", "Logistic sigmoid", "Sine cardinal function", "Inverted sine cardinal function");
            chkFadeOut = AddCheck("Fade Out at the End of the Selection");
            chkFadeOut.Visible = false;
            chkCrossfadeFadeIn = AddCheck("Fade In at the Start");
            chkCrossfadeFadeIn.Visible = false;
            chkCrossfadeFadeOut = AddCheck("Fade Out at the End");
            chkCrossfadeFadeOut.Visible = false;
        }

        public string GetCurve()
        {
            return Curves[cmbCurve.SelectedIndex];
        }
    }
}
