/*
 * Runs the output-format dialog through its own handlers, then saves a selection and checks the
 * written file with ffprobe. Each test gets a fresh instance, which snapshots every setting,
 * points output at its own folder and turns off the success box. Dispose closes the dialog and the
 * window and writes every snapshot value back. Dialog builds the main window with a file open and
 * the dialog on a format. Call and Field reach private members by reflection. SaveSelection cuts a
 * fixed one-second selection into that folder, and Probe reports the streams of the result.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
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
        /// <summary>
        /// Every setting's value by name, taken in the constructor before anything changes and
        /// written back in Dispose.
        /// </summary>
        private readonly Dictionary<string, object> saved = new Dictionary<string, object>();
        /// <summary>
        /// A new folder per instance, so SaveSelection's Single finds only this test's output.
        /// </summary>
        private readonly string outDir = Path.Combine(TestApp.TempDir, "format-" + Guid.NewGuid().ToString("N"));
        private frmMain frm;
        private frmOutputFormat dlg;

        public OutputFormatTests()
        {
            // Taken before the changes below, so the snapshot holds the user's values and not the
            // test's.
            foreach (SettingsProperty p in Settings.Default.Properties) saved[p.Name] = Settings.Default[p.Name];
            Directory.CreateDirectory(outDir);
            Settings.Default.OutputFolder = outDir;
            Settings.Default.OutputWhenExists = 0;
            // No success box after a save, so SaveSelection returns without one waiting to be
            // closed.
            Settings.Default.DoneMsgBoxSuccess = false;
            Settings.Default.DoWhenDoneIndex = 4;
            TestApp.Messages.Clear();
        }

        public void Dispose()
        {
            // Closed as the program closes it, so the format picker it opened goes with it.
            if (dlg != null) dlg.Close();
            // Disposed after the dialog is closed, since the dialog was shown with the window as
            // its owner.
            if (frm != null) frm.Dispose();
            // Writes back every property the constructor recorded, including those a test changed
            // through the dialog.
            foreach (KeyValuePair<string, object> kv in saved) Settings.Default[kv.Key] = kv.Value;
        }

        /// <summary>
        /// The main window with the file open and the dialog loaded on the chosen format.
        /// </summary>
        private frmOutputFormat Dialog(string source, string format)
        {
            // The dialog seeds the user's copy of the formats from the one beside the program.
            File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Module.ShortApplicationTitle + "\\output-format.xml");
            frm = TestApp.NewMainWindow();
            frm.AddFile(source);
            // Pumping lets the window finish loading the file before the dialog reads it.
            TestApp.Pump();
            dlg = new frmOutputFormat(frm);
            // Shown modelessly with the window as owner, so the test keeps control and can drive
            // it.
            dlg.Show(frm);
            TestApp.Pump();
            // The encoder lists are filled for the format before it becomes the selected one.
            dlg.FillEncoders(format);
            dlg.SelectedOutputFormat = format;
            return dlg;
        }

        /// <summary>
        /// Finds an instance method public or not and invokes it. An exception inside the method
        /// reaches the test wrapped in a TargetInvocationException; a missing name throws a
        /// NullReferenceException.
        /// </summary>
        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>
        /// Reads an instance field public or not and casts it to T; a missing name throws.
        /// </summary>
        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        private string SaveSelection()
        {
            // 500 to 1499 inclusive is one second of audio.
            frm.WaveViewer.SelectMsecs(500, 1499);
            // The cut handler receives the tsbCut button as its sender, as a real click would give
            // it.
            Call(frm, "tsbCut_Click", Field<object>(frm, "tsbCut"), EventArgs.Empty);
            // Single throws unless the save left exactly one file in the folder.
            return Directory.GetFiles(outDir).Single();
        }

        private static string Probe(string path)
        {
            // nw=1 drops the section headers, so each stream prints plain key=value lines, and an
            // embedded cover shows up as a second stream with its own codec_name.
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("ffprobe", "-v error -show_entries stream=codec_name,sample_rate,channels,bit_rate -of default=nw=1 \"" + path + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            // Only standard output is redirected; ReadToEnd returns once ffprobe closes it.
            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(psi)) return p.StandardOutput.ReadToEnd();
        }

        [Fact]
        public void FlacChosenInTheDialogIsWhatSaveSelectionWrites()
        {
            // The dialog starts on MP3, so choosing FLAC really changes the format.
            Dialog(TestApp.MakeTone("fmt.wav", 3000), "MP3 - MPEG Layer 3 Audio");
            // FLAC is searched for in the format picker and taken from its results.
            Call(Field<Control>(dlg, "cmbSelectFormat"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            // frmSelectFormat has a single Instance, which the mouse-down on the combo shows.
            ucSelectFormat picker = frmSelectFormat.Instance.ucSelectFormat;
            // Typing in the search box filters the results, so the first control left is the FLAC
            // entry.
            Field<Control>(picker, "txtSearchFormat").Text = "flac";
            Control result = Field<FlowLayoutPanel>(picker, "fplSelectFormat").Controls[0];
            // Hover and then click, in the order a real mouse raises them.
            Call(picker, "flbl_MouseEnter", result, EventArgs.Empty);
            Call(picker, "flbl_Click", result, EventArgs.Empty);
            Assert.Equal("FLAC - Free Lossless Audio Codec", dlg.SelectedOutputFormat);
            // Confirming writes the extension, encoder and arguments into the settings asserted
            // below.
            Call(dlg, "btnOK_Click", null, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal("FLAC", Settings.Default.OutputFileExtension);
            Assert.Equal("flac", Settings.Default.OutputEncoder);
            Assert.Contains("-c:a flac", Settings.Default.Arguments);
            // With a chosen cover, which metaflac writes into a FLAC.
            string cover = Path.Combine(TestApp.TempDir, "cover.png");
            // A one-frame 16×16 PNG is enough for a cover.
            TestApp.FFmpeg("-f lavfi -i color=red:s=16x16 -frames:v 1 \"" + cover + "\"");
            frmMetadata fm = new frmMetadata(frm);
            fm.cmbAlbumArt.SelectedIndex = 2;
            fm.txtAlbumArt.Text = cover;
            fm.btnOK_Click(null, EventArgs.Empty);

            // The save uses the FLAC settings the dialog stored and the cover the metadata form
            // kept.
            string output = SaveSelection();
            Assert.EndsWith(".flac", output.ToLower());
            Assert.Contains("codec_name=flac", Probe(output));
            // The cover appears in the file as a stream of its own, with the png codec.
            Assert.Contains("codec_name=png", Probe(output));
        }

        [Fact]
        public void FormatPickerIsEnabledEachTimeTheDialogOpens()
        {
            frm = TestApp.NewMainWindow();
            frm.AddFile(TestApp.MakeTone("fmt.wav", 1000));
            List<bool> enabled = new List<bool>();
            // The timer's Tick runs inside each modal dialog's loop, because
            // tsbOutputProfile_Click returns only after its dialog closes.
            using (Timer t = new Timer { Interval = 300 })
            {
                // Inside each modal dialog: open the picker, note whether it takes input, close.
                t.Tick += (s, e) =>
                {
                    // Ticks that fall between the two dialogs do nothing.
                    if (!frmOutputFormat.Instance.Visible) return;
                    Call(Field<Control>(frmOutputFormat.Instance, "cmbSelectFormat"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    enabled.Add(frmSelectFormat.Instance.Visible && frmSelectFormat.Instance.Enabled);
                    // Closing ends the modal call, so the second handler call opens the dialog
                    // again.
                    frmOutputFormat.Instance.Close();
                };
                t.Start();
                Call(frm, "tsbOutputProfile_Click", null, EventArgs.Empty);
                // Opened twice because the picker must also take input on a second opening, not
                // only the first.
                Call(frm, "tsbOutputProfile_Click", null, EventArgs.Empty);
            }
            Assert.Equal(new[] { true, true }, enabled);
        }

        [Fact]
        public void Mp3At192kCbrGivesTheArgumentsGetArgsPromisesAndSavesAt192k()
        {
            Dialog(TestApp.MakeTone("fmt.wav", 3000), "MP3 - MPEG Layer 3 Audio");
            Field<CheckBox>(dlg, "chkCBR").Checked = true;
            dlg.cmbBitRate.Text = "192k";
            dlg.cmbSampleRate.Text = "48000";
            dlg.cmbChannels.Text = "2 (Stereo)";
            dlg.cmbBitsPerSample.SelectedIndex = dlg.cmbBitsPerSample.Items.IndexOf("32-bit float planar");
            // Each field adds its own flag in a fixed order: bitrate, sample rate, channels,
            // sample format (fltp for 32-bit float planar) and then the codec.
            Assert.Equal(" -b:a 192k -ar 48000 -ac 2 -sample_fmt fltp -c:a libmp3lame  ", dlg.GetArgs());

            // Nothing selected writes no -sample_fmt; an empty bitrate no -b:a.
            dlg.cmbBitsPerSample.SelectedIndex = -1;
            dlg.cmbBitRate.Text = "";
            // The other flags keep their order when these two are dropped.
            Assert.Equal(" -ar 48000 -ac 2 -c:a libmp3lame  ", dlg.GetArgs());

            // Put back before saving, so the file is written at 192k.
            dlg.cmbBitRate.Text = "192k";
            Call(dlg, "btnOK_Click", null, EventArgs.Empty);
            string probe = Probe(SaveSelection());
            Assert.Contains("codec_name=mp3", probe);
            Assert.Contains("sample_rate=48000", probe);
            // ffprobe reports bitrate in bits per second, so 192k reads as 192000.
            Assert.Contains("bit_rate=192000", probe);
        }

        [Fact]
        public void SameAsSourceTakesTheSourceRateChannelsAndBitrate()
        {
            // A 22050 Hz mono MP3 source differs from the usual output values, so taking the
            // source's values shows in the result.
            Dialog(TestApp.MakeTone("src22.mp3", 3000, 22050, 1), "MP3 - MPEG Layer 3 Audio");
            Field<CheckBox>(dlg, "chkCBR").Checked = true;
            foreach (ComboBox cmb in new[] { dlg.cmbBitRate, dlg.cmbSampleRate, dlg.cmbChannels })
            {
                // Each of the three lists offers Same as Source as its first item.
                Assert.StartsWith("Same as Source", cmb.Items[0].ToString());
                cmb.SelectedIndex = 0;
            }
            // The dialog writes placeholders; the values are taken from the source only when
            // saving.
            Assert.Contains("-b:a [SAME_BITRATE_AS_SOURCE] -ar [SAME_SAMPLE_RATE_AS_SOURCE] -ac [SAME_CHANNELS_AS_SOURCE]", dlg.GetArgs());

            Call(dlg, "btnOK_Click", null, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            string probe = Probe(SaveSelection());
            Assert.Contains("sample_rate=22050", probe);
            Assert.Contains("channels=1", probe);
            // ArgsBitRate has a K suffix, so "64K" becomes "64000" as ffprobe prints it.
            Assert.Contains("bit_rate=" + frm.finfo.ArgsBitRate.Replace("K", "000"), probe);
        }

        [Fact]
        public void AdditionalArgumentsFFmpegRefusesAreReportedAndNotSaved()
        {
            Dialog(TestApp.MakeTone("fmt.wav", 1000), "WAV - Waveform Audio");
            // An option FFmpeg does not know, so FFmpeg refuses these settings when the dialog
            // tests them.
            Field<TextBox>(dlg, "txtAdditionalFFMpegParameters").Text = "-no_such_option 1";
            Call(dlg, "btnOK_Click", null, EventArgs.Empty);
            Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
            Assert.Contains(TestApp.Messages, m => m.Contains("no_such_option"));
            // The dialog's own message comes after FFmpeg's error text.
            Assert.Contains("Wrong Output Format Settings ! Try changing them !", TestApp.Messages.Last());
            Assert.Equal("", Settings.Default.ArgumentsAdditional);
            // The extension still reads MP3, the value the settings held before the dialog opened.
            Assert.Equal("MP3", Settings.Default.OutputFileExtension);
        }

        [Fact]
        public void BitrateAndSampleRateListsAndRangesOfTheXml()
        {
            // A FLAC source, whose stream shows no bitrate.
            Dialog(TestApp.MakeTone("fmt.flac", 1000), "OPUS - Opus Interactive Audio Codec");
            // Choosing OPUS selects libopus as its encoder.
            Assert.Equal("libopus", dlg.cmbEncoders.Text);
            // Exactly the three sample rates the XML gives for this encoder.
            Assert.Equal(new[] { "16000", "24000", "48000" }, dlg.cmbSampleRate.Items.Cast<object>().Select(o => o.ToString()).ToArray());
            Assert.Equal("16k", dlg.cmbBitRate.Items[0].ToString());
            Assert.Equal("256k", dlg.cmbBitRate.Items[dlg.cmbBitRate.Items.Count - 1].ToString());

            // A range "min-max" is split into 15 steps; "min-" offers the minimum and a free value,
            // after the source's own rate where that is at least the minimum.
            XmlElement enc = (XmlElement)dlg.noEncoder;
            // Splitting 32 to 320 into 15 steps gives 16 entries 19.2 apart: item 1 is 32 + 19.2 =
            // 51.20 and item 15 is 32 + 15 × 19.2 = 320.
            enc.SetAttribute("bitrates", "32-320");
            // With an open-ended range, the 44100 Hz source is at least the minimum 8000, so it is
            // offered first as Same as Source.
            enc.SetAttribute("sample-rates", "8000-");
            // Calling the handler again rebuilds the lists from the changed encoder node.
            Call(dlg, "cmbEncoders_SelectedIndexChanged", null, EventArgs.Empty);
            Assert.Equal(16, dlg.cmbBitRate.Items.Count);
            Assert.Equal("51.20", dlg.cmbBitRate.Items[1].ToString());
            Assert.Equal("320", dlg.cmbBitRate.Items[15].ToString());
            Assert.Equal(new[] { "Same as Source (44100 Hz)", "8000", "<Value>" }, dlg.cmbSampleRate.Items.Cast<object>().Select(o => o.ToString()).ToArray());

            // An encoder name the format has no node for leaves only the blank quality row.
            dlg.cmbEncoders.Text = "none";
            Call(dlg, "cmbEncoders_SelectedIndexChanged", null, EventArgs.Empty);
            // No node matches the name, so noEncoder becomes null.
            Assert.Null(dlg.noEncoder);
            Assert.Equal(new object[] { "" }, dlg.cmbQuality.Items.Cast<object>().ToArray());
        }

        [Fact]
        public void SavingAStoredProfileKeepsItSelectedWithItsNewValues()
        {
            frmProfile p = new frmProfile();
            p.ReadProfileSettings();
            // Any stored profile would do; index 2 is used, and the test checks that the same one
            // is still selected after the save.
            p.cmbProfile.SelectedIndex = 2;
            ((FormatSetting)Field<PropertyGrid>(p, "pgProfile").SelectedObject).BitRate = "160k";
            // The handler's name is reflected exactly as the form spells it.
            Call(p, "btnSaveSettimgs_Click", null, EventArgs.Empty);
            // The written profile file is removed so the change does not carry over into other
            // runs; the assertions read the form, not the file.
            File.Delete(Module.AppDataDirectory + "settings\\profile_settings.xml");
            Assert.Equal(2, p.cmbProfile.SelectedIndex);
            Assert.Equal("160k", ((FormatSetting)Field<PropertyGrid>(p, "pgProfile").SelectedObject).BitRate);
        }

        /// <summary>
        /// The parameter page as its tab builds it from fullhelp.txt: the control of an option.
        /// </summary>
        private Control Parameter(string format, string option)
        {
            // The page is built for the format chosen here, so the index found below must refer to
            // this format's parameters.
            dlg.FillEncoders(format);
            TabControl tabs = Field<TabControl>(dlg, "tabControl1");
            tabs.SelectedIndex = 0;
            // Going through tab 0 makes selecting tab 1 a real change even when it is already
            // selected, so its page is always built.
            tabs.SelectedIndex = 1;
            // lstValueControls is in step with parameters, so the parameter's index also finds its
            // control. An unknown option gives -1, and the indexer then throws.
            int i = dlg.parameters.FindIndex(p => p.parameter == option);
            return Field<List<Control>>(dlg, "lstValueControls")[i];
        }

        [Fact]
        public void ParameterPageTakesNamedDefaultsAndTheValuesFFmpegLists()
        {
            Dialog(TestApp.MakeTone("fmt.wav", 1000), "M4A - MPEG4 Audio");
            // An option with named values shows the name of its default.
            Assert.StartsWith("twoloop", ((ComboBox)Parameter("M4A - MPEG4 Audio", "aac_coder")).Text);

            ComboBox application = (ComboBox)Parameter("OPUS - Opus Interactive Audio Codec", "application");
            Assert.StartsWith("audio", application.Text);
            // The values FFmpeg lists for the option, in its order, are kept beside the combo.
            Assert.Equal(new List<int> { 2048, 2049, 2051 }, dlg.parameters.Find(p => p.parameter == "application").intCmbValues);

            ComboBox rf64 = (ComboBox)Parameter("WAV - Waveform Audio", "rf64");
            Assert.StartsWith("never", rf64.Text);
            rf64.SelectedIndex = 1;
            // Index 1 of the rf64 list writes the value 1.
            Assert.Contains("-rf64 1 ", dlg.GetArgs());
            // The choice stays while other formats are chosen, whether its page was built or not.
            dlg.FillEncoders("M4A - MPEG4 Audio");
            dlg.FillEncoders("WAV - Waveform Audio");
            dlg.FillEncoders("M4A - MPEG4 Audio");
            dlg.FillEncoders("WAV - Waveform Audio");
            // Switching formats back and forth rebuilds the pages without losing the chosen value.
            Assert.Contains("-rf64 1 ", dlg.GetArgs());
            // FFmpeg prints large bounds with an exponent.
            Assert.Equal(-2147480000M, dlg.FFMpegStringToDecimal("-2.14748e+09"));

            // Numbers reach FFmpeg with a decimal point in any culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            // German culture writes 2.5 as "2,5", so the argument must be written independently of
            // culture.
            try
            {
                ((NumericUpDown)Parameter("OPUS - Opus Interactive Audio Codec", "frame_duration")).Value = 2.5M;
                Assert.Contains("-frame_duration 2.5 ", dlg.GetArgs());
            }
            finally
            {
                // Set back to the invariant culture, not to whatever culture the thread had
                // before.
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            }
        }
    }
}
