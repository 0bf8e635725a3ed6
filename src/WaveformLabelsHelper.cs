namespace SimpleMP3Cutter
{
    public class WaveformLabelsHelper
    {
        public frmMain frmMainOwner = null;
        public void ImportLabels() { }
        public void ExportLabels() { }
    }
}
