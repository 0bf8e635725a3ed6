using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// A thin separator line: a dark line over a light one, across the whole width.
    /// </summary>
    public class NiceLine : Control
    {
        public NiceLine()
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            this.Height = 2;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, this.Width, 0);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, this.Width, 1);
        }
    }
}
