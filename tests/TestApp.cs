using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NAudio.Wave;

namespace SimpleMP3Cutter.Tests
{
    /// <summary>
    /// Runs the program's windows as Program does, answers the message boxes they show (keeping
    /// their texts), and makes test audio with ffmpeg.
    /// </summary>
    public static class TestApp
    {
        public static List<string> Messages = new List<string>();
        /// <summary>
        /// The button that answers the message boxes (null: they are closed).
        /// </summary>
        public static string Answer;
        [ThreadStatic]
        private static Timer closer;

        /// <summary>
        /// A new main window, shown and loaded, with message boxes answered by the default button.
        /// </summary>
        public static frmMain NewMainWindow()
        {
            StartMessageCloser();
            frmMain frm = new frmMain();
            frm.Show();
            Pump();
            return frm;
        }

        public static void StartMessageCloser()
        {
            if (closer != null) return;
            Properties.Settings.Default.CheckWeek = false;
            closer = new Timer() { Interval = 50 };
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name.Contains("MessageBox"))
                    {
                        // Mono's message box draws its text itself: it is kept in msgbox_text.
                        Messages.Add(f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f) as string ?? string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                        Button b = f.Controls.OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == Answer);
                        if (b != null) b.PerformClick(); else f.Close();
                    }
                }
            };
            closer.Start();
        }

        /// <summary>
        /// Lets queued window messages and BeginInvoke calls run for the given time.
        /// </summary>
        public static void Pump(int msecs = 100)
        {
            Stopwatch sw = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            } while (sw.ElapsedMilliseconds < msecs);
        }

        /// <summary>
        /// What the action hands to the desktop opener (the xdg-open stand-in's log).
        /// </summary>
        public static string Opened(Action action)
        {
            string log = Path.Combine(TempDir, "xdg-open.log");
            File.Delete(log);
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);
            action();
            for (int i = 0; i < 100 && !File.Exists(log); i++) System.Threading.Thread.Sleep(50);
            return File.Exists(log) ? File.ReadAllText(log).Trim() : "";
        }

        public static string TempDir
        {
            get
            {
                string d = Path.Combine(Path.GetTempPath(), "mp3cutter-tests");
                Directory.CreateDirectory(d);
                return d;
            }
        }

        /// <summary>
        /// Runs ffmpeg with the arguments and returns its standard error.
        /// </summary>
        public static string FFmpeg(string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("ffmpeg", "-hide_banner -y " + args) { UseShellExecute = false, RedirectStandardError = true, CreateNoWindow = true };
            using (Process p = Process.Start(psi))
            {
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                return err;
            }
        }

        /// <summary>
        /// A sine tone of the given length, written by ffmpeg (the extension picks the format).
        /// </summary>
        public static string MakeTone(string name, int msecs, int rate = 44100, int channels = 2, int hz = 440)
        {
            string path = Path.Combine(TempDir, name);
            FFmpeg("-f lavfi -i \"sine=frequency=" + hz + ":sample_rate=" + rate + ":duration=" + (msecs / 1000.0).ToString(System.Globalization.CultureInfo.InvariantCulture) + "\" -ac " + channels + " \"" + path + "\"");
            return path;
        }

        /// <summary>
        /// The duration of a media file in milliseconds, as ffprobe reads it.
        /// </summary>
        public static int ProbeMsecs(string path)
        {
            ProcessStartInfo psi = new ProcessStartInfo("ffprobe", "-v error -show_entries format=duration -of csv=p=0 \"" + path + "\"") { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true };
            using (Process p = Process.Start(psi))
            {
                string o = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                return (int)Math.Round(double.Parse(o, System.Globalization.CultureInfo.InvariantCulture) * 1000);
            }
        }

        /// <summary>
        /// All samples of a PCM (16 or 32 bit) or float WAV file as floats, interleaved.
        /// </summary>
        public static float[] ReadSamples(string wavPath)
        {
            using (WaveFileReader r = new WaveFileReader(wavPath))
            {
                byte[] b = new byte[r.Length];
                r.Read(b, 0, b.Length);
                int bits = r.WaveFormat.BitsPerSample;
                bool isFloat = r.WaveFormat.Encoding == WaveFormatEncoding.IeeeFloat;
                float[] all = new float[b.Length / (bits / 8)];
                for (int i = 0; i < all.Length; i++)
                {
                    if (bits == 16) all[i] = BitConverter.ToInt16(b, i * 2) / 32768f;
                    else if (isFloat) all[i] = BitConverter.ToSingle(b, i * 4);
                    else all[i] = BitConverter.ToInt32(b, i * 4) / 2147483648f;
                }
                return all;
            }
        }
    }
}
