namespace SimpleMP3Cutter
{
    /// <summary>
    /// An output profile: its metadata and the audio settings it encodes with.
    /// </summary>
    public class FormatSetting : FormatSettingSameProfile
    {
        public string AudioChannels = "";
        public string BitRate = "";
        public string SamplingRate = "";
        public string VolumeControl = "";
        public string EncodeMode = "";
        public string VBRQuality = "";
    }
}
