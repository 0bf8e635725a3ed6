using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Shows a long text (the effect help of frmEffect's Info button) in a read-only box that
    /// grows with the window.
    /// </summary>
    public partial class frmTextBox : CustomForm
    {
        public TextBox txtBox = new TextBox();
        public Button btnCancel2 = new Button();

        public frmTextBox()
        {
            this.Text = TranslateHelper.Translate("Text");
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(584, 461);
            txtBox.Multiline = true;
            txtBox.ReadOnly = true;
            txtBox.ScrollBars = ScrollBars.Both;
            txtBox.WordWrap = false;
            txtBox.Location = new Point(12, 12);
            txtBox.Size = new Size(560, 400);
            txtBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Button btnOK = new Button() { Text = TranslateHelper.Translate("OK"), DialogResult = DialogResult.OK, Image = Properties.Resources.check, ImageAlign = ContentAlignment.MiddleLeft, Size = new Size(100, 29), Location = new Point(366, 420), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnCancel2.Text = TranslateHelper.Translate("Cancel");
            btnCancel2.DialogResult = DialogResult.Cancel;
            btnCancel2.Image = Properties.Resources.exit;
            btnCancel2.ImageAlign = ContentAlignment.MiddleLeft;
            btnCancel2.Size = new Size(100, 29);
            btnCancel2.Location = new Point(472, 420);
            btnCancel2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Controls.Add(txtBox);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel2);
            this.AcceptButton = btnOK;
            this.CancelButton = btnOK;
        }
    }
}
