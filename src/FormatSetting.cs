namespace SimpleMP3Cutter
{
    /// <summary>
    /// An output profile: its metadata and the audio settings it encodes with. Properties, so the
    /// profile dialog's PropertyGrid shows and edits them.
    /// </summary>
    public class FormatSetting : FormatSettingSameProfile
    {
        public string AudioChannels { get; set; } = "";
        public string BitRate { get; set; } = "";
        public string SamplingRate { get; set; } = "";
        public string VolumeControl { get; set; } = "";
        public string EncodeMode { get; set; } = "";
        public string VBRQuality { get; set; } = "";
    }
}
