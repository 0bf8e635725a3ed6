/*
 * Drives the cutter's save, split, silence, naming, normalize and metadata code through the main
 * window and its dialogs, then checks the written files with ffprobe and ffmpeg. Handlers that are
 * not public are reached by name through Call and Field. The constructor snapshots every setting
 * and points output at a fresh folder, and Dispose restores the snapshot, so a test may change any
 * setting. Open must run before a test uses frm. Message box texts are read from TestApp.Messages.
 * Durations are checked against ranges rather than exact values.
 */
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
    /// Saving, splitting, silence detection, output names, normalize and metadata, run as the menus
    /// run them, into a fresh output folder; every setting is put back afterwards.
    /// </summary>
    public class SaveTests : IDisposable
    {
        /// <summary>
        /// Setting name to value, taken before this test changes anything. Dispose writes each one
        /// back.
        /// </summary>
        private readonly Dictionary<string, object> saved = new Dictionary<string, object>();
        /// <summary>
        /// A Guid-named folder under the shared temp folder, so output names such as sel.mp3 never
        /// meet another test's files.
        /// </summary>
        private readonly string outDir = Path.Combine(TestApp.TempDir, "save-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The last window Open created, disposed in Dispose. A second window opened from it must
        /// be disposed by the test itself.
        /// </summary>
        private frmMain frm;

        public SaveTests()
        {
            // The snapshot has to come before the assignments below, or the test values would be
            // what Dispose restores.
            foreach (SettingsProperty p in Settings.Default.Properties) saved[p.Name] = Settings.Default[p.Name];
            Directory.CreateDirectory(outDir);
            Settings.Default.OutputFolder = outDir;
            Settings.Default.OutputWhenExists = 0;
            Settings.Default.DoneMsgBoxSuccess = false;
            Settings.Default.DoWhenDoneIndex = 4;
            Settings.Default.ShowMsgDetectSilence = false;
            // With pattern [FILENAME] and extension mp3, an input sel.wav is saved as
            // outDir/sel.mp3, which is the name the assertions build.
            Settings.Default.OutputFilenamePattern = "[FILENAME]";
            Settings.Default.OutputFileExtension = "mp3";
            // Messages is static and shared by every test, so it is emptied here so that Last()
            // shows a box from this test.
            TestApp.Messages.Clear();
        }

        public void Dispose()
        {
            if (frm != null) frm.Dispose();
            // Restores values on Settings.Default in memory only; nothing here calls Save.
            foreach (KeyValuePair<string, object> kv in saved) Settings.Default[kv.Key] = kv.Value;
        }

        /// <summary>
        /// AddFile is followed by Pump so that queued window messages and BeginInvoke work run
        /// before the test reads WaveViewer.
        /// </summary>
        private frmMain Open(string path)
        {
            frm = TestApp.NewMainWindow();
            frm.AddFile(path);
            TestApp.Pump();
            return frm;
        }

        /// <summary>
        /// Finds the method by name alone, public or not. The result is the method's return value,
        /// or null for a void handler.
        /// </summary>
        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>
        /// Reads an instance field by name, public or not, such as a toolbar button that is passed
        /// as the sender.
        /// </summary>
        private static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// The default writer with nw=1 prints bare key=value lines, for example codec_name=mp3 or
        /// TAG:title=..., so tests search the text for those.
        /// </summary>
        private static string Probe(string path, string entries)
        {
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("ffprobe", "-v error -show_entries " + entries + " -of default=nw=1 \"" + path + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(psi)) return p.StandardOutput.ReadToEnd();
        }

        /// <summary>
        /// Decodes the file to a WAV next to it and returns the largest absolute sample. A
        /// full-scale signal gives about 1.0.
        /// </summary>
        private static float Peak(string path)
        {
            string wav = path + ".peak.wav";
            TestApp.FFmpeg("-i \"" + path + "\" \"" + wav + "\"");
            return TestApp.ReadSamples(wav).Max(s => Math.Abs(s));
        }

        [Fact]
        public void SaveSelectionWritesTheSelectedTwoSecondsAsMp3()
        {
            Open(TestApp.MakeTone("sel.wav", 5000));
            // The first click, made with no selection, has to show the prompt instead of saving.
            Call(frm, "tsbCut_Click", Field(frm, "tsbCut"), EventArgs.Empty);
            Assert.Contains("Please select a part of the Clip first !", TestApp.Messages.Last());

            // 1000 to 2999 ms spans about 2000 ms, so the saved length must fall in 1950–2100.
            frm.WaveViewer.SelectMsecs(1000, 2999);
            // With index 1 the saved file is handed to the desktop opener, and Opened returns that
            // path.
            Settings.Default.DoWhenDoneIndex = 1;
            string mp3 = Path.Combine(outDir, "sel.mp3");
            Assert.Equal(mp3, TestApp.Opened(() => Call(frm, "tsbCut_Click", Field(frm, "tsbCut"), EventArgs.Empty)));
            Assert.InRange(TestApp.ProbeMsecs(mp3), 1950, 2100);
            Assert.Contains("codec_name=mp3", Probe(mp3, "stream=codec_name"));
        }

        [Fact]
        public void SaveWholeClipWritesAllOfItWithTheWholeLengthAsProgressTotal()
        {
            Open(TestApp.MakeTone("whole.wav", 4000));
            // A 1 ms selection. The next assertions show that GetArgs then covers the whole clip,
            // with TotalMsecs of MSecsLength - 1 (about 3999 for 4000 ms).
            frm.WaveViewer.SelectMsecs(100, 101);
            Settings.Default.ArgumentsAdditional = "-metadata comment=extra";
            // The extra arguments now sit in Arguments as well, and Single asserts that the built
            // command holds them once, not twice.
            Settings.Default.Arguments += " " + Settings.Default.ArgumentsAdditional;
            CutArguments ca = frm.CutArgsHelper.GetArgs();
            Assert.Equal(frm.WaveViewer.MSecsLength - 1, ca.TotalMsecs);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(ca.CutArgs[0], "comment=extra"));

            Call(frm, "tsbCut_Click", null, EventArgs.Empty);
            Assert.InRange(TestApp.ProbeMsecs(Path.Combine(outDir, "whole.mp3")), 3950, 4100);
        }

        [Fact]
        public void SaveFromASelectionsNewWindowWritesTheSelectionBesideTheSource()
        {
            string src = TestApp.MakeTone("newwin.wav", 6000);
            Open(src);
            // With no output folder, the file is written beside its source, so newwin.wav gives
            // newwin.mp3 in the temp folder.
            Settings.Default.OutputFolder = "";
            frm.WaveViewer.SelectMsecs(1000, 2999);
            Call(frm, "tsiSelectionNewWindow_Click", null, EventArgs.Empty);
            // The selection opens in the newest window. The using block disposes that window,
            // while frm still holds the first one for Dispose.
            using (frmMain second = frmMain.OpenedfrmMainForms.Last())
            {
                Call(second, "tsbCut_Click", null, EventArgs.Empty);
                // The new window holds only the 2000 ms selection, so saving its whole clip gives
                // about 2000 ms.
                Assert.InRange(TestApp.ProbeMsecs(Path.ChangeExtension(src, "mp3")), 1950, 2100);
            }
        }

        [Fact]
        public void SplitIntoThreeEqualPartsWritesThreePartFiles()
        {
            Open(TestApp.MakeTone("eq.wav", 6000));
            // false splits by a count of parts; true (used below) splits by part length.
            frmSplitByParts fs = new frmSplitByParts(false, frm);
            fs.nudParts.Value = 3;
            // OK fills lstStart and lstLen. SplitArgs turns them into cut arguments that run as
            // the menu runs them.
            fs.btnOK_Click(null, EventArgs.Empty);
            frm.ExecuteCutWithArguments(new SplitArgs() { frmMainOwner = frm }.GetSplitArgs(fs.lstStart, fs.lstLen));
            // 6000 ms in 3 parts gives about 2000 ms each, named with a .partN suffix.
            for (int i = 1; i <= 3; i++)
                Assert.InRange(TestApp.ProbeMsecs(Path.Combine(outDir, "eq.part" + i + ".mp3")), 1950, 2100);
        }

        [Fact]
        public void SplitByTimeGivesFullPartsAndAShorterLastOne()
        {
            Open(TestApp.MakeTone("time.wav", 5000));
            frmSplitByParts fs = new frmSplitByParts(true, frm);
            fs.tudPartTime.Text = "00:00:02.000";
            fs.btnOK_Click(null, EventArgs.Empty);
            // 2000 ms parts of a 5000 ms clip start at 0, 2000 and 4000. The last one takes the
            // rest, MSecsLength - 4000, about 1000.
            Assert.Equal(new[] { 0, 2000, 4000 }, fs.lstStart);
            Assert.Equal(new[] { 2000, 2000, frm.WaveViewer.MSecsLength - 4000 }, fs.lstLen);
            // 9 seconds is longer than the clip, so OK must refuse with a message.
            fs.tudPartTime.Text = "00:00:09.000";
            fs.btnOK_Click(null, EventArgs.Empty);
            Assert.Contains("The Value exceeds Audio File Duration !", TestApp.Messages.Last());
        }

        [Fact]
        public void SplitByLabelsWritesOneFilePerLabelOrOneJoinedFile()
        {
            Open(TestApp.MakeTone("lab.wav", 4000));
            // Labels 0–1499 and 1500–3999 should give parts of about 1500 and 2500 ms.
            frm.WaveViewer.AddLabel(0, 1499, "", "");
            frm.WaveViewer.AddLabel(1500, 3999, "", "");
            // A label's own tags are written as they are, quotes included.
            System.Data.DataTable tags = new System.Data.DataTable();
            tags.Columns.Add("tagname");
            tags.Columns.Add("tagvalue");
            tags.Rows.Add("title", "say \"hi\"");
            frm.WaveViewer.lstLabels[0].dtMetadata = tags;
            Call(frm, "tiCutLabels_Click", null, EventArgs.Empty);
            Assert.InRange(TestApp.ProbeMsecs(Path.Combine(outDir, "lab.part1.mp3")), 1450, 1600);
            Assert.Contains("TAG:title=say \"hi\"", Probe(Path.Combine(outDir, "lab.part1.mp3"), "format_tags"));
            Assert.InRange(TestApp.ProbeMsecs(Path.Combine(outDir, "lab.part2.mp3")), 2450, 2600);

            // With joining on, both labels go into one lab.mp3 of about 4000 ms.
            Settings.Default.JoinCutByLabels = true;
            Call(frm, "tiCutLabels_Click", null, EventArgs.Empty);
            Assert.InRange(TestApp.ProbeMsecs(Path.Combine(outDir, "lab.mp3")), 3950, 4150);
        }

        [Fact]
        public void DetectSilenceLabelsTheTonesBetweenTheSilence()
        {
            string tone = TestApp.MakeTone("ts-tone.wav", 2000);
            string path = Path.Combine(TestApp.TempDir, "ts.wav");
            // Builds a 2 s tone, 3 s of padding and a second 2 s tone, 7 s in all, with the
            // silence from about 2000 to 5000 ms.
            TestApp.FFmpeg("-i \"" + tone + "\" -i \"" + tone + "\" -filter_complex \"[0]apad=pad_dur=3[a];[a][1]concat=n=2:v=0:a=1\" \"" + path + "\"");
            Open(path);
            Call(frm, "tiDetectSilence_Click", null, EventArgs.Empty);
            Assert.Equal(2, frm.WaveViewer.lstLabels.Count);
            // The first label must end, and the second start, somewhere inside that silence.
            Assert.InRange(frm.WaveViewer.lstLabels[0].EndMsecs, 2000, 5000);
            Assert.InRange(frm.WaveViewer.lstLabels[1].StartMsecs, 2000, 5000);

            frm.WaveViewer.lstLabels.Clear();
            // The plain tone has no gap, so detection must report that none was found.
            frm.AddFile(tone);
            Call(frm, "tiDetectSilence_Click", null, EventArgs.Empty);
            Assert.Contains("No silence was found !", TestApp.Messages.Last());
        }

        [Fact]
        public void SilenceSplitsAtItsMiddleButAtMostSilenceDurationIn()
        {
            Settings.Default.SilenceDuration = 500;
            // "1" and "3.001" seconds give start 1000, duration 3001 and end 4001. Middle is 1000
            // + min(3001/2, 500) = 1500.
            Silence s = new Silence("1", "3.001");
            Assert.Equal(new[] { 1000, 3001, 4001, 1500 }, new[] { s.Start, s.Duration, s.End, s.Middle });
            Settings.Default.SilenceDuration = 2000;
            // With 2000 allowed, the half duration limits it: 1000 + 1500 = 2500. "1.0" parses
            // like "1".
            Assert.Equal(2500, new Silence("1.0", "3.001").Middle);
        }

        [Fact]
        public void ExistingOutputGetsTheNameTheExistsRuleGives()
        {
            Open(TestApp.MakeTone("ex.wav", 1000));
            GetOutputFilepathsHelper h = frm.GetOutputFilepathsHelper;
            Settings.Default.OutputFilenamePattern = "[FILENAME]_cut";
            string path = Path.Combine(outDir, "ex_cut.mp3");
            Assert.Equal(path, h.GetOutputFilename());
            // A part number adds .partN before the extension.
            Assert.Equal(Path.Combine(outDir, "ex_cut.part2.mp3"), h.GetOutputFilename(2));
            File.WriteAllText(path, "");
            // Both ex_cut.mp3 and ex_cut_1.mp3 now exist, so the numbering rules have to step past
            // 1.
            File.WriteAllText(Path.Combine(outDir, "ex_cut_1.mp3"), "");
            Settings.Default.OutputWhenExists = 1;
            // Rule 1 marks the name with the SKIP prefix instead of changing it.
            Assert.Equal("|||SKIP|||" + path, h.GetOutputFilename());
            Settings.Default.OutputWhenExists = 3;
            // Rule 3 appends the first free counter, _2. Rule 4 prefixes it, and 1_ex_cut.mp3 is
            // still free.
            Assert.Equal(Path.Combine(outDir, "ex_cut_2.mp3"), h.GetOutputFilename());
            Settings.Default.OutputWhenExists = 4;
            Assert.Equal(Path.Combine(outDir, "1_ex_cut.mp3"), h.GetOutputFilename());
            // Without [N] the counter is added at the outer end from the second name on.
            Settings.Default.OutputSuffix = "";
            Settings.Default.OutputPrefix = "";
            Settings.Default.OutputWhenExists = 3;
            // ex_cut.mp3 is taken, so the first counter tried is 2, giving ex_cut2 and 2ex_cut.
            Assert.Equal(Path.Combine(outDir, "ex_cut2.mp3"), h.GetOutputFilename());
            Settings.Default.OutputWhenExists = 4;
            Assert.Equal(Path.Combine(outDir, "2ex_cut.mp3"), h.GetOutputFilename());

            Settings.Default.OutputWhenExists = 2;
            // Rule 2 asks, but with repeat on, the stored answer is used without a dialog: index 1
            // skips and index 0 keeps the path.
            frmOutputFileAsk.OutputFileActionRepeat = true;
            frmOutputFileAsk.RepeatActionIndex = 1;
            Assert.Equal("|||SKIP|||" + path, h.GetOutputFilename());
            frmOutputFileAsk.RepeatActionIndex = 0;
            Assert.Equal(path, h.GetOutputFilename());
            // These are static, so they are reset for later tests.
            frmOutputFileAsk.OutputFileActionRepeat = false;
        }

        [Fact]
        public void AskDialogRenamesToAFreeNameAndRefusesATakenOne()
        {
            Open(TestApp.MakeTone("ask.wav", 1000));
            File.WriteAllText(Path.Combine(outDir, "ask.mp3"), "");
            frmOutputFileAsk f = new frmOutputFileAsk("ask.mp3", outDir, frm);
            // The dialog proposes the first free name, ask_1.mp3.
            Assert.Equal(Path.Combine(outDir, "ask_1.mp3"), f.txtNewFile.Text);
            f.rdRename.Checked = true;
            f.txtNewFile.Text = Path.Combine(outDir, "ask.mp3");
            f.btnOK_Click(null, EventArgs.Empty);
            // Renaming to a name that exists is refused with a message.
            Assert.Contains("Renamed File already exists !", TestApp.Messages.Last());
            f.rdOverwrite.Checked = true;
            f.chkRepeat.Checked = true;
            f.btnOK_Click(null, EventArgs.Empty);
            // Overwrite with repeat keeps the original path and stores index 0 as the answer for
            // later names.
            Assert.Equal(Path.Combine(outDir, "ask.mp3"), f.txtNewFile.Text);
            Assert.True(frmOutputFileAsk.OutputFileActionRepeat && frmOutputFileAsk.RepeatActionIndex == 0);
            frmOutputFileAsk.OutputFileActionRepeat = false;
        }

        [Fact]
        public void NormalizeClipsRaisesTheSavedPeakToFullScale()
        {
            string path = Path.Combine(TestApp.TempDir, "quiet.wav");
            // A -12 dB sine peaks near 0.25, so a peak near 1.0 after saving shows normalizing
            // took place.
            TestApp.FFmpeg("-f lavfi -i \"sine=frequency=440:duration=2\" -af volume=-12dB -ac 2 \"" + path + "\"");
            Open(path);
            Settings.Default.NormalizeClips = true;
            Call(frm, "tsbCut_Click", null, EventArgs.Empty);
            string mp3 = Path.Combine(outDir, "quiet.mp3");
            Assert.InRange(Peak(mp3), 0.9f, 1.05f);
            // Normalizing leaves the 192k bitrate from the default arguments in place.
            Assert.Contains("bit_rate=192", Probe(mp3, "stream=bit_rate"));

            // A 16-bit FLAC stays 16-bit.
            Settings.Default.OutputFileExtension = "flac";
            Settings.Default.Arguments = " -sample_fmt s16 -c:a flac ";
            Call(frm, "tsbCut_Click", null, EventArgs.Empty);
            // The newline makes the match exact, so a variant name beginning with s16 fails.
            Assert.Contains("sample_fmt=s16\n", Probe(Path.Combine(outDir, "quiet.flac"), "stream=sample_fmt"));
        }

        [Fact]
        public void MetadataOfTheSourceIsShownKeptOrReplacedInTheSavedFile()
        {
            string path = Path.Combine(TestApp.TempDir, "tagged.mp3");
            // A value holding '=' and one holding a newline check that tags are split at the first
            // '=' and keep multiple lines.
            TestApp.FFmpeg("-f lavfi -i \"sine=duration=1\" -metadata title=\"a=b\" -metadata comment=\"line1\nline2\" \"" + path + "\"");
            Open(path);
            Assert.Contains(frm.dtMetadata.Rows.Cast<System.Data.DataRow>(), r => (string)r["tagname"] == "title" && (string)r["tagvalue"] == "a=b");
            Assert.Contains(frm.dtMetadata.Rows.Cast<System.Data.DataRow>(), r => (string)r["tagname"] == "comment" && (string)r["tagvalue"] == "line1\nline2");
            // A first tag with an empty value is a tag of its own.
            string meta = Path.Combine(TestApp.TempDir, "meta.txt"), mka = Path.Combine(TestApp.TempDir, "empty-title.mka");
            File.WriteAllText(meta, ";FFMETADATA1\ntitle=\nartist=Zed\n");
            TestApp.FFmpeg("-f lavfi -i \"sine=duration=1\" -i \"" + meta + "\" -map 0 -map_metadata 1 \"" + mka + "\"");
            // Artist must still be read even though an empty title comes first.
            Assert.Contains(new FFMpegMetadata(mka, frm).Metadata, m => m.Key == "ARTIST" && m.Value == "Zed");

            frmMetadata fm = new frmMetadata(frm);
            fm.chkKeepSameMetadata.Checked = true;
            fm.cmbAlbumArt.SelectedIndex = 1;
            fm.btnOK_Click(null, EventArgs.Empty);
            // Album art choice 1 turns KeepAlbumArt off.
            Assert.False(frm.KeepAlbumArt);
            // Each save gets its own pattern, so it writes a new file and never meets the rule for
            // existing files.
            Settings.Default.OutputFilenamePattern = "[FILENAME]_kept";
            Call(frm, "tsbCut_Click", null, EventArgs.Empty);
            Assert.Contains("TAG:title=a=b", Probe(Path.Combine(outDir, "tagged_kept.mp3"), "format_tags"));

            frm.KeepSameMetadata = false;
            // Row 0 may be any tag, so the check looks only for =edited.
            frm.dtMetadata.Rows[0]["tagvalue"] = "edited";
            Settings.Default.OutputFilenamePattern = "[FILENAME]_edited";
            Call(frm, "tsbCut_Click", null, EventArgs.Empty);
            Assert.Contains("=edited", Probe(Path.Combine(outDir, "tagged_edited.mp3"), "format_tags"));
        }

        [Fact]
        public void MetadataGridSortedByTheUserTakesNewEditedAndRemovedTags()
        {
            string path = Path.Combine(TestApp.TempDir, "sorted.mp3");
            TestApp.FFmpeg("-f lavfi -i \"sine=duration=1\" -metadata title=Zeta -metadata artist=Alpha \"" + path + "\"");
            Open(path);
            frmMetadata fm = new frmMetadata(frm);
            // Shown so the grid can enter edit mode as it does for a user.
            fm.Show(frm);
            DataGridView g = fm.dgMetadata;
            // A cell typed in and left with Tab, as the keys do it.
            Action<int, int, string> type = (row, col, text) =>
            {
                g.CurrentCell = g.Rows[row].Cells[col];
                g.BeginEdit(true);
                g.EditingControl.Text = text;
                g.NotifyCurrentCellDirty(true);
                // Tab ends the edit, which commits the typed value to the cell.
                Call(g, "ProcessTabKey", Keys.Tab);
            };
            // A click on the Tag Name header, then a new tag, an edited one and a removed one.
            Call(g, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(0, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
            // The empty row at the end, where a new tag is typed.
            int added = g.NewRowIndex;
            type(added, 0, "genre");
            type(added, 1, "Rock");
            Func<string, int> row = name => g.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == name).Index;
            type(row("title"), 1, "Edited");
            // An emptied tag name removes the tag, so Alpha must be gone from the saved file.
            type(row("artist"), 0, "");
            fm.btnOK_Click(null, EventArgs.Empty);
            fm.Dispose();
            Call(frm, "tsbCut_Click", null, EventArgs.Empty);
            string tags = Probe(Path.Combine(outDir, "sorted.mp3"), "format_tags");
            Assert.Contains("TAG:genre=Rock", tags);
            Assert.Contains("TAG:title=Edited", tags);
            Assert.DoesNotContain("Alpha", tags);
        }

        [Fact]
        public void OptionsKeepTheChosenHistoryFolderAndATempPathWithASeparator()
        {
            // No file is opened in this window.
            frm = TestApp.NewMainWindow();
            string other = Directory.CreateDirectory(Path.Combine(outDir, "other")).FullName;
            Settings.Default.OutFolder1 = other;
            Settings.Default.OutFolder2 = outDir;
            // The history folders and the index the options window loads. After OK the index must
            // still point at outDir in the combo.
            Settings.Default.OutputFolderIndex = 6;
            frmOptions fo = new frmOptions(frm);
            Call(fo, "frmOptions_Load", null, EventArgs.Empty);
            ((System.Windows.Forms.TextBox)Field(fo, "txtTempPath")).Text = outDir;
            Call(fo, "btnOK_Click", null, EventArgs.Empty);
            Assert.Equal(outDir, Settings.Default.OutputFolder);
            Assert.Equal(outDir, fo.cmbOutputFolder.Items[Settings.Default.OutputFolderIndex]);
            Assert.Equal(outDir + Path.DirectorySeparatorChar, Settings.Default.TempPath);

            // With no file open, the audio's folder is no folder to open.
            fo.cmbOutputFolder.SelectedIndex = 0;
            Call(fo, "btnOpenOutputFolder_Click", null, EventArgs.Empty);
            Assert.Equal("Please specify a valid Output Folder !", TestApp.Messages.Last());
        }
    }
}
