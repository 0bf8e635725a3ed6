using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class ucChorus : UserControl
    {
        public NumericUpDown nudInputGain = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public NumericUpDown nudOutputGain = new NumericUpDown() { Maximum = 100000, DecimalPlaces = 2 };
        public FlowLayoutPanel fplDelays = new FlowLayoutPanel();
        public FlowLayoutPanel fplDecays = new FlowLayoutPanel();
        public FlowLayoutPanel fplSpeeds = new FlowLayoutPanel();
        public FlowLayoutPanel fplDepths = new FlowLayoutPanel();
    }
}
