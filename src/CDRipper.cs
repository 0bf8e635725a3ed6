using System.Diagnostics;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Runs MPlayer to read a CD track; its status lines come on standard error.
    /// </summary>
    public class CDRipper
    {
        public Process psMPlayer = null;

        /// <summary>
        /// A new MPlayer process, not yet started, started from the program folder with its
        /// standard error redirected. The caller sets the arguments.
        /// </summary>
        public void CreateMplayerProcess()
        {
            psMPlayer = new Process();
            psMPlayer.StartInfo.FileName = "mplayer";
            psMPlayer.StartInfo.WorkingDirectory = Application.StartupPath;
            psMPlayer.StartInfo.CreateNoWindow = true;
            psMPlayer.StartInfo.UseShellExecute = false;
            psMPlayer.StartInfo.RedirectStandardError = true;
            psMPlayer.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
        }

        /// <summary>
        /// Stops a running MPlayer; the field keeps the process, the caller clears it.
        /// </summary>
        public void KillMplayerProcess()
        {
            if (psMPlayer != null && !psMPlayer.HasExited)
            {
                psMPlayer.Kill();
            }
        }
    }
}
