namespace SimpleMP3Cutter
{
    /// <summary>
    /// The metadata part of an output profile ("Yes"/"No" for the switches).
    /// </summary>
    public class FormatSettingSameProfile
    {
        public string Title = "";
        public string Timestamp = "";
        public string Author = "";
        public string Copyright = "";
        public string Comment = "";
        public string Album = "";
        public string Track = "";
        public string Date = "";
        public string Artist = "";
        public string Genre = "";
        public string KeepTheSameMetadata = "";
        public string WriteID3v2_3Tags = "";
        public string KeepAlbumArt = "";
        public string ID3v2 = "";
    }
}
