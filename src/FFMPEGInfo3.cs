namespace SimpleMP3Cutter
{
    /// <summary>
    /// FFMPEGInfo of the source file for the output format's "same as source" choices.
    /// </summary>
    public class FFMPEGInfo3 : FFMPEGInfo2
    {
        public FFMPEGInfo3(string filepath) : base(filepath)
        {
        }
    }
}
