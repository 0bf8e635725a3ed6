namespace SimpleMP3Cutter
{
    public class FFMpegNormalizer
    {
        public frmMain frmMainOwner = null;
        public void NormalizeAudio(string filepath) { }
    }
}
