using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// One band of ucEqualizer: a vertical track bar from 0 to the gain width, its gain in dB
    /// above it and its frequency below. Position ZeroGainPos of the owning ucEqualizer stands for
    /// 0 dB, so the gain is tbGain.Value minus that position. Hz -1 is the preamp.
    /// </summary>
    public partial class EqualizerSlider : UserControl
    {
        public TrackBar tbGain;
        public int Hz = -1;
        private int ZeroPos;
        private Label lblGain;
        private ToolTip toolTip = new ToolTip();

        public EqualizerSlider(int hz, int gainWidth, int zeroPos) : this(gainWidth, zeroPos, hz >= 1000 ? Module.DecimalToString(hz / 1000m) + "k" : hz.ToString(), TranslateHelper.Translate(BandName(hz)) + " (" + hz + " " + TranslateHelper.Translate("Hz") + ")")
        {
            Hz = hz;
        }

        public EqualizerSlider(int gainWidth, int zeroPos, string caption, string tooltip)
        {
            ZeroPos = zeroPos;
            this.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.Size = new Size(44, 196);
            lblGain = new Label() { Location = new Point(0, 0), Size = new Size(44, 16), TextAlign = ContentAlignment.MiddleCenter };
            tbGain = new TrackBar() { Orientation = Orientation.Vertical, Minimum = 0, Maximum = gainWidth, Value = Math.Max(0, zeroPos), TickStyle = TickStyle.Both, TickFrequency = 3, Location = new Point(0, 16), Size = new Size(44, 162) };
            Label lblCaption = new Label() { Text = caption, Location = new Point(0, 178), Size = new Size(44, 16), TextAlign = ContentAlignment.MiddleCenter };
            tbGain.Scroll += tbGain_Scroll;
            // The owner hooks the slider itself, so a release on the track bar is passed on.
            tbGain.MouseUp += (s, e) => OnMouseUp(e);
            toolTip.SetToolTip(tbGain, tooltip);
            toolTip.SetToolTip(lblCaption, tooltip);
            this.Controls.Add(lblGain);
            this.Controls.Add(tbGain);
            this.Controls.Add(lblCaption);
            tbGain_Scroll(null, null);
        }

        /// <summary>
        /// The owner's zero position follows its minimum and maximum gain; before the slider is
        /// placed on it the one given to the constructor counts.
        /// </summary>
        private int ZeroGainPos
        {
            get { return this.Parent is ucEqualizer ? ((ucEqualizer)this.Parent).ZeroGainPos : ZeroPos; }
        }

        /// <summary>
        /// Gain in dB.
        /// </summary>
        public int GainValue
        {
            get { return tbGain.Value - ZeroGainPos; }
            set
            {
                tbGain.Value = value + ZeroGainPos;
                tbGain_Scroll(null, null);
            }
        }

        public void tbGain_Scroll(object sender, EventArgs e)
        {
            lblGain.Text = GainValue.ToString();
        }

        /// <summary>
        /// The register a frequency belongs to, for the tooltip.
        /// </summary>
        private static string BandName(int hz)
        {
            if (hz < 60) return "Sub bass";
            if (hz < 250) return "Bass";
            if (hz < 500) return "Upper bass to lower midrange";
            if (hz < 2000) return "Midrange";
            if (hz < 4000) return "Upper mids";
            if (hz < 6000) return "Presence/sibilance register";
            if (hz < 16000) return "Brilliance/sparkle register";
            return "Open air";
        }
    }
}
