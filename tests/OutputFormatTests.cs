using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SimpleMP3Cutter.Properties;
using Xunit;

namespace SimpleMP3Cutter.Tests
{
    /// <summary>
    /// The output format dialog as its own handlers run it, and the save that follows; every
    /// setting is put back afterwards.
    /// </summary>
    public class OutputFormatTests : IDisposable
    {
        private readonly Dictionary<string, object> saved = new Dictionary<string, object>();
        private readonly string outDir = Path.Combine(TestApp.TempDir, "format-" + Guid.NewGuid().ToString("N"));
        private frmMain frm;
        private frmOutputFormat dlg;

        public OutputFormatTests()
        {
            foreach (SettingsProperty p in Settings.Default.Properties) saved[p.Name] = Settings.Default[p.Name];
            Directory.CreateDirectory(outDir);
            Settings.Default.OutputFolder = outDir;
            Settings.Default.OutputWhenExists = 0;
            Settings.Default.DoneMsgBoxSuccess = false;
            Settings.Default.DoWhenDoneIndex = 4;
            foreach (string name in new[] { "OutputFormat", "OutputEncoder", "OutputFileExtension", "Arguments", "ArgumentsAdditional" })
                Settings.Default[name] = Settings.Default.Properties[name].DefaultValue;
            TestApp.Messages.Clear();
        }

        public void Dispose()
        {
            if (dlg != null) dlg.Dispose();
            if (frm != null) frm.Dispose();
            foreach (KeyValuePair<string, object> kv in saved) Settings.Default[kv.Key] = kv.Value;
        }

        /// <summary>
        /// The main window with the file open and the dialog loaded on the chosen format.
        /// </summary>
        private frmOutputFormat Dialog(string source, string format)
        {
            // The dialog reads its data beside the program (here the test runner) and seeds the
            // user's copy of the formats from it.
            foreach (string data in new[] { "output-format.xml", "fullhelp.txt" })
                File.Copy(data, Path.Combine(Application.StartupPath, data), true);
            File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Module.ShortApplicationTitle + "\\output-format.xml");
            frm = TestApp.NewMainWindow();
            frm.AddFile(source);
            TestApp.Pump();
            dlg = new frmOutputFormat(frm);
            dlg.Show(frm);
            TestApp.Pump();
            dlg.FillEncoders(format);
            dlg.SelectedOutputFormat = format;
            return dlg;
        }

        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        private string SaveSelection()
        {
            frm.WaveViewer.SelectMsecs(500, 1499);
            Call(frm, "tsbCut_Click", Field<object>(frm, "tsbCut"), EventArgs.Empty);
            return Directory.GetFiles(outDir).Single();
        }

        private static string Probe(string path)
        {
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("ffprobe", "-v error -show_entries stream=codec_name,sample_rate,channels,bit_rate -of default=nw=1 \"" + path + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(psi)) return p.StandardOutput.ReadToEnd();
        }

        [Fact]
        public void FlacChosenInTheDialogIsWhatSaveSelectionWrites()
        {
            Dialog(TestApp.MakeTone("fmt.wav", 3000), "FLAC - Free Lossless Audio Codec");
            Call(dlg, "btnOK_Click", null, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal("FLAC", Settings.Default.OutputFileExtension);
            Assert.Equal("flac", Settings.Default.OutputEncoder);
            Assert.Contains("-c:a flac", Settings.Default.Arguments);

            string output = SaveSelection();
            Assert.EndsWith(".flac", output);
            Assert.Contains("codec_name=flac", Probe(output));
        }
    }
}
