/*
 * Builds a resizable error window in code: a dark red message at the top, the details in a
 * read-only scrolling box filling the rest, and an OK button at the bottom.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Shows a message with the details of what went wrong (e.g. FFmpeg's output).
    /// </summary>
    public partial class frmError : CustomForm
    {
        public Label lblMessage;
        public TextBox txtDetails;
        private Button btnOK;

        public frmError(string message, string details)
        {
            lblMessage = new Label() { Text = message, Dock = DockStyle.Top, Height = 40, Padding = new Padding(8), ForeColor = Color.DarkRed };
            txtDetails = new TextBox() { Text = details, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
            btnOK = new Button() { Text = TranslateHelper.Translate("OK"), Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            // Docked controls are laid out from the last added to the first, so adding the Fill
            // box first lets the top label and the bottom button claim their edges before it fills
            // the remainder.
            Controls.Add(txtDetails);
            Controls.Add(lblMessage);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            Text = TranslateHelper.Translate("Error");
            Width = 600;
            Height = 400;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
