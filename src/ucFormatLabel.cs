using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// One format in the format picker: "EXT - description" with the extension part in bold, and
    /// the longer description in grey below it. Painted, so hover and clicks reach this control;
    /// the picker highlights it through BackColor.
    /// </summary>
    public partial class ucFormatLabel : UserControl
    {
        public string Title = "";
        public string Description = "";

        public ucFormatLabel(string title, string description)
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Title = title;
            Description = description;
            this.BackColor = Color.White;
            this.Font = new Font("Segoe UI", 9.75F);
            this.Size = new Size(300, 44);
            this.Margin = new Padding(0, 0, 0, 1);
            this.Cursor = Cursors.Hand;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Split like the format combo: "MP3 " bold, "- MPEG Layer 3 Audio" regular.
            int idx = Title.IndexOf(" - ") + 1;
            string txtBold = Title.Substring(0, idx);
            TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
            using (Font fBold = new Font(this.Font, FontStyle.Bold))
            using (Font fSmall = new Font(this.Font.FontFamily, this.Font.Size - 1.5f))
            {
                // The measure leaves out the trailing space, so a space's width is added.
                Size szBold = TextRenderer.MeasureText(e.Graphics, txtBold + "|", fBold, Size.Empty, flags);
                szBold.Width -= TextRenderer.MeasureText(e.Graphics, "|", fBold, Size.Empty, flags).Width;
                TextRenderer.DrawText(e.Graphics, txtBold, fBold, new Point(6, 4), Color.Black, flags);
                TextRenderer.DrawText(e.Graphics, Title.Substring(idx), this.Font, new Rectangle(6 + szBold.Width, 4, this.Width - 12 - szBold.Width, szBold.Height), Color.Black, flags);
                TextRenderer.DrawText(e.Graphics, Description, fSmall, new Rectangle(6, 6 + szBold.Height, this.Width - 12, this.Height - 6 - szBold.Height), Color.Gray, flags);
            }
        }
    }
}
