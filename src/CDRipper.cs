using System.Diagnostics;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Runs MPlayer to read a CD track; its status lines come on standard error.
    /// </summary>
    public class CDRipper
    {
        public Process psMPlayer = null;

        public void CreateMplayerProcess()
        {
        }

        public void KillMplayerProcess()
        {
        }
    }
}
