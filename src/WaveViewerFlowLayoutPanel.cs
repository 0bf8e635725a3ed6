using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// The panel that holds the waveform viewer.
    /// </summary>
    public class WaveViewerFlowLayoutPanel : FlowLayoutPanel
    {
    }
}
