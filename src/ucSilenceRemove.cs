using System;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Silence Remove settings: how many silent parts to remove, how long audio must last to
    /// count as non-silence, the silence threshold in dB, and whether to leave the silence.
    /// </summary>
    public partial class ucSilenceRemove : ucEffectSettings
    {
        public NumericUpDown nudStartPeriods;
        public NumericUpDown nudStartDuration;
        public CheckBox chkLeaveSilence;
        private NumericUpDown nudStartThreshold;

        public ucSilenceRemove()
        {
            nudStartPeriods = AddNumeric("Periods", 0, 9000, 1, 0);
            nudStartDuration = AddNumeric("Duration", 0, 100000, 0, 2);
            nudStartThreshold = AddNumeric("Threshold (dB)", -200, 0, -60, 0);
            chkLeaveSilence = AddCheck("Leave Silence");
        }

        public string GetStartThreshold()
        {
            return Module.DecimalToString(nudStartThreshold.Value) + "dB";
        }
    }
}
