namespace SimpleMP3Cutter
{
    public class FFMpegTest
    {
        public frmMain frmMainOwner = null;
        public FFMpegTest(frmMain owner) { frmMainOwner = owner; }
        public bool TestIfFormatArgsCorrect(string args, string extension) { return true; }
    }
}
