using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Chorus settings: ucEcho's gains, delays and decays, plus one speed and one depth per
    /// delay. Each list keeps at least one entry.
    /// </summary>
    public class ucChorus : ucEcho
    {
        public FlowLayoutPanel fplSpeeds;
        public FlowLayoutPanel fplDepths;

        public ucChorus()
        {
            this.nudInputGain.Value = 0.4m;
            this.nudOutputGain.Value = 0.4m;
            fplSpeeds = AddList("Speeds", 81, 10, 0.5m);
            fplDepths = AddList("Depths", 255, 10, 2);
            this.Size = new Size(720, 430);
            this.Load += ucChorus_Load;
        }

        private void ucChorus_Load(object sender, EventArgs e)
        {
            // ucEcho seeded one delay and one decay; these are the values of ffmpeg's chorus example.
            ((NumericUpDown)fplDelays.Controls[0]).Value = 55;
            ((NumericUpDown)fplDecays.Controls[0]).Value = 0.4m;
        }

        /// <summary>
        /// A group like ucEcho's Delays and Decays to the right of them, with its Add and Remove
        /// buttons, seeded with one entry.
        /// </summary>
        private FlowLayoutPanel AddList(string caption, int top, decimal max, decimal value)
        {
            GroupBox grp = new GroupBox() { Text = TranslateHelper.Translate(caption), Location = new Point(360, top), Size = new Size(158, 166) };
            FlowLayoutPanel fpl = new FlowLayoutPanel() { AutoScroll = true, Location = new Point(5, 20), Size = new Size(143, 136) };
            grp.Controls.Add(fpl);
            Button btnAdd = new Button() { Text = TranslateHelper.Translate("&Add"), Image = Properties.Resources.add, ImageAlign = ContentAlignment.MiddleLeft, Location = new Point(538, top + 8), Size = new Size(135, 29) };
            Button btnRemove = new Button() { Text = TranslateHelper.Translate("&Remove"), Image = Properties.Resources.delete, ImageAlign = ContentAlignment.MiddleLeft, Location = new Point(538, top + 43), Size = new Size(135, 29) };
            EventHandler add = (s, e) =>
            {
                NumericUpDown nud = new NumericUpDown() { DecimalPlaces = 1, Maximum = max, Value = value };
                fpl.Controls.Add(nud);
                fpl.SetFlowBreak(nud, true);
            };
            btnAdd.Click += add;
            btnRemove.Click += (s, e) =>
            {
                if (fpl.Controls.Count > 1)
                    fpl.Controls.RemoveAt(fpl.Controls.Count - 1);
            };
            this.Controls.Add(grp);
            this.Controls.Add(btnAdd);
            this.Controls.Add(btnRemove);
            add(null, null);
            return fpl;
        }
    }
}
