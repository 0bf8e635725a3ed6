using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class ucFade : UserControl
    {
        public NumericUpDown nudFadeInSeconds = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public CheckBox chkFadeOut = new CheckBox();
        public CheckBox chkCrossfadeFadeIn = new CheckBox();
        public CheckBox chkCrossfadeFadeOut = new CheckBox();
        public string GetCurve() { return "tri"; }
    }
}
