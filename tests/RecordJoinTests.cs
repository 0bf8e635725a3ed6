/*
 * Runs recording, joining, importing and mixing in-process against a main window, checking
 * lengths, labels, undo and levels in the result. Record drives the recording form for about a
 * given time, and Peak reads the loudest sample of the 32-bit working file between two times. The
 * join dialog is used in its three modes: a new joined document, an import at the caret and a mix
 * into the selection. Click and Field reach private handlers and controls by reflection. Each test
 * creates and disposes its own main window.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SimpleMP3Cutter.Tests
{
    public class RecordJoinTests
    {
        /// <summary>
        /// Invokes a handler, public or not, with a null sender and empty arguments.
        /// </summary>
        static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>
        /// Records through the stand-in for about msecs (or until the form stops the take itself).
        /// </summary>
        static frmRecordAudio Record(frmMain frm, int msecs, int maxMsecs = -1, string bits = null)
        {
            // Shown modelessly, so TestApp.Pump can let capture run while the test waits.
            frmRecordAudio rec = new frmRecordAudio(frm);
            rec.Show(frm);
            if (bits != null) Field<ComboBox>(rec, "cmbBits").SelectedItem = bits;
            if (maxMsecs > 0)
            {
                Field<CheckBox>(rec, "chkMaxRecordingTime").Checked = true;
                // The limit is typed as text, in the form the time control shows.
                rec.tudMaxRecordingTime.Text = TimeUpDownControl.MsecsToString(maxMsecs);
            }
            Click(rec, "tsbRecord_Click");
            // Messages are pumped for the given time so that recording and its callbacks can run.
            TestApp.Pump(msecs);
            // When the maximum time has already stopped the take, it is not stopped again.
            if (rec.MicrophoneHelper.recordingState == RecordingState.Recording) rec.tsbStop_Click(null, null);
            return rec;
        }

        /// <summary>
        /// The peak of a 32-bit clip (the working format) between two times, 0..1.
        /// </summary>
        static float Peak(string wav, int fromMsecs, int toMsecs)
        {
            using (NAudio.Wave.WaveFileReader r = new NAudio.Wave.WaveFileReader(wav))
            {
                // Bytes per millisecond, by integer division: 44100 Hz stereo 32-bit gives 352800
                // / 1000 = 352.
                int bpms = r.WaveFormat.AverageBytesPerSecond / 1000;
                byte[] b = new byte[(toMsecs - fromMsecs) * bpms];
                r.Position = fromMsecs * bpms;
                int n = r.Read(b, 0, b.Length);
                float peak = 0;
                // Each 4-byte sample is divided by 2^31 to scale it to -1..1. The loop stops
                // before a partial sample at the end of a short read.
                for (int i = 0; i + 4 <= n; i += 4) peak = Math.Max(peak, Math.Abs(BitConverter.ToInt32(b, i) / 2147483648f));
                return peak;
            }
        }

        static frmMain Open(string file)
        {
            frmMain frm = TestApp.NewMainWindow();
            frm.AddFile(file);
            return frm;
        }

        [Fact]
        public void TakeInsertedAtAPositionLengthensTheClipAndOneUndoRemovesIt()
        {
            frmMain frm = Open(TestApp.MakeTone("rec3s.wav", 3000));
            frmRecordAudio rec = Record(frm, 2000);
            // Record stopped the take itself after 2 s.
            Assert.Equal(RecordingState.Stopped, rec.MicrophoneHelper.recordingState);
            // The recorded time is under ten seconds.
            Assert.StartsWith("00:00:0", rec.lblRecordingTime.Text);
            Click(rec, "tsbPlayRec_Click");
            TestApp.Pump(3000);
            // When playback ends, the play button's Tag is back to Play.
            Assert.Equal("Play", Field<ToolStripButton>(rec, "tsbPlayRec").Tag);
            // The recording form plays without the main window's output device.
            Assert.Null(frm.SoundOutput);
            // Played again and closed while playing: no device is left calling back, even once
            // the replaced ones are finalized.
            Click(rec, "tsbPlayRec_Click");
            TestApp.Pump(500);
            // The take is inserted at 1 s of the 3 s clip.
            rec.tudPosition.Text = "00:00:01.000";
            Click(rec, "btnOK_Click");
            rec.Close();
            Assert.Null(frm.SoundOutput);
            GC.Collect();
            // Forces the finalizers of the replaced devices to run, and the pump below lets any
            // late callback arrive before the checks.
            GC.WaitForPendingFinalizers();
            TestApp.Pump(500);
            // 3000 ms plus a take of about 2000 ms, with room for timing slack.
            Assert.InRange(frm.WaveViewer.MSecsLength, 4800, 5300);
            Assert.Single(frm.WaveViewer.UndoManager.UndoActions);
            frm.WaveViewer.UndoManager.UndoAction(0);
            // The single undo removes the whole take.
            Assert.Equal(3000, frm.WaveViewer.MSecsLength);
            frm.Dispose();
        }

        [Fact]
        public void MaximumTimeStopsTheTakeThereAndOnlyThatMuchIsInserted()
        {
            frmMain frm = TestApp.NewMainWindow();
            // 24-bit stereo blocks are 6 bytes: the capped copy must read whole blocks.
            frmRecordAudio rec = Record(frm, 2500, 1000, "24");
            Assert.Equal(RecordingState.Stopped, rec.MicrophoneHelper.recordingState);
            Assert.Equal("00:00:00.000", rec.lblRemainingTime.Text);
            Click(rec, "btnOK_Click");
            // Only about the 1000 ms allowed by the limit reaches the document.
            Assert.InRange(frm.WaveViewer.MSecsLength, 990, 1010);
            // A take inserted with no file open starts a new document and shows its waveform.
            Assert.True(frm.CompleteWaveForm.Visible);
            // Saved like any other document, with no tags.
            Properties.Settings.Default.DoWhenDoneIndex = 4;
            Click(frm, "tsbCut_Click");
            // The save is written beside the document's path with the extension from the settings.
            string saved = Path.ChangeExtension(frm.OriginalFilepath, Properties.Settings.Default.OutputFileExtension);
            Assert.InRange(TestApp.ProbeMsecs(saved), 950, 1100);
            rec.Dispose();
            frm.Dispose();
        }

        [Fact]
        public void TakeMixedAtAPositionOrLabelKeepsTheLength()
        {
            frmMain frm = Open(TestApp.MakeTone("mixrec.wav", 3000));
            // A label from 500 to 900 gives the label mix a target.
            frm.WaveViewer.AddLabel(500, 900, "a", "");
            frmRecordAudio rec = Record(frm, 1000);
            // Level before mixing, in the stretch where the take lands from 1 s.
            float before = Peak(frm.WaveViewer.ActiveFile, 1000, 1900);
            rec.rdMixPosition.Checked = true;
            rec.tudPosition.Text = "00:00:01.000";
            Click(rec, "btnOK_Click");
            Assert.Equal(3000, frm.WaveViewer.MSecsLength);
            // Mixing adds to the existing sound, so the peak rises while the length stays 3000.
            Assert.True(Peak(frm.WaveViewer.ActiveFile, 1000, 1900) > before + 0.1f);
            rec.rdMixLabel.Checked = true;
            Click(rec, "btnOK_Click");
            Assert.Equal(3000, frm.WaveViewer.MSecsLength);
            // One undo action per mix, two in all.
            Assert.Equal(2, frm.WaveViewer.UndoManager.UndoActions.Count);
            rec.Dispose();
            frm.Dispose();
        }

        [Fact]
        public void RecordWithoutDeviceOrWithABadRateGivesMessages()
        {
            frmMain frm = TestApp.NewMainWindow();
            frmRecordAudio rec = new frmRecordAudio(frm);
            rec.Show(frm);
            TestApp.Messages.Clear();
            // A rate that is not a number makes the format invalid.
            Field<ComboBox>(rec, "cmbSamplingRate").Text = "abc";
            Click(rec, "tsbRecord_Click");
            rec.cmbMicrophone.SelectedIndex = -1;
            Click(rec, "tsbRecord_Click");
            // Lets both message boxes show and be captured.
            TestApp.Pump(300);
            Assert.Contains(TestApp.Messages, m => m.Contains("Invalid Recording Format !"));
            Assert.Contains(TestApp.Messages, m => m.Contains("Please specify a recording device first !"));
            Assert.Equal(RecordingState.Stopped, rec.MicrophoneHelper.recordingState);
            rec.Dispose();
            frm.Dispose();
        }

        [Fact]
        public void JoinOpensTheFirstFileAndAppendsTheRestWithALabelEach()
        {
            frmMain frm = TestApp.NewMainWindow();
            string first = TestApp.MakeTone("join1.mp3", 1000);
            frmJoinAudio j = new frmJoinAudio(frm.WaveViewer, frmJoinAudio.JoinAudioModeEnum.JoinExplicit);
            TestApp.Messages.Clear();
            // OK on an empty list only reports that a file is needed.
            j.btnOK_Click(null, null);
            TestApp.Pump(200);
            Assert.Contains(TestApp.Messages, m => m.Contains("Please open a Media File first !"));
            j.AddFile(first);
            j.AddFile(TestApp.MakeTone("join2.wav", 2000, 22050, 1));
            // The total is the sum of the durations, 1 s + 2 s.
            Assert.Contains("00:00:03", j.lblTotal.Text);
            j.btnOK_Click(null, null);
            // The joined length may differ slightly from the 3000 ms sum.
            Assert.InRange(frm.WaveViewer.MSecsLength, 2950, 3080);
            Assert.Equal(new[] { "join1", "join2" }, frm.WaveViewer.lstLabels.Select(l => l.txtLabel.Text));
            // join1 covers 0 to 1000 and join2 runs from 1000 to the end of the document.
            Assert.Equal(new[] { 0, 1000, 1000, frm.WaveViewer.MSecsLength }, frm.WaveViewer.lstLabels.SelectMany(l => new[] { l.StartMsecs, l.EndMsecs }));
            // The first file of the list is the one opened; the rest are appended to it.
            Assert.Equal(first, frm.FirstJoinFile);
            frm.Dispose();
        }

        [Fact]
        public void ImportAtTheCaretInsertsTheFilesWithLabelsAndUndoRemovesThem()
        {
            frmMain frm = Open(TestApp.MakeTone("base.wav", 2000));
            // The caret is at 1000 ms, where the files are inserted.
            frm.WaveViewer.SelectMsecs(1000, 1001);
            frmJoinAudio j = new frmJoinAudio(frm.WaveViewer, frmJoinAudio.JoinAudioModeEnum.Normal);
            j.AddFile(TestApp.MakeTone("imp1.wav", 500));
            j.AddFile(TestApp.MakeTone("imp2.ogg", 1000));
            j.btnOK_Click(null, null);
            Assert.Equal(DialogResult.OK, j.DialogResult);
            // The paths are read from the dialog's rows and inserted together with the dialog's
            // labels.
            frm.ImportFile(j.dt.Rows.Cast<System.Data.DataRow>().Select(r => r["fullpath"].ToString()).ToArray(), j.labels);
            // 2000 + 500 + 1000 = 3500, within the slack.
            Assert.InRange(frm.WaveViewer.MSecsLength, 3490, 3530);
            // The second file starts after the first: 1000 + 500 = 1500.
            Assert.Equal(new[] { 1000, 1500 }, frm.WaveViewer.lstLabels.Select(l => l.StartMsecs));
            frm.WaveViewer.UndoManager.UndoAction(0);
            // One undo removes both inserted files.
            Assert.Equal(2000, frm.WaveViewer.MSecsLength);

            // A file that does not convert stops the import, and nothing is inserted.
            string bad = Path.Combine(TestApp.TempDir, "bad.mp3");
            File.WriteAllText(bad, "not audio");
            Timer t = new Timer() { Interval = 100 };
            // Closes the error form that the failed conversion shows.
            t.Tick += (s, e) => { foreach (frmError f in Application.OpenForms.OfType<frmError>().ToList()) f.Close(); };
            t.Start();
            // The failed import returns a single -1 rather than positions.
            Assert.Equal(new[] { -1 }, frm.ImportFile(new[] { TestApp.MakeTone("imp3.wav", 500), bad }));
            t.Stop();
            Assert.Equal(2000, frm.WaveViewer.MSecsLength);
            frm.Dispose();
        }

        [Fact]
        public void PlaylistsAndFoldersAddTheirAudioFilesOnly()
        {
            frmMain frm = TestApp.NewMainWindow();
            string dir = Path.Combine(TestApp.TempDir, "lists");
            Directory.CreateDirectory(dir);
            TestApp.MakeTone("lists/a.wav", 300);
            TestApp.MakeTone("lists/b.mp3", 300);
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "x");
            // Shows a quoted name, an absolute path, a text file and a missing file; only the two
            // audio files that exist are kept.
            File.WriteAllText(Path.Combine(dir, "l.m3u"), "#EXTM3U\n\"a.wav\"\n" + Path.Combine(dir, "b.mp3") + "\nnotes.txt\nmissing.wav\n");
            // The address entry is skipped.
            File.WriteAllText(Path.Combine(dir, "l.pls"), "[playlist]\r\nFile1=a.wav\r\nFile2=http://x.example/s.mp3\r\nFile3=b.mp3\r\n");
            File.WriteAllText(Path.Combine(dir, "l.xspf"), "<playlist xmlns=\"http://xspf.org/ns/0/\"><trackList><track><location>a.wav</location></track><track><location>b.mp3</location></track></trackList></playlist>");
            File.WriteAllText(Path.Combine(dir, "l.asx"), "<asx version=\"3.0\"><entry><ref href=\"a.wav\"/></entry><entry><ref href=\"b.mp3\"/></entry></asx>");
            foreach (string list in new[] { "l.m3u", "l.pls", "l.xspf", "l.asx" })
            {
                frmJoinAudio j = new frmJoinAudio(frm.WaveViewer, frmJoinAudio.JoinAudioModeEnum.JoinExplicit);
                ImportListHelper.ImportList(Path.Combine(dir, list), j);
                // Each list format gives the same two files in the same order.
                Assert.Equal(new[] { "a.wav", "b.mp3" }, j.dt.Rows.Cast<System.Data.DataRow>().Select(r => r["filename"].ToString()));
            }
            frmJoinAudio jf = new frmJoinAudio(frm.WaveViewer, frmJoinAudio.JoinAudioModeEnum.JoinExplicit);
            jf.AddFolder(dir);
            // The text file and the four playlists in the folder are not added.
            Assert.Equal(2, jf.dt.Rows.Count);
            TestApp.Messages.Clear();
            jf.AddFile(Path.Combine(dir, "notes.txt"));
            TestApp.Pump(200);
            Assert.Equal(2, jf.dt.Rows.Count);
            // A file with no readable duration is refused with a message and no row.
            Assert.Contains(TestApp.Messages, m => m.Contains("Error could not find Duration of Media File !"));
            frm.Dispose();
        }

        [Fact]
        public void SortingAndMovingReorderTheList()
        {
            frmMain frm = TestApp.NewMainWindow();
            frmJoinAudio j = new frmJoinAudio(frm.WaveViewer, frmJoinAudio.JoinAudioModeEnum.JoinExplicit);
            j.AddFile(TestApp.MakeTone("s2.wav", 2000));
            j.AddFile(TestApp.MakeTone("s1.wav", 1000, 8000));
            // Durations 2000, 1000 and 3000 ms; sample rates 8000, 22050 and the tone's default
            // rate for s2.
            j.AddFile(TestApp.MakeTone("s3.wav", 3000, 22050));
            Func<string> order = () => string.Join(",", j.dt.Rows.Cast<System.Data.DataRow>().Select(r => r["filename"].ToString()));
            j.cmbSort.SelectedIndex = 2; // duration
            j.btnSort_Click(null, null);
            Assert.Equal("s1.wav,s2.wav,s3.wav", order());
            j.cmbSort.SelectedIndex = 5; // sampling rate, numbers not text
            j.chkSortDescending.Checked = true;
            j.btnSort_Click(null, null);
            Assert.Equal("s2.wav,s3.wav,s1.wav", order());
            // Moving row 2 up swaps it with row 1: s2,s3,s1 becomes s2,s1,s3.
            j.MoveRow(2, -1);
            // The first row cannot move up, so the order stays the same.
            j.MoveRow(0, -1);
            Assert.Equal("s2.wav,s1.wav,s3.wav", order());
            frm.Dispose();
        }

        [Fact]
        public void MixingKeepsTheLengthRaisesTheLevelAndOneUndoRestores()
        {
            frmMain frm = Open(TestApp.MakeTone("mixbase.wav", 3000));
            string before = frm.WaveViewer.ActiveFile;
            // Level inside the selection that will be mixed into.
            float level = Peak(before, 1100, 1900);
            frm.WaveViewer.SelectMsecs(1000, 1999);
            frmJoinAudio j = new frmJoinAudio(frm.WaveViewer, frmJoinAudio.JoinAudioModeEnum.ImportMix);
            j.AddFile(TestApp.MakeTone("mixin1.wav", 3000));
            // An 880 Hz, 22050 Hz mono MP3 mixed with a WAV, so the mix must convert its inputs.
            j.AddFile(TestApp.MakeTone("mixin2.mp3", 3000, 22050, 1, 880));
            j.btnOK_Click(null, null);
            Assert.Equal(3000, frm.WaveViewer.MSecsLength);
            // Inside the selection the level rises.
            Assert.True(Peak(frm.WaveViewer.ActiveFile, 1100, 1900) > level + 0.05f);
            // Outside the selection the level is unchanged, to three decimals.
            Assert.Equal(level, Peak(frm.WaveViewer.ActiveFile, 2100, 2900), 3);
            Assert.Single(frm.WaveViewer.UndoManager.UndoActions);
            frm.WaveViewer.UndoManager.UndoAction(0);
            // Undo goes back to the very file that was active before the mix.
            Assert.Equal(before, frm.WaveViewer.ActiveFile);
            frm.Dispose();
        }
    }
}
