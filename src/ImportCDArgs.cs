using System.Collections.Generic;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// What to import from a CD: the tracks, the drive, and their length (0: unknown).
    /// </summary>
    public class ImportCDArgs
    {
        public List<int> Indexes = new List<int>();
        public string Drive = "";
        public int TotalMsecs = 0;
    }
}
