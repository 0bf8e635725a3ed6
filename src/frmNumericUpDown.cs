/*
 * Builds small dialogs in code. The constructor sets the caption, range and start value by form
 * type, and the caller reads nudValue after OK. The static AddOKCancel adds the two buttons and
 * sizes any form around its content, so other dialogs can reuse it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Asks for one number, e.g. the center frequency of a new equalizer band.
    /// </summary>
    public partial class frmNumericUpDown : CustomForm
    {
        public enum EnumFormType { AddEqualizerFrequency }
        public NumericUpDown nudValue = new NumericUpDown();

        public frmNumericUpDown(EnumFormType formType)
        {
            Label lblCaption = new Label() { AutoSize = true, Location = new Point(12, 15) };
            if (formType == EnumFormType.AddEqualizerFrequency)
            {
                this.Text = TranslateHelper.Translate("Equalizer");
                lblCaption.Text = TranslateHelper.Translate("Enter Center Frequency to Add") + " (" + TranslateHelper.Translate("Hz") + ") :";
                // The range is 1 to 999999 Hz with 1000 as the start; the control clamps typed
                // values outside it.
                nudValue.Maximum = 999999;
                nudValue.Minimum = 1;
                nudValue.Value = 1000;
            }
            nudValue.Location = new Point(12, 40);
            nudValue.Width = 120;
            this.Controls.Add(lblCaption);
            this.Controls.Add(nudValue);
            // The buttons sit at y 80, below the number box at y 40.
            AddOKCancel(this, 80);
        }

        /// <summary>
        /// The OK and Cancel buttons of a small dialog, at the given height; the form is sized to
        /// its content.
        /// </summary>
        public static void AddOKCancel(Form frm, int top)
        {
            Button btnOK = new Button() { Text = TranslateHelper.Translate("OK"), DialogResult = DialogResult.OK, Image = Properties.Resources.check, ImageAlign = ContentAlignment.MiddleLeft, Size = new Size(100, 29) };
            Button btnCancel = new Button() { Text = TranslateHelper.Translate("Cancel"), DialogResult = DialogResult.Cancel, Image = Properties.Resources.exit, ImageAlign = ContentAlignment.MiddleLeft, Size = new Size(100, 29) };
            // The font is set before PreferredSize is read, so the width is measured with it.
            frm.Font = new Font("Microsoft Sans Serif", 9.75F);
            frm.FormBorderStyle = FormBorderStyle.FixedDialog;
            frm.MaximizeBox = false;
            frm.MinimizeBox = false;
            frm.StartPosition = FormStartPosition.CenterParent;
            // The width is at least 300, and the height leaves 41 px for the buttons. For example,
            // content wanting 250 px with top 80 gives a 300×121 client area.
            frm.ClientSize = new Size(Math.Max(300, frm.PreferredSize.Width + 12), top + 41);
            // Cancel sits 12 px from the right edge and OK 6 px to its left: at width 300, Cancel
            // is at x 188 and OK at x 82.
            btnCancel.Location = new Point(frm.ClientSize.Width - 112, top);
            btnOK.Location = new Point(btnCancel.Left - 106, top);
            frm.Controls.Add(btnOK);
            frm.Controls.Add(btnCancel);
            frm.AcceptButton = btnOK;
            frm.CancelButton = btnCancel;
        }
    }
}
