using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Tries output arguments on a tenth of a second of generated silence before they are kept.
    /// </summary>
    public class FFMpegTest
    {
        public frmMain frmMainOwner = null;
        public FFMpegTest(frmMain owner) { frmMainOwner = owner; }

        /// <summary>
        /// True when FFmpeg encodes the silence with the arguments into a file of the extension.
        /// Otherwise FFmpeg's error lines are shown and false is returned.
        /// </summary>
        public bool TestIfFormatArgsCorrect(string args, string extension)
        {
            string output_file = Properties.Settings.Default.TempPath + Guid.NewGuid().ToString() + "." + extension.Trim().ToLower();
            string errors = "";
            int exit_code = -1;
            try
            {
                Process psFFMpeg = new Process();
                if (Properties.Settings.Default.FFMPEG64Bit == 1)
                {
                    psFFMpeg.StartInfo.FileName = "ffmpeg64 ";
                }
                else
                {
                    psFFMpeg.StartInfo.FileName = "ffmpeg32 ";
                }
                psFFMpeg.StartInfo.WorkingDirectory = Application.StartupPath;
                psFFMpeg.StartInfo.CreateNoWindow = true;
                psFFMpeg.StartInfo.UseShellExecute = false;
                psFFMpeg.StartInfo.RedirectStandardError = true;
                psFFMpeg.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // With -v error FFmpeg prints only its errors.
                psFFMpeg.StartInfo.Arguments = "-hide_banner -v error -f lavfi -t 0.1 -i anullsrc " + args + " -y \"" + output_file + "\"";
                frmLog.WriteToLog("Testing Output Format with Arguments " + psFFMpeg.StartInfo.Arguments, true);
                psFFMpeg.Start();
                errors = psFFMpeg.StandardError.ReadToEnd();
                psFFMpeg.WaitForExit();
                exit_code = psFFMpeg.ExitCode;
                psFFMpeg.Dispose();
                frmLog.WriteToLog(errors);
            }
            catch (Exception ex)
            {
                errors = ex.Message;
            }
            try { File.Delete(output_file); } catch { }

            if (exit_code != 0)
            {
                MessageBox.Show(TranslateHelper.Translate("An error occured !") + "\n\n" + errors.Trim(), Module.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
    }
}
