/*
 * Builds an about box entirely in code: one centred label filling the form, with an OK button
 * docked below it that closes the dialog with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// The program's name, version and licence state.
    /// </summary>
    public partial class frmAbout : CustomForm
    {
        /// <summary>
        /// The licence record; empty when no licence is held.
        /// </summary>
        public static string LDT = "";
        internal Label lblInfo;

        public frmAbout()
        {
            lblInfo = new Label() { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
            // The version comes from the assembly's own metadata. The last line depends on whether
            // LDT is empty, so LDT must be set before the form is created: the text is fixed here
            // and is not refreshed later.
            lblInfo.Text = Module.ApplicationTitle + "\n\n" + TranslateHelper.Translate("Version") + " " + typeof(frmAbout).Assembly.GetName().Version + "\n\n"
                + (LDT == string.Empty ? TranslateHelper.Translate("Free for Personal Use Only - Please Donate !") : TranslateHelper.Translate("Licensed Version"));
            Button btnOK = new Button() { Text = TranslateHelper.Translate("OK"), Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(lblInfo);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            Text = TranslateHelper.Translate("About");
            ClientSize = new System.Drawing.Size(380, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
