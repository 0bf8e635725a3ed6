/*
 * Builds a Go To dialog around one time input. When it closes with OK, the typed time is clamped
 * to the range given at construction, so the caller reads an in-range value from mskGoTo.
 * InitializeDialog lays out any single-input OK/Cancel dialog and is public static so other
 * dialogs can use it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Asks for a time from minMsecs to maxMsecs (the caller sets the title); OK keeps it in range.
    /// </summary>
    public partial class frmGoToMsec : CustomForm
    {
        public TimeUpDownControl mskGoTo = new TimeUpDownControl();
        private int MinMsecs;
        private int MaxMsecs;

        public frmGoToMsec(int minMsecs, int maxMsecs)
        {
            MinMsecs = minMsecs;
            MaxMsecs = maxMsecs;
            Text = TranslateHelper.Translate("Go To");
            InitializeDialog(this, mskGoTo);
            FormClosing += new FormClosingEventHandler(frmGoToMsec_FormClosing);
        }

        /// <summary>
        /// Runs only for OK; Cancel leaves the text as typed. With a range of 1000 to 5000, 7000
        /// becomes Max(1000, Min(7000, 5000)) = 5000, and 200 becomes 1000.
        /// </summary>
        private void frmGoToMsec_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
                mskGoTo.Text = TimeUpDownControl.MsecsToString(Math.Max(MinMsecs, Math.Min(mskGoTo.MSecsValue, MaxMsecs)));
        }

        /// <summary>
        /// A small OK/Cancel dialog around one input control.
        /// </summary>
        public static void InitializeDialog(Form frm, Control input)
        {
            // The input keeps its own height. The buttons sit 12 pixels below it and the client
            // area ends 12 pixels below them, so the form fits an input of any height.
            input.SetBounds(12, 12, 200, input.Height);
            Button btnOK = new Button() { Text = TranslateHelper.Translate("OK"), DialogResult = DialogResult.OK };
            Button btnCancel = new Button() { Text = TranslateHelper.Translate("Cancel"), DialogResult = DialogResult.Cancel };
            btnOK.SetBounds(12, input.Bottom + 12, 95, 25);
            btnCancel.SetBounds(117, input.Bottom + 12, 95, 25);
            frm.Controls.AddRange(new Control[] { input, btnOK, btnCancel });
            frm.AcceptButton = btnOK;
            frm.CancelButton = btnCancel;
            frm.ClientSize = new System.Drawing.Size(224, btnOK.Bottom + 12);
            frm.FormBorderStyle = FormBorderStyle.FixedDialog;
            frm.MaximizeBox = false;
            frm.MinimizeBox = false;
            frm.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
