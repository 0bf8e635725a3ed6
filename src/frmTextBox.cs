/*
 * A resizable read-only text viewer: the caller fills the public txtBox, and the two buttons give
 * OK or Cancel through their DialogResult. The box is anchored on all four sides and the buttons
 * to the bottom right, so enlarging the window widens and lengthens the text area while the
 * buttons stay in the corner.
 */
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
        public Button btnCancel = new Button();

        public frmTextBox()
        {
            this.Text = TranslateHelper.Translate("Text");
            this.StartPosition = FormStartPosition.CenterParent;
            // This size leaves 12 px margins on both sides of the 560 px wide box, and room below
            // it for the 29 px high buttons at y 420.
            this.ClientSize = new Size(584, 461);
            txtBox.Multiline = true;
            txtBox.ReadOnly = true;
            txtBox.ScrollBars = ScrollBars.Both;
            // Without wrapping, long lines keep their layout and the horizontal scroll bar reaches
            // them.
            txtBox.WordWrap = false;
            txtBox.Location = new Point(12, 12);
            txtBox.Size = new Size(560, 400);
            txtBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Button btnOK = new Button() { Text = TranslateHelper.Translate("OK"), DialogResult = DialogResult.OK, Image = Properties.Resources.check, ImageAlign = ContentAlignment.MiddleLeft, Size = new Size(100, 29), Location = new Point(366, 420), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnCancel.Text = TranslateHelper.Translate("Cancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Image = Properties.Resources.exit;
            btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            btnCancel.Size = new Size(100, 29);
            btnCancel.Location = new Point(472, 420);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Controls.Add(txtBox);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnOK;
        }
    }
}
