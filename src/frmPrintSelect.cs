/*
 * Asks whether printing covers the whole clip or only the selection, and remembers the answer in
 * the static PrintWholeClip across instances. The two radio buttons start from the stored choice,
 * and only the OK button's Click copies the new choice back, so Cancel, Escape or closing the
 * window keep the previous one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Asks whether to print the whole clip or the selection.
    /// </summary>
    public partial class frmPrintSelect : CustomForm
    {
        public static bool PrintWholeClip = true;
        internal RadioButton rdWholeClip;
        internal RadioButton rdSelection;

        public frmPrintSelect()
        {
            rdWholeClip = new RadioButton() { Left = 15, Top = 15, Width = 250, Text = TranslateHelper.Translate("Clip"), Checked = PrintWholeClip };
            rdSelection = new RadioButton() { Left = 15, Top = 45, Width = 250, Text = TranslateHelper.Translate("Selection"), Checked = !PrintWholeClip };
            Button btnOK = new Button() { Left = 90, Top = 80, Width = 85, Text = TranslateHelper.Translate("OK"), DialogResult = DialogResult.OK };
            Button btnCancel = new Button() { Left = 185, Top = 80, Width = 85, Text = TranslateHelper.Translate("Cancel"), DialogResult = DialogResult.Cancel };
            // This runs on Click, so Enter (through AcceptButton) also saves the choice; the two
            // radio buttons share one container and exclude each other, so rdWholeClip.Checked
            // alone decides.
            btnOK.Click += (s, e) => PrintWholeClip = rdWholeClip.Checked;
            Controls.AddRange(new Control[] { rdWholeClip, rdSelection, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Text = TranslateHelper.Translate("Print");
            ClientSize = new System.Drawing.Size(280, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
