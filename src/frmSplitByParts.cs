/*
 * Computes the start and length, in milliseconds, of each part when the whole clip is split either
 * into N equal parts or into parts of a fixed duration. The owner's WaveViewer.MSecsLength gives
 * the total. OK checks the input, rebuilds lstStart and lstLen in step, and only then sets
 * DialogResult to OK, so the caller reads the lists after an OK result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Asks how to split the whole clip: into a number of equal parts, or into parts of a given
    /// time (the last one shorter). OK fills lstStart and lstLen in milliseconds.
    /// </summary>
    public partial class frmSplitByParts : CustomForm
    {
        public List<int> lstStart = new List<int>();
        public List<int> lstLen = new List<int>();

        private bool ByTime;
        private frmMain frmMainOwner;
        internal NumericUpDown nudParts = new NumericUpDown();
        internal TimeUpDownControl tudPartTime = new TimeUpDownControl();
        private Label lblCaption = new Label();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        public frmSplitByParts(bool byTime, frmMain owner)
        {
            ByTime = byTime;
            frmMainOwner = owner;
            InitializeComponent();
        }

        /// <summary>
        /// Equal parts: each part is length / N long and the last takes the remainder. By time:
        /// parts of the given length from 0, the last one ending at MSecsLength-1.
        /// </summary>
        internal void btnOK_Click(object sender, EventArgs e)
        {
            int total = frmMainOwner.WaveViewer.MSecsLength;
            int partlen;

            if (ByTime)
            {
                try
                {
                    // If reading the time control throws, the value counts as 0 and is rejected
                    // below.
                    partlen = tudPartTime.MSecsValue;
                }
                catch
                {
                    partlen = 0;
                }

                if (partlen <= 0)
                {
                    Module.ShowMessage("Please insert a valid Duration Time Value !");
                    return;
                }
                if (partlen > total)
                {
                    Module.ShowMessage("The Value exceeds Audio File Duration !");
                    return;
                }
            }
            else
            {
                // Integer division, so 10000 ms in 3 parts gives a partlen of 3333.
                partlen = total / (int)nudParts.Value;
            }

            lstStart.Clear();
            lstLen.Clear();

            // Equal parts, 10000 ms in 3: starts 0, 3333 and 6666; at 6666 two parts exist, so the
            // last length becomes 10000-6666=3334 and the loop ends at 10000. By time, 2500 ms of
            // 6000: starts 0, 2500 and 5000, and Min clips the last part to 1000.
            for (int start = 0; start < total; start += partlen)
            {
                // The last equal part takes what the division left over.
                if (!ByTime && lstStart.Count == (int)nudParts.Value - 1)
                {
                    partlen = total - start;
                }

                lstStart.Add(start);
                lstLen.Add(Math.Min(partlen, total - start));
            }

            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblCaption.Text = TranslateHelper.Translate(ByTime ? "Duration" : "Total Files") + " :";
            this.lblCaption.SetBounds(12, 18, 120, 20);
            this.nudParts.Minimum = 2;
            this.nudParts.Maximum = 1000;
            this.nudParts.SetBounds(140, 15, 150, 22);
            this.nudParts.Visible = !ByTime;
            this.tudPartTime.Time = TimeSpan.FromMinutes(1);
            this.tudPartTime.SetBounds(140, 15, 150, 22);
            this.tudPartTime.Visible = ByTime;
            this.btnOK.Text = TranslateHelper.Translate("OK");
            this.btnOK.SetBounds(120, 55, 80, 25);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = TranslateHelper.Translate("Cancel");
            this.btnCancel.SetBounds(210, 55, 80, 25);
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.AddRange(new Control[] { this.lblCaption, this.nudParts, this.tudPartTime, this.btnOK, this.btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(305, 92);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = TranslateHelper.Translate(ByTime ? "Split by Time" : "Split into Equal Parts");
            this.ResumeLayout(false);
        }
    }
}
