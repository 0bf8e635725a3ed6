using System.Collections.Generic;

namespace SimpleMP3Cutter
{
    public class SplitArgs
    {
        public frmMain frmMainOwner = null;
        public CutArguments GetSplitArgs(List<int> lstStart, List<int> lstLen) { return new CutArguments(); }
    }
}
