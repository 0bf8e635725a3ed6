namespace SimpleMP3Cutter
{
    /// <summary>
    /// FFMPEGInfo of a file in the join list, under the names the list and its sorter read.
    /// </summary>
    public class FFMPEGInfo2 : FFMPEGInfo
    {
        public string Filepath = "";

        public FFMPEGInfo2(string filepath) : base(filepath)
        {
            Filepath = filepath;
        }

        public string AudioSamplingRate { get { return SamplingRate; } }
        public string AudioChannels { get { return Channels; } }
        public string AudioBitRate { get { return BitRate; } }
        public string AudioEncoder { get { return AudioFormat; } }
    }
}
