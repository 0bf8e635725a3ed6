/*
 * Fourteen string auto-properties, each starting empty, hold a profile's tag values and its
 * metadata switches; FormatSetting derives from this class and adds the audio settings.
 */
namespace SimpleMP3Cutter
{
    /// <summary>
    /// The metadata part of an output profile ("Yes"/"No" for the switches).
    /// </summary>
    public class FormatSettingSameProfile
    {
        public string Title { get; set; } = "";
        public string Timestamp { get; set; } = "";
        public string Author { get; set; } = "";
        public string Copyright { get; set; } = "";
        public string Comment { get; set; } = "";
        public string Album { get; set; } = "";
        public string Track { get; set; } = "";
        public string Date { get; set; } = "";
        public string Artist { get; set; } = "";
        public string Genre { get; set; } = "";
        /// <summary>
        /// The switches start empty, so a new profile holds neither Yes nor No until one is set.
        /// </summary>
        public string KeepTheSameMetadata { get; set; } = "";
        public string WriteID3v2_3Tags { get; set; } = "";
        public string KeepAlbumArt { get; set; } = "";
        public string ID3v2 { get; set; } = "";
    }
}
