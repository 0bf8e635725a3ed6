/*
 * Builds a fixed-size key entry dialog in code with a prompt, a text box and OK and Cancel
 * buttons; Cancel closes it with DialogResult.Cancel, while OK leaves it open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Asks for a licence key. No key has been issued for this program, so every key is refused.
    /// </summary>
    public partial class frmAdeia : CustomForm
    {
        internal TextBox txtKey;
        internal Button btnOK;

        public frmAdeia()
        {
            Label lblKey = new Label() { Left = 10, Top = 15, Width = 360, Text = TranslateHelper.Translate("Please enter the License Key") + " :" };
            txtKey = new TextBox() { Left = 10, Top = 40, Width = 360 };
            // OK has no DialogResult, so clicking it or pressing Enter (it is the AcceptButton)
            // runs btnOK_Click instead of closing the dialog.
            btnOK = new Button() { Left = 190, Top = 75, Width = 85, Text = TranslateHelper.Translate("OK") };
            Button btnCancel = new Button() { Left = 285, Top = 75, Width = 85, Text = TranslateHelper.Translate("Cancel"), DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { lblKey, txtKey, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Text = TranslateHelper.Translate("Enter License Key");
            ClientSize = new System.Drawing.Size(380, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Reports the key as invalid whatever was typed and puts the caret back in the key box, so
        /// the user can try again or cancel.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Module.ShowMessage("Invalid License Key !");
            txtKey.Focus();
        }
    }
}
