using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// A thin separator line.
    /// </summary>
    public class NiceLine : Control
    {
    }
}
