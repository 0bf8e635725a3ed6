/*
 * Runs ffmpeg once on a media file, when an FFMPEGInfo is constructed, and parses ffmpeg's
 * diagnostic text into public duration and audio-stream fields. The constructor starts the 64- or
 * 32-bit executable chosen in settings. The stderr handler appends each line to LastFFMpegOutput,
 * which the constructor reads only after the process has exited. Duration comes from the
 * "Duration:" line, and format, rate, channels and bit rate come from the first audio Stream line,
 * with Args* copies reshaped for use as command-line values. Failures are reported through Module
 * dialogs instead of being thrown, so the fields keep their defaults.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace SimpleMP3Cutter
{
    public class FFMPEGInfo
    {
        /// <summary>
        /// Stays 0 when no Duration line is found or parsing fails, and the constructor treats 0 as
        /// "not found".
        /// </summary>
        public int DurationMsecs = 0;
        public string DurationStr = "";
        public string AudioFormat = "";
        public string SamplingRate = "";
        public string BitRate = "";
        public string Channels = "";

        /// <summary>
        /// The Args* fields hold stream values reshaped for ffmpeg options: "44100 Hz" becomes
        /// "44100", "128 kb/s" becomes "128K" and "stereo" becomes "2". They stay empty when no
        /// audio stream line matched.
        /// </summary>
        public string ArgsSamplingRate = "";
        public string ArgsBitRate = "";
        public string ArgsChannels = "";

        public string BitsPerSample = "";

        /// <summary>
        /// Filled by the stderr handler and reset before each run.
        /// </summary>
        string LastFFMpegOutput = "";
        string last_line = "";

        public FFMPEGInfo(string filepath)
        {
            try
            {
                frmLog.WriteToLog("Getting Audio Info", true);
                System.Diagnostics.Process psFFMpeg = new System.Diagnostics.Process();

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
                // ffmpeg prints its description of the input on stderr, so that stream is the one
                // collected.
                psFFMpeg.StartInfo.RedirectStandardError = true;
                psFFMpeg.StartInfo.RedirectStandardOutput = true;
                psFFMpeg.OutputDataReceived += new System.Diagnostics.DataReceivedEventHandler(psFFMpeg_OutputDataReceived);
                psFFMpeg.ErrorDataReceived += new System.Diagnostics.DataReceivedEventHandler(psFFMpeg_ErrorDataReceived);

                psFFMpeg.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                // -vn skips video. No output file is named, so only the input description ffmpeg
                // prints is used.
                psFFMpeg.StartInfo.Arguments = " -vn -i \"" + filepath + "\" -aframes 1";

                LastFFMpegOutput = "";
                last_line = "";
                psFFMpeg.Start();
                psFFMpeg.BeginErrorReadLine();
                psFFMpeg.BeginOutputReadLine();
                // The parameterless WaitForExit also waits for the asynchronous redirected reads
                // to reach end of stream, so LastFFMpegOutput is complete before it is parsed
                // below.
                psFFMpeg.WaitForExit();
                psFFMpeg.Close();
                frmLog.WriteToLog("Executing FFMPEG with Arguments " + psFFMpeg.StartInfo.Arguments, true);
                psFFMpeg.Dispose();
                psFFMpeg = null;

                StringReader sr = new StringReader(LastFFMpegOutput);
                string line;
                string AllMediaDetails = "";

                while ((line = sr.ReadLine()) != null)
                {
                    frmLog.WriteToLog(line);
                    // Lines are rejoined with \n so that the multiline regex below can anchor on
                    // each line.
                    AllMediaDetails += line + "\n";
                    if (line.Trim().StartsWith("Duration: "))
                    {
                        line = line.Trim();
                        int pos = line.IndexOf(",");
                        // Takes the text between "Duration: " and the first comma. For example,
                        // "Duration: 00:03:25.47, start: 0.000000" gives "00:03:25.47", which is
                        // then converted to milliseconds and formatted again by TimeUpDownControl.
                        DurationStr = line.Substring("Duration: ".Length, pos - "Duration: ".Length);
                        DurationMsecs = TimeUpDownControl.StringToMsecs(DurationStr);
                        DurationStr = TimeUpDownControl.MsecsToString(DurationMsecs);
                    }
                }
                // Only warns. The audio stream is still parsed afterwards.
                if (DurationMsecs == 0)
                {
                    Module.ShowMessage("Error could not find Duration of Media File !");
                }

                try
                {
                    // Matches the first line that starts with whitespace, contains "Stream " and
                    // then "Audio:", and captures everything after "Audio:" to the end of that
                    // line.
                    System.Text.RegularExpressions.Regex patt = new System.Text.RegularExpressions.Regex("^\\s+?Stream .+?Audio:(.+?)$", System.Text.RegularExpressions.RegexOptions.Multiline);
                    if (patt.IsMatch(AllMediaDetails))
                    {
                        // " mp3, 44100 Hz, stereo, fltp, 128 kb/s" splits on commas into five
                        // fields. Substring(1) drops each leading space, giving mp3 / 44100 Hz /
                        // stereo / fltp / 128 kb/s.
                        string[] audioFields = patt.Match(AllMediaDetails).Groups[1].Value.Split(new string[] { "," }, StringSplitOptions.None);
                        this.AudioFormat = audioFields[0].Substring(1);
                        this.SamplingRate = audioFields[1].Substring(1);
                        this.Channels = audioFields[2].Substring(1);
                        this.BitsPerSample = audioFields[3].Substring(1);
                        // A fifth field is optional, so BitRate and ArgsBitRate stay empty without
                        // it.
                        this.BitRate = audioFields.Length > 4 ? audioFields[4].Substring(1) : "";
                        this.ArgsSamplingRate = this.SamplingRate.Replace(" Hz", "");
                        this.ArgsBitRate = this.BitRate.Replace(" kb/s", "K");
                        this.ArgsChannels = this.Channels.Replace("stereo", "2").Replace("mono", "1");
                    }
                }
                catch (Exception readex)
                {
                    // Reached when the audio line has fewer than four comma-separated fields.
                    // Fields assigned before the failing index keep their values.
                    Module.ShowError("Error could not Media Info of File !", readex);
                }
            }
            catch (Exception ex)
            {
                // Catches failures in starting the process or parsing the duration, so no
                // exception leaves the constructor.
                Module.ShowError("Error could not find Duration of Media File !", ex);
            }
        }

        void psFFMpeg_ErrorDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
        {
            string txt = e.Data;

            Console.WriteLine(txt);

            // Data is null once the stream closes. The null is still appended below and adds only
            // a line break.
            if (txt != null)
            {
                last_line = txt;
            }
            LastFFMpegOutput += txt + "\r\n";
        }

        /// <summary>
        /// stdout is redirected and read only to drain it, and its content is discarded.
        /// </summary>
        void psFFMpeg_OutputDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
        {
        }

        /// <summary>
        /// Expects two-digit hours, minutes and seconds. Length 11 means hundredths ("00:01:30.25"
        /// → 90,250), and any other length is read as milliseconds ("00:01:30.250" → 90,250).
        /// Strings shorter than 12 characters other than length 11 make Substring throw.
        /// </summary>
        public static int TimeStringToMsecs(string str) //HH:mm:ss.mmm
        {
            if (str.Length == 11)
            {
                TimeSpan ts = new TimeSpan(
                0,
                int.Parse(str.Substring(0, 2)),
                int.Parse(str.Substring(3, 2)),
                int.Parse(str.Substring(6, 2)),
                int.Parse(str.Substring(9, 2)) * 10
                );
                return (int)ts.TotalMilliseconds;
            }
            else
            {
                TimeSpan ts = new TimeSpan(
                0,
                int.Parse(str.Substring(0, 2)),
                int.Parse(str.Substring(3, 2)),
                int.Parse(str.Substring(6, 2)),
                int.Parse(str.Substring(9, 3))
                );
                return (int)ts.TotalMilliseconds;
            }
        }

        /// <summary>
        /// Always writes three-digit milliseconds, so 90,250 becomes "00:01:30.250".
        /// </summary>
        public static string TimeMsecsToString(int msecs)
        {
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, msecs);
            string str = ts.Hours.ToString("D2") + ":" + ts.Minutes.ToString("D2") + ":" + ts.Seconds.ToString("D2") + "." + ts.Milliseconds.ToString("D3");
            return str;
        }
    }
}
