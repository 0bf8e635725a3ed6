using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Raises a file's level so that its loudest sample reaches full scale: ffmpeg's volumedetect
    /// finds the peak, then volume=+XdB rewrites the file in place with its own codec, sample format
    /// and bitrate.
    /// Runs on bwPostProcess's thread and on the UI thread.
    /// </summary>
    public class FFMpegNormalizer
    {
        public frmMain frmMainOwner = null;

        public void NormalizeAudio(string filepath)
        {
            frmLog.WriteToLog("Normalizing Audio " + filepath, true);

            string detect = RunFFMpeg(" -i \"" + filepath + "\" -vn -af volumedetect -f null - ");

            Match max = Regex.Match(detect, @"max_volume: (-?[0-9.]+) dB");
            decimal gain = max.Success ? -Module.StringToDecimal(max.Groups[1].Value) : 0;

            if (gain > 0)
            {
                // volume= hands on float samples: PCM and the lossless codecs (decoded to integer
                // samples, e.g. a 16-bit FLAC's s16) keep their codec and sample format, which the
                // output format chose; a compressed stream keeps its bitrate, and ffmpeg picks the
                // encoder from the extension.
                Match stream = Regex.Match(detect, @"Audio: (\w+)[^\n]*? Hz, [^,\n]+, (\w+)[^\n]*?(?:, (\d+) kb/s)?\r?\n");
                bool integer = stream.Groups[2].Value.StartsWith("s") || stream.Groups[2].Value.StartsWith("u");
                string codec = stream.Groups[1].Value.StartsWith("pcm_") || integer ? " -c:a " + stream.Groups[1].Value + (integer ? " -sample_fmt " + stream.Groups[2].Value : "") :
                    (stream.Groups[3].Success ? " -b:a " + stream.Groups[3].Value + "k" : "");

                string tempfilepath = Properties.Settings.Default.TempPath + Guid.NewGuid().ToString() + Path.GetExtension(filepath);
                Module.GeneratedTemporaryFiles.Add(tempfilepath);

                RunFFMpeg(" -y -i \"" + filepath + "\" -vn -af volume=" + Module.DecimalToString(gain) + "dB" + codec + " -map_metadata 0 \"" + tempfilepath + "\"");

                if (File.Exists(tempfilepath) && new FileInfo(tempfilepath).Length > 0)
                {
                    File.Delete(filepath);
                    File.Move(tempfilepath, filepath);
                }
            }

            // The file's length counts towards the normalize part of the progress budget
            // (TotalMsecsForNormalize), taken from the last "time=" of the detect pass.
            MatchCollection times = Regex.Matches(detect, @"time=([0-9:.]+)");
            if (frmMainOwner != null && times.Count > 0 && frmMainOwner.bwPostProcess.IsBusy)
            {
                frmMainOwner.CompletedSecs += TimeUpDownControl.StringToMsecs(times[times.Count - 1].Groups[1].Value);
                frmMainOwner.bwPostProcess.ReportProgress(0, frmMainOwner.CompletedSecs);
            }
        }

        /// <summary>
        /// Runs ffmpeg (the 64 or 32 bit name, as the other helpers do) and returns what it wrote
        /// to standard error.
        /// </summary>
        private string RunFFMpeg(string args)
        {
            using (Process psFFMpeg = new Process())
            {
                psFFMpeg.StartInfo.FileName = Properties.Settings.Default.FFMPEG64Bit == 1 ? "ffmpeg64 " : "ffmpeg32 ";
                psFFMpeg.StartInfo.WorkingDirectory = Application.StartupPath;
                psFFMpeg.StartInfo.CreateNoWindow = true;
                psFFMpeg.StartInfo.UseShellExecute = false;
                psFFMpeg.StartInfo.RedirectStandardError = true;
                psFFMpeg.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                psFFMpeg.StartInfo.Arguments = args;
                frmLog.WriteToLog("Executing FFMPEG with Arguments " + args, true);
                psFFMpeg.Start();
                string output = psFFMpeg.StandardError.ReadToEnd();
                psFFMpeg.WaitForExit();
                frmLog.WriteToLog(output);
                return output;
            }
        }
    }
}
