using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class EqualizerSlider : UserControl
    {
        public TrackBar tbGain = new TrackBar();
        public int Hz = -1;
        public int GainValue = 0;
        public EqualizerSlider(int hz, int gainWidth, int zeroPos) { Hz = hz; }
        public EqualizerSlider(int gainWidth, int zeroPos, string caption, string tooltip) { }
        public void tbGain_Scroll(object sender, EventArgs e) { }
    }
}
