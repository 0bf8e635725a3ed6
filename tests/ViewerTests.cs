/*
 * Tests the editor's main window by loading a generated 3-second stereo tone into it and then
 * calling its handlers directly. Private handlers are reached through reflection. The tests pump
 * the message loop so timers, playback and dialogs get time to run, then check the waveform
 * viewer's lengths, selections and raw sample bytes along with the state of the form's controls.
 * Samples reads raw bytes from any WAV at millisecond offsets, so edited audio can be compared
 * byte for byte with the source. Static settings such as the undo limit and playback speed are
 * changed inside try/finally and restored afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SimpleMP3Cutter.Tests
{
    /// <summary>
    /// Every test builds its own window through Open and disposes each window it created before it
    /// returns.
    /// </summary>
    public class ViewerTests
    {
        /// <summary>
        /// A main window holding a 3-second stereo tone, opened as File > Open does.
        /// </summary>
        static frmMain Open(out Custom4dotsWaveViewer v, int msecs = 3000)
        {
            frmMain frm = TestApp.NewMainWindow();
            frm.AddFile(TestApp.MakeTone("tone" + msecs + ".wav", msecs));
            // Lets queued window messages run after the load, before the viewer and its properties
            // are read.
            TestApp.Pump();
            v = frm.WaveViewer;
            return frm;
        }

        /// <summary>
        /// Finds a handler by name, public or not, and calls it with a null sender and either the
        /// given args or EventArgs.Empty. A misspelled name makes GetMethod return null, so the
        /// test fails when Invoke is called on it.
        /// </summary>
        static void Handler(frmMain frm, string name, EventArgs e = null)
        {
            typeof(frmMain).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(frm, new object[] { null, e ?? EventArgs.Empty });
        }

        /// <summary>
        /// The sample bytes of a working WAV (48 kHz) from msecs start, count msecs long.
        /// </summary>
        static byte[] Samples(string wav, int start, int count = 100000)
        {
            using (NAudio.Wave.WaveFileReader r = new NAudio.Wave.WaveFileReader(wav))
            {
                // Bytes per millisecond at 48 kHz: 48 frames times the frame size. At 16-bit
                // stereo (BlockAlign 4) that is 192, so start 1000 seeks to byte 192000 and count
                // 500 reads 96000 bytes.
                int bpms = 48 * r.WaveFormat.BlockAlign;
                // Clamped to the bytes left after start, so the default count reads to the end of
                // the data.
                byte[] b = new byte[Math.Min(count * bpms, r.Length - start * bpms)];
                r.Position = start * bpms;
                r.Read(b, 0, b.Length);
                return b;
            }
        }

        [Fact]
        public void OpeningAFileConvertsDrawsAndEnablesTheEditor()
        {
            frmMain frm = Open(out Custom4dotsWaveViewer v);
            Assert.InRange(v.MSecsLength, 2995, 3005);
            Assert.Equal("00:00:03.000", frm.mskDuration.Text);
            Assert.Equal(2, v.WaveFormat.Channels);
            // The working copy keeps the source's channels but takes its bit depth from the
            // settings, and bytesPerSample holds a whole frame rather than one channel's sample.
            Assert.Equal(Properties.Settings.Default.DefaultWorkingBitsPerSample, v.WaveFormat.BitsPerSample);
            Assert.Equal(v.WaveFormat.BlockAlign, v.bytesPerSample);
            // On open the wave is fitted to the control, which allows up to two pixels of
            // rounding.
            Assert.InRange(v.WaveWidth, v.Width - 2, v.Width);
            Assert.True(frm.fplWaveform.Visible && frm.CompleteWaveForm.Visible);
            Assert.Single(v.WaveItems);
            frm.Dispose();
        }

        [Fact]
        public void AnUnreadableFileShowsFFmpegsErrorAndLeavesTheEditorEmpty()
        {
            frmMain frm = Open(out Custom4dotsWaveViewer v);
            string bad = Path.Combine(TestApp.TempDir, "text.mp3");
            File.WriteAllText(bad, "not audio");
            string shown = null;
            // This Forms timer ticks on the UI thread, so it fires while AddFile is pumping
            // messages for the error dialog. Each tick saves the dialog's details text and closes
            // every open frmError.
            Timer t = new Timer() { Interval = 100 };
            t.Tick += (s, e) => { foreach (frmError f in Application.OpenForms.OfType<frmError>().ToList()) { shown = f.txtDetails.Text; f.Close(); } };
            t.Start();
            frm.AddFile(bad);
            t.Stop();
            Assert.False(string.IsNullOrEmpty(shown));
            // The tone that was open before is gone too. After the failed open the waveform panel
            // is hidden and undo is disabled.
            Assert.False(frm.fplWaveform.Visible);
            Assert.False(frm.tsiUndo.Enabled);
            frm.Dispose();
        }

        [Fact]
        public void PlayMovesTheLinePagesForwardAndStopResets()
        {
            frmMain frm = Open(out Custom4dotsWaveViewer v);
            // If each zoom doubles the width, three steps make the wave about 8 view widths wide.
            // After 1500 of 3000 ms the line is then near 4 widths in, so the scroll bar must have
            // paged.
            v.ZoomIn(0); v.ZoomIn(0); v.ZoomIn(0);
            Handler(frm, "tsbPlayPreview_Click");
            TestApp.Pump(1500);
            Assert.Equal(frmMain.PlayerStateEnum.Playing, frm.PlayerState);
            // The wide range allows for playback start-up delay and for how long the pump actually
            // ran.
            Assert.InRange(frm.msPosition.Value, 900, 1600);
            Assert.True(frm.HScrollBar.Value > 0);
            // lblTime is private, so it is read by reflection. Its text shows the position and the
            // total separated by " / ".
            Assert.Contains(" / ", ((Label)typeof(frmMain).GetField("lblTime", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm)).Text);
            frm.tsbStop_Click(null, null);
            Assert.Equal(frmMain.PlayerStateEnum.Stopped, frm.PlayerState);
            Assert.Equal(frm.msPosition.Minimum, frm.msPosition.Value);
            frm.Dispose();
        }
    
        [Fact]
        public void ClosingAPlayingFileStopsItsPlayback()
        {
            frmMain frm = Open(out Custom4dotsWaveViewer v);
            Handler(frm, "tsbPlayPreview_Click");
            TestApp.Pump(300);
            Handler(frm, "closeToolStripMenuItem_Click");
            TestApp.Pump(100);
            // This position is read after the close has had time to act. If it stays the same 300
            // ms later, nothing is still moving the slider.
            int position = frm.msPosition.Value;
            TestApp.Pump(300);
            Assert.Equal(frmMain.PlayerStateEnum.Stopped, frm.PlayerState);
            Assert.Equal(position, frm.msPosition.Value);
            Assert.Null(frm.SoundOutput);
            frm.Dispose();
        }

        [Fact]
        public void ResizeCloseRevertAndNewWindow()
        {
            frmMain frm = Open(out Custom4dotsWaveViewer v);
            frm.Width -= 200;
            TestApp.Pump();
            Assert.Equal(frm.fplWaveform.Width, v.Width);
            // The scroll bar's maximum is the last pixel column of the whole wave.
            Assert.Equal(v.WaveWidth - 1, frm.HScrollBar.Maximum);
            string original = frm.Filepath;
            // Edits change the working copy, not Filepath. Opening Filepath again therefore
            // reverts to the full 3-second original.
            v.Delete(false, false, true, false, 0, 999);
            Assert.Equal(original, frm.Filepath);
            frm.AddFile(frm.Filepath);
            Assert.InRange(v.MSecsLength, 2995, 3005);
            Handler(frm, "closeToolStripMenuItem_Click");
            Assert.False(frm.fplWaveform.Visible);
            // OpenedfrmMainForms is static and shared by all windows. A new window adds one entry
            // and starts with no file.
            int n = frmMain.OpenedfrmMainForms.Count;
            Handler(frm, "tiNewWindow_Click");
            frmMain second = frmMain.OpenedfrmMainForms.Last();
            Assert.Equal(n + 1, frmMain.OpenedfrmMainForms.Count);
            Assert.False(second.fplWaveform.Visible);
            second.Dispose();
            frm.Dispose();
        }

        [Fact]
        public void ConversionsRoundTripAndStayOnWholeFrames()
        {
            frmMain frm = Open(out Custom4dotsWaveViewer v);
            // 7.5 checks that a fractional samples-per-pixel ratio keeps the same rules.
            foreach (decimal spp in new[] { 128m, 1000m, 7.5m })
            {
                v.SamplesPerPixel = spp;
                foreach (int ms in new[] { 0, 1, 999, 1234, 2999 })
                {
                    int px = v.PixelsFromMSecs(ms);
                    // Pixels map back to the first millisecond of their column, so the round trip
                    // never moves forward and converting again lands on the same pixel.
                    Assert.True(v.MSecsFromPixels(px) <= ms);
                    Assert.Equal(px, v.PixelsFromMSecs(v.MSecsFromPixels(px)));
                    Assert.Equal(0, v.BytesIndexFromMsecs(ms) % v.WaveFormat.BlockAlign);
                    // The byte index is always a whole frame. For example, 1234 ms at BlockAlign 4
                    // is 1234 × 48 × 4 = 236928.
                    Assert.Equal((long)ms * 48 * v.WaveFormat.BlockAlign, v.BytesIndexFromMsecs(ms));
                }
            }
            // Times outside the file clamp to 0 and to WaveLength.
            Assert.Equal(0, v.BytesIndexFromMsecs(-5));
            Assert.Equal(v.WaveLength, v.BytesIndexFromMsecs(99999));
            frm.Dispose();
        }

        [Fact]
        public void SelectingByMouseHandlesBoxesAndMenus()
        {
            frmMain frm = Open(out Custom4dotsWaveViewer v);
            v.WaveViewer_MouseDown(new System.Drawing.Point(v.PixelsFromMSecs(1000), 5));
            // A click without a drag leaves a 1 ms caret selection.
            Assert.Equal(v.StartMsecs + 1, v.EndMsecs);
            v.WaveViewer_MouseMove(new System.Drawing.Point(v.PixelsFromMSecs(2000), 5), null);
            v.WaveViewer_MouseUp(null);
            Assert.InRange(v.StartMsecs, 990, 1010);
            Assert.InRange(v.EndMsecs, 1990, 2010);
            Assert.Equal(TimeUpDownControl.MsecsToString(v.EndMsecs), frm.mskEnd.Text);
            int start = v.StartMsecs;
            // The press grabs the current end edge. Dragging it before the start makes it the new
            // start, and the old start becomes the end.
            v.WaveViewer_MouseDown(new System.Drawing.Point(v.EndPixels, 0));
            v.WaveViewer_MouseMove(new System.Drawing.Point(v.PixelsFromMSecs(500), 0), null);
            v.WaveViewer_MouseUp(null);
            Assert.InRange(v.StartMsecs, 490, 510);
            Assert.Equal(start, v.EndMsecs);
            frm.mskStart.Text = "00:00:00.250";
            // Text typed into the start box takes effect only when its Validating handler runs.
            Handler(frm, "mskStart_Validating", new System.ComponentModel.CancelEventArgs());
            Assert.Equal(250, v.StartMsecs);
            // Out-of-range bounds clamp to 0 and to MSecsLength - 1, and the end box follows.
            v.SelectMsecs(-500, 99999);
            Assert.Equal(0, v.StartMsecs);
            Assert.Equal(v.MSecsLength - 1, v.EndMsecs);
            Assert.Equal(TimeUpDownControl.MsecsToString(v.MSecsLength - 1), frm.mskEnd.Text);
            Handler(frm, "tsiClearSelection_Click");
            Assert.Equal(v.StartMsecs + 1, v.EndMsecs);
            // GoTo places the caret as a 1 ms selection, like a plain click.
            v.GoTo(2500);
            Assert.Equal(2500, v.StartMsecs);
            Assert.Equal(2501, v.EndMsecs);
            // Extends the selection back to 0 and keeps its end.
            Handler(frm, "trackStartToCursorToolStripMenuItem_Click");
            Assert.Equal(0, v.StartMsecs);
            Assert.Equal(2501, v.EndMsecs);
            frm.Dispose();
        }

        [Fact]
        public void ZoomingAndTheZoomTool()
        {
            frmMain frm = Open(out Custom4dotsWaveViewer v);
            int fit = v.WaveWidth;
            Handler(frm, "btnZoomIn_Click");
            // One zoom step doubles the width, give or take rounding.
            Assert.InRange(v.WaveWidth, 2 * fit - 2, 2 * fit + 2);
            Assert.Equal(v.WaveWidth - 1, frm.HScrollBar.Maximum);
            Handler(frm, "btnZoomIn_Click");
            Handler(frm, "btnZoomOut_Click");
            // Each step keeps the middle of the view.
            Assert.InRange(v.MSecsFromPixels(frm.HScrollBar.Value + v.Width / 2), 1490, 1510);
            Handler(frm, "btnZoomOut_Click");
            Assert.InRange(v.WaveWidth, fit - 1, fit + 1);
            Handler(frm, "btnZoomNormal_Click");
            // Normal zoom is 128 samples per pixel.
            Assert.Equal(128m, v.SamplesPerPixel);
            v.SelectMsecs(1000, 1499);
            Handler(frm, "btnFitSelection_Click");
            Assert.Equal(v.PixelsFromMSecs(1000), frm.HScrollBar.Value);
            // Fit-selection makes 1000–1499 fill the view.
            Assert.InRange(v.PixelsFromMSecs(1499) - frm.HScrollBar.Value, v.Width - 2, v.Width);
            Handler(frm, "expandViewRightToolStripMenuItem_Click");
            Assert.InRange(v.MSecsFromPixels(frm.HScrollBar.Value + v.Width), 2490, 2510);
            // The menu item and the checkbox both show the zoom tool's state.
            Handler(frm, "zoomToolToolStripMenuItem_Click");
            Assert.True(frm.chkZoomTool.Checked);
            Assert.True(((ToolStripMenuItem)typeof(frmMain).GetField("zoomToolToolStripMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm)).Checked);
            Handler(frm, "btnFitScreen_Click");
            // With the zoom tool on, dragging from 1000 to 2000 ms zooms the view so its left edge
            // sits near 1000 ms, instead of making a selection.
            v.WaveViewer_MouseDown(new System.Drawing.Point(v.PixelsFromMSecs(1000), 0));
            v.WaveViewer_MouseMove(new System.Drawing.Point(v.PixelsFromMSecs(2000), 0), null);
            v.WaveViewer_MouseUp(null);
            Assert.InRange(v.MSecsFromPixels(frm.HScrollBar.Value), 990, 1010);
            frm.Dispose();
        }

        [Fact]
        public void DeleteShortensAndUndoRedoRestore()
        {
            frmMain frm = Open(out Custom4dotsWaveViewer v);
            string before = v.ActiveFile;
            int len = v.MSecsLength;
            v.SelectMsecs(1000, 1999);
            Handler(frm, "tsiDelete_Click");
            Assert.Equal(len - 1000, v.MSecsLength);
            Assert.Equal(len - 1000, frm.DurationMsecs);
            // What followed the deleted second now starts 1000 ms earlier: source 2000 ms equals
            // new 1000 ms.
            Assert.Equal(Samples(before, 2000, 500), Samples(v.ActiveFile, 1000, 500));
            // The undo label shows the inclusive end, 1.999, not 2.000.
            Assert.Equal("Delete 00:00:01.000 - 00:00:01.999", frm.tsiUndo.DropDownItems[0].Text);
            Assert.True(v.IsDirty);
            Handler(frm, "tsiUndo_Click");
            Assert.Equal(len, v.MSecsLength);
            Assert.Equal(Samples(before, 0), Samples(v.ActiveFile, 0));
            // Undo restores the selection as well as the audio.
            Assert.Equal(1000, v.StartMsecs);
            Assert.Equal("00:00:01.999", frm.mskEnd.Text);
            Handler(frm, "tsiRedo_Click");
            Assert.Equal(len - 1000, v.MSecsLength);
            Handler(frm, "tsiUndo_Click");
            Assert.True(frm.tsiRedo.Enabled);
            v.SelectMsecs(0, 99);
            // A new edit after an undo clears the redo list.
            v.Delete(false);
            Assert.Empty(v.UndoManager.RedoActions);
            Assert.False(frm.tsiRedo.Enabled);
            frm.Dispose();
        }

        [Fact]
        public void CutCopyPasteAtTheCaret()
        {
            frmMain frm = Open(out Custom4dotsWaveViewer v);
            string src = v.ActiveFile;
            v.SelectMsecs(500, 999);
            Handler(frm, "tsiCopy_Click");
            // A copy adds a clipboard entry labelled with its range.
            Assert.Equal("00:00:00.500 - 00:00:00.999", frm.tsiPaste.DropDownItems[0].Text);
            v.GoTo(2000);
            Handler(frm, "tsiPaste_Click");
            // Pasting 500 ms at the 2000 ms caret gives 3500 ms.
            Assert.Equal(3500, v.MSecsLength);
            Assert.Equal(Samples(src, 500, 500), Samples(v.ActiveFile, 2000, 500));
            Assert.Equal(Samples(src, 2000, 500), Samples(v.ActiveFile, 2500, 500));
            // After the paste the file is three segments: source 0 at position 0, source 500 at
            // 2000, and source 2000 at 2500.
            Assert.Equal(new[] { 0, 2000, 2500 }, v.WaveItems.Select(i => i.StartMsecs));
            Assert.Equal(new[] { 0, 500, 2000 }, v.WaveItems.Select(i => i.FileStartMsecs));
            v.SelectMsecs(0, 999);
            Handler(frm, "tsiCut_Click");
            Assert.Equal(2500, v.MSecsLength);
            // The cut adds a second clipboard entry. Entry 1 still holds the earlier copy, whose
            // 500 ms appear at position 0 after it is clicked.
            Assert.Equal(2, frm.tsiPaste.DropDownItems.Count);
            frm.tsiPaste.DropDownItems[1].PerformClick();
            Assert.Equal(3000, v.MSecsLength);
            Assert.Equal(Samples(src, 500, 500), Samples(v.ActiveFile, 0, 500));
            frm.Dispose();
        }

        [Fact]
        public void TrimSilenceAndMoveChangeTheAudioAsTheySay()
        {
            frmMain frm = Open(out Custom4dotsWaveViewer v);
            string src = v.ActiveFile;
            v.SelectMsecs(1000, 1999);
            Handler(frm, "tsiTrim_Click");
            Assert.Equal(Samples(v.ActiveFile, 0), Samples(src, 1000, 1000));
            // After a trim, the first segment points into the source at 1000 ms.
            Assert.Equal(1000, v.WaveItems[0].FileStartMsecs);
            string trimmed = v.ActiveFile;
            v.GoTo(500);
            // Inserting 250 ms of silence at 500 ms lengthens 1000 to 1250, writes zero bytes and
            // records a segment whose Filepath is "-1".
            v.GenerateSilence(250);
            Assert.Equal(1250, v.MSecsLength);
            Assert.All(Samples(v.ActiveFile, 500, 250), s => Assert.Equal(0, s));
            Assert.Equal("-1", v.WaveItems[1].Filepath);
            v.SelectMsecs(0, 99);
            // Silencing a selection zeroes its bytes but keeps the length.
            Handler(frm, "tsiSelectionSilence_Click");
            Assert.All(Samples(v.ActiveFile, 0, 100), s => Assert.Equal(0, s));
            Assert.Equal(1250, v.MSecsLength);
            string moved = v.ActiveFile;
            // Moves the last 250 ms to the front. Old 1000–1249 becomes 0–249 and old 0–999
            // becomes 250–1249.
            v.MoveMsecs(1000, 1249, 0);
            Assert.Equal(Samples(moved, 1000, 250), Samples(v.ActiveFile, 0, 250));
            Assert.Equal(Samples(moved, 0, 1000), Samples(v.ActiveFile, 250, 1000));
            frm.Dispose();
        }

        [Fact]
        public void UndoKeepsAtMostTheMaximumSteps()
        {
            frmMain frm = Open(out Custom4dotsWaveViewer v);
            // The maximum is static, so the finally block resets it and the setting for the other
            // tests.
            UndoManager.UndoActionsMaximum = 2;
            try
            {
                for (int i = 0; i < 3; i++) { v.SelectMsecs(0, 99); v.Delete(false); }
                Assert.Equal(2, v.UndoManager.UndoActions.Count);
                // Three 100 ms deletes leave 2700 ms, but only two are kept. Clicking the second
                // undo entry undoes both, which gives 2900 ms.
                frm.tsiUndo.DropDownItems[1].PerformClick();
                Assert.Equal(2900, v.MSecsLength);
                // With the unlimited setting on, the maximum of 2 no longer trims the list.
                Properties.Settings.Default.UndoUnlimited = true;
                for (int i = 0; i < 3; i++) { v.SelectMsecs(0, 99); v.Delete(false); }
                Assert.Equal(3, v.UndoManager.UndoActions.Count);
            }
            finally
            {
                UndoManager.UndoActionsMaximum = 10;
                Properties.Settings.Default.UndoUnlimited = false;
            }
            frm.Dispose();
        }

        [Fact]
        public void ExportsAndTheNewWindowHoldExactlyTheEditedAudio()
        {
            frmMain frm = Open(out Custom4dotsWaveViewer v);
            v.SelectMsecs(0, 999);
            v.Delete(false);
            string sel = Path.Combine(TestApp.TempDir, "selection.wav");
            v.SelectMsecs(500, 1499);
            v.WriteSelectionToFile(sel);
            // The exported selection matches the edited working copy, not the original file.
            Assert.Equal(Samples(v.ActiveFile, 500, 1000), Samples(sel, 0));
            Handler(frm, "tsiSelectionNewWindow_Click");
            frmMain second = frmMain.OpenedfrmMainForms.Last();
            Assert.Equal(1000, second.WaveViewer.MSecsLength);
            Assert.Equal(Samples(sel, 0), Samples(second.WaveViewer.ActiveFile, 0));
            Assert.True(second.fplWaveform.Visible);
            // The new window starts with its own empty undo history, and the first window keeps
            // its own.
            Assert.False(second.tsiUndo.Enabled);
            Assert.True(frm.tsiUndo.Enabled);
            second.Dispose();
            frm.Dispose();
        }

        [Fact]
        public void CuttingOrPlayingNothingOnlyShowsAMessage()
        {
            frmMain frm = Open(out Custom4dotsWaveViewer v);
            // Cleared so the counts below include only this test's messages.
            TestApp.Messages.Clear();
            string file = v.ActiveFile;
            v.GoTo(1000);
            // With only a caret selected, Cut shows one message and changes neither the file nor
            // the undo list.
            Handler(frm, "tsiCut_Click");
            TestApp.Pump(300);
            Assert.Single(TestApp.Messages);
            Assert.Equal(file, v.ActiveFile);
            Assert.Empty(v.UndoManager.UndoActions);
            // A zero-length selection makes Play Selection show a second message and stay stopped.
            v.StartMsecs = v.EndMsecs = 1000;
            Handler(frm, "tsiPlaySelection_Click");
            TestApp.Pump(300);
            Assert.Equal(2, TestApp.Messages.Count);
            Assert.Equal(frmMain.PlayerStateEnum.Stopped, frm.PlayerState);
            frm.Dispose();
        }

        [Fact]
        public void PlaySelectionAtSpeedAndOneWindowPlays()
        {
            frmMain frm = Open(out Custom4dotsWaveViewer v);
            frmMain other = Open(out Custom4dotsWaveViewer v2);
            v.GoTo(1000);
            // The speed is static and is reset in finally.
            frmPlayBackSpeed.PlayBackSpeed = 2;
            try
            {
                Handler(frm, "tsiPlaySelection_Click");
                // With only a caret, Play Selection plays from the caret to the end of the file.
                Assert.Equal(v.MSecsLength - 1, frm.PlayEndMsecs);
                TestApp.Pump(500);
                // Starting at 1000 ms, 500 ms of pumping at double speed covers about 1000 ms of
                // audio, so the position is near 2000.
                Assert.InRange(frm.msPosition.Value, 1700, 2200);
                // Starting playback in another window stops this one. PlayMainForm, which is
                // static, records the window that is playing.
                Handler(other, "tsiPlaySelection_Click");
                Assert.Equal(frmMain.PlayerStateEnum.Stopped, frm.PlayerState);
                Assert.Equal(other, frmMain.PlayMainForm);
            }
            finally
            {
                frmPlayBackSpeed.PlayBackSpeed = 1;
                other.tsbStop_Click(null, null);
            }
            other.Dispose();
            frm.Dispose();
        }

        [Fact]
        public void ClosingWithUnsavedEditsAsksEachTime()
        {
            frmMain frm = Open(out Custom4dotsWaveViewer v);
            v.SelectMsecs(0, 99);
            v.Delete(false);
            // Run twice so the test shows that the prompt comes on every close while edits are
            // unsaved, and that the window stays open each time.
            for (int i = 0; i < 2; i++)
            {
                TestApp.Messages.Clear();
                frm.Close();
                TestApp.Pump(300);
                Assert.Contains("unsaved changes", Assert.Single(TestApp.Messages));
                Assert.False(frm.IsDisposed);
            }
            frm.Dispose();
        }
    }
}
