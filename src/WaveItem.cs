namespace SimpleMP3Cutter
{
    /// <summary>
    /// A piece of the clip: StartMsecs..EndMsecs in the clip come from FileStartMsecs..FileEndMsecs
    /// of Filepath ("-1" is silence).
    /// </summary>
    public class WaveItem
    {
        public string Filepath = "";
        public int StartMsecs = 0;
        public int EndMsecs = 0;
        public int FileStartMsecs = 0;
        public int FileEndMsecs = 0;
    }
}
