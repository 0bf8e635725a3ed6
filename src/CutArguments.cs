/*
 * Holds the data for one cut operation in public mutable fields: argument strings, input and
 * output file names, millisecond totals and flags. The class has no logic of its own; lists and
 * strings start empty, totals at zero and both positions at -1.
 */
using System.Collections.Generic;

namespace SimpleMP3Cutter
{
    public class CutArguments
    {
        public List<string> CutArgs = new List<string>();
        public string JoinArgs = "";
        public List<string> TempFilenames = new List<string>();
        public string InputFilename = "";
        public List<string> OutputFilenames = new List<string>();
        public List<string> OutputAlbumArt = new List<string>();
        public int TotalMsecs = 0;
        public int TotalMsecsForNormalize = 0;
        public bool ProcessWhenFinished = true;
        public int StartMsecs = -1, EndMsecs = -1;
        public bool IsEffectsArgument = false, IsSilenceDetectArgument = false, IsStereoToMonoArgument = false, DoNotShowProgressBar = false, PostProcess = false;
        public CutArguments()
        {
        }
    }
}
