/*
 * A one-field dialog that edits the static PlayBackSpeed: the spin box is loaded from it when the
 * dialog is built, and the new value is written back only when the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Sets the speed the play line moves at, 0.1 to 4 in steps of 0.1.
    /// </summary>
    public partial class frmPlayBackSpeed : CustomForm
    {
        public static decimal PlayBackSpeed = 1;
        private NumericUpDown nudSpeed = new NumericUpDown() { Minimum = 0.1m, Maximum = 4, Increment = 0.1m, DecimalPlaces = 1 };

        public frmPlayBackSpeed()
        {
            Text = TranslateHelper.Translate("Playback Speed");
            nudSpeed.Value = PlayBackSpeed;
            frmGoToMsec.InitializeDialog(this, nudSpeed);
            FormClosing += new FormClosingEventHandler(frmPlayBackSpeed_FormClosing);
        }

        private void frmPlayBackSpeed_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any other result, such as Cancel, leaves the stored speed as it was, so the next
            // dialog opens with it.
            if (DialogResult == DialogResult.OK)
                PlayBackSpeed = nudSpeed.Value;
        }
    }
}
