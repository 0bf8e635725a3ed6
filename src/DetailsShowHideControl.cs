/*
 * A link-styled label fills a small user control; each click flips a private flag, rewrites the
 * label to match the new state, then raises the event for that state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// A "More Options" / "Less Options" link. The details start hidden; each click raises
    /// ShowDetails and HideDetails in turn.
    /// </summary>
    public partial class DetailsShowHideControl : UserControl
    {
        public event EventHandler ShowDetails;
        public event EventHandler HideDetails;
        private bool DetailsShown = false;
        private Label lblText;

        public DetailsShowHideControl()
        {
            lblText = new Label() { Dock = DockStyle.Fill, ForeColor = Color.DarkBlue, TextAlign = ContentAlignment.MiddleLeft, Text = TranslateHelper.Translate("More Options") + " >>" };
            lblText.Font = new Font(lblText.Font, FontStyle.Underline);
            // Both the label and the control are hooked because the docked label covers the
            // control and takes the clicks over its area.
            lblText.Click += DetailsShowHideControl_Click;
            this.Click += DetailsShowHideControl_Click;
            this.Size = new Size(150, 20);
            this.Controls.Add(lblText);
        }

        private void DetailsShowHideControl_Click(object sender, EventArgs e)
        {
            DetailsShown = !DetailsShown;
            lblText.Text = TranslateHelper.Translate(DetailsShown ? "Less Options" : "More Options") + (DetailsShown ? " <<" : " >>");
            // The chosen delegate is copied before the null check, so a handler detached in
            // between is not called through a null reference.
            EventHandler handler = DetailsShown ? ShowDetails : HideDetails;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
