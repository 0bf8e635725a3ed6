/*
 * Holds the output format, extension, encoder, bitrate, sampling rate and channels as plain
 * strings.
 */
namespace SimpleMP3Cutter
{
    public class OutputFormatProperties
    {
        public string Format = "";
        public string Extension = "";
        public string Encoder = "";
        public string Bitrate = "";
        public string SamplingRate = "";
        public string Channels = "";
    }
}
