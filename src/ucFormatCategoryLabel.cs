using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// One format group in the list on the left of the format picker. The title is painted, not
    /// held in a child control, so mouse enter and clicks reach this control itself; the picker
    /// marks the shown group through BackColor.
    /// </summary>
    public partial class ucFormatCategoryLabel : UserControl
    {
        public string Title = "";

        public ucFormatCategoryLabel(string title)
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Title = title;
            this.BackColor = Color.White;
            this.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            this.Size = new Size(255, 30);
            this.Margin = new Padding(0, 0, 0, 1);
            this.Cursor = Cursors.Hand;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Title, this.Font, new Rectangle(8, 0, this.Width - 8, this.Height), Color.DarkBlue, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
