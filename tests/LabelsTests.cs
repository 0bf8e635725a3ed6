/*
 * Checks labels and bookmarks on the waveform viewer through the main window's menu handlers,
 * invoked by reflection with a null sender and then pumped. Other paths covered are
 * WaveformLabelsHelper's text export and import, frmLabels editing and selection, cloning, and
 * dragging overview bars. Open loads a generated tone and clears messages afterwards, so only
 * messages from the test's own steps are checked. Ranges renders every label as start-end:caption,
 * joined by spaces, and most assertions compare that string before and after an edit.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SimpleMP3Cutter.Tests
{
    public class LabelsTests
    {
        private static frmMain Open()
        {
            frmMain frm = TestApp.NewMainWindow();
            // Labels below go up to 9999 ms on this tone.
            frm.AddFile(TestApp.MakeTone("labels.wav", 10000));
            TestApp.Pump();
            // Cleared after loading, unlike EffectsTests.Open, so messages from opening the file
            // are dropped.
            TestApp.Messages.Clear();
            return frm;
        }

        private static void Menu(frmMain frm, string handler)
        {
            // Handlers are non-public, so they are found by name and given (null, EventArgs.Empty)
            // as a click would be.
            typeof(frmMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, EventArgs.Empty });
            TestApp.Pump();
        }

        private static string Ranges(Custom4dotsWaveViewer v)
        {
            // Example: two labels give "1000-2000:a 3000-4000:b".
            return string.Join(" ", v.lstLabels.Select(l => l.StartMsecs + "-" + l.EndMsecs + ":" + l.txtLabel.Text));
        }

        [Fact]
        public void AddLabelOverSelectionShowsStripAndClearHidesIt()
        {
            // The overview is redrawn on a worker thread and shown from the window's own thread.
            Control.CheckForIllegalCrossThreadCalls = true;
            frmMain frm = Open();
            frm.WaveViewer.SelectMsecs(1000, 2000);
            Menu(frm, "tsiAddLabel_Click");
            // Pumps up to 50 times until the overview bar appears. While
            // CheckForIllegalCrossThreadCalls is true, a control touched from the worker thread
            // throws.
            for (int i = 0; i < 50 && frm.plOverviewLabels.Controls.Count == 0; i++) TestApp.Pump();
            // The setting is static, so it is turned off again before the other tests run.
            Control.CheckForIllegalCrossThreadCalls = false;
            Assert.NotNull(frm.CompleteWaveForm.Image);
            Assert.Single(frm.plOverviewLabels.Controls);
            Assert.Equal("1000-2000:", Ranges(frm.WaveViewer));
            // The first label added gets ID 1 and, made from a selection, an empty caption.
            Assert.Equal("1", frm.WaveViewer.lstLabels[0].lblID.Text);
            Assert.True(frm.fplLabels.Visible);
            Assert.Contains(frm.WaveViewer.lstLabels[0], frm.fplLabels.Controls.Cast<Control>());
            // The strip sits right under the waveform panel.
            Assert.Same(frm.fplWaveform.Parent, frm.fplLabels.Parent);
            Assert.Equal(frm.fplWaveform.Bottom, frm.fplLabels.Top);

            Menu(frm, "tsiClearLabels_Click");
            Assert.Empty(frm.WaveViewer.lstLabels);
            Assert.Empty(frm.fplLabels.Controls);
            Assert.False(frm.fplLabels.Visible);

            // A caret is no selection.
            frm.WaveViewer.SelectMsecs(3000, 3001);
            Menu(frm, "tsiAddLabel_Click");
            Assert.Empty(frm.WaveViewer.lstLabels);
            // A 3000..3001 selection is treated as a caret, so no label is added.
            Assert.Contains("Please make a selection first !", TestApp.Messages.Last());
            frm.Dispose();
        }

        [Fact]
        public void LabelsFileExportedThenImportedGivesTheSameLabels()
        {
            frmMain frm = Open();
            frm.WaveViewer.AddLabel(0, 999, "Intro", "");
            frm.WaveViewer.AddLabel(1000, 4321, "Verse one", "");
            frm.WaveViewer.AddLabel(4322, 9999, "", "");
            string before = Ranges(frm.WaveViewer);
            WaveformLabelsHelper wlh = new WaveformLabelsHelper() { frmMainOwner = frm };
            // Exports all three labels, including the one with no caption, as text that is read
            // back after the labels are cleared.
            string text = wlh.GetLabelsText();

            Menu(frm, "tsiClearLabels_Click");
            wlh.ImportLabelsText(text);
            Assert.Equal(before, Ranges(frm.WaveViewer));
            // Import also puts each label's control back into the strip.
            Assert.Equal(3, frm.fplLabels.Controls.Count);
            frm.Dispose();
        }

        [Fact]
        public void FileThatIsNotALabelsFileGivesMessageAndAddsNothing()
        {
            frmMain frm = Open();
            WaveformLabelsHelper wlh = new WaveformLabelsHelper() { frmMainOwner = frm };
            // Three inputs are refused as a whole: a good line followed by a bad one, an end
            // before its start, and empty text. Even the good first line adds nothing.
            foreach (string text in new[] { "1.0\t2.0\tgood\r\nnot a label line", "3.0\t2.0\tends before start", "" })
            {
                TestApp.Messages.Clear();
                wlh.ImportLabelsText(text);
                TestApp.Pump();
                // Exactly one message is shown for each refused text.
                Assert.Contains("Error could not read File !", TestApp.Messages.Single());
                Assert.Empty(frm.WaveViewer.lstLabels);
            }
            frm.Dispose();
        }

        [Fact]
        public void DeleteBeforeLabelShiftsItAndUndoRedoBringBackLabelsAndBookmarks()
        {
            frmMain frm = Open();
            Custom4dotsWaveViewer v = frm.WaveViewer;
            v.AddLabel(5000, 6000, "x", "");
            Bookmark.AddBookmark(v, 7000, "");
            v.SelectMsecs(1000, 1999);
            // Deleting 1000..1999 removes 1000 ms, so the later label moves from 5000-6000 to
            // 4000-5000 and the bookmark from 7000 to 6000.
            Menu(frm, "tsiDelete_Click");
            Assert.Equal("4000-5000:x", Ranges(v));
            Assert.Equal(6000, v.lstBookmarks[0].Msecs);

            Menu(frm, "tsiUndo_Click");
            Assert.Equal("5000-6000:x", Ranges(v));
            // Undo also puts the label back into the strip and the bookmark back onto the viewer
            // as controls, not only into the lists.
            Assert.Contains(v.lstLabels[0], frm.fplLabels.Controls.Cast<Control>());
            Assert.Equal(7000, v.lstBookmarks[0].Msecs);
            Assert.Contains(v.lstBookmarks[0], v.Controls.Cast<Control>());

            Menu(frm, "tsiRedo_Click");
            Assert.Equal("4000-5000:x", Ranges(v));
            Assert.Contains(v.lstLabels[0], frm.fplLabels.Controls.Cast<Control>());
            Assert.Contains(v.lstBookmarks[0], v.Controls.Cast<Control>());
            Assert.True(frm.fplLabels.Visible);
            frm.Dispose();
        }

        [Fact]
        public void PreviousLabelEndAndNextLabelStartWidenTheSelection()
        {
            frmMain frm = Open();
            Custom4dotsWaveViewer v = frm.WaveViewer;
            v.AddLabel(1000, 2000, "", "");
            // Added out of time order; the searches below go by time, not by insertion order.
            v.AddLabel(500, 900, "", "");
            v.AddLabel(5000, 6000, "", "");
            v.AddLabel(8000, 9000, "", "");
            v.SelectMsecs(3000, 4000);
            Menu(frm, "tiSelectPreviousLabelEnd_Click");
            // The nearest label ending before 3000 ends at 2000, so the selection starts one ms
            // after it, at 2001.
            Assert.Equal(2001, v.StartMsecs);
            Assert.Equal(4000, v.EndMsecs);
            Menu(frm, "tiSelectNextLabelStart_Click");
            Assert.Equal(2001, v.StartMsecs);
            // The next label starts at 5000, so the selection ends one ms before it, at 4999, and
            // its start stays put.
            Assert.Equal(4999, v.EndMsecs);

            v.SelectMsecs(9500, 9800);
            Menu(frm, "tiSelectNextLabelStart_Click");
            // No label starts after 9800, and none ends before 100, so both searches give a
            // message instead.
            Assert.Contains("No suitable Label Start was found !", TestApp.Messages.Last());
            v.SelectMsecs(100, 400);
            Menu(frm, "tiSelectPreviousLabelEnd_Click");
            Assert.Contains("No suitable Label End was found !", TestApp.Messages.Last());
            frm.Dispose();
        }

        [Fact]
        public void BookmarksAddNextPreviousRemoveAndClear()
        {
            frmMain frm = Open();
            Custom4dotsWaveViewer v = frm.WaveViewer;
            // Bookmark items are listed after this separator, so counts are taken relative to its
            // index.
            int sep = frm.tiBookmarks.DropDownItems.IndexOf(frm.tiSepBookmarksList);
            foreach (int ms in new[] { 3000, 1000, 6000 })
            {
                // A 1 ms selection is a caret at ms, where the bookmark is placed.
                v.SelectMsecs(ms, ms + 1);
                Menu(frm, "tsbtBookmark_Click");
            }
            Assert.Equal(3, v.lstBookmarks.Count);
            // Three bookmarks add three items after the separator, which is at index sep, so the
            // count becomes sep + 4.
            Assert.Equal(sep + 4, frm.tiBookmarks.DropDownItems.Count);
            Assert.Contains("#2", frm.tiBookmarks.DropDownItems[sep + 2].Text);

            v.SelectMsecs(2000, 2001);
            Menu(frm, "tiGoToNextBookmark_Click");
            Assert.Equal(3000, v.StartMsecs);
            Menu(frm, "tiGoToPreviousBookmark_Click");
            // From a caret at 2000, next goes to 3000, and previous from 3000 goes to 1000; a
            // second previous has nothing earlier.
            Assert.Equal(1000, v.StartMsecs);
            Menu(frm, "tiGoToPreviousBookmark_Click");
            Assert.Contains("Could not find any Previous Bookmark !", TestApp.Messages.Last());

            // Its caption is edited in frmOutputSubFolder, and the menu follows.
            Timer t = new Timer() { Interval = 50 };
            // Sets the caption and DialogResult on any open frmOutputSubFolder, which closes the
            // modal dialog that the invoke below waits on.
            t.Tick += (s, e) => { foreach (frmOutputSubFolder f in Application.OpenForms.OfType<frmOutputSubFolder>().ToList()) { f.txtSubfolder.Text = "Chorus"; f.DialogResult = DialogResult.OK; } };
            t.Start();
            typeof(Bookmark).GetMethod("editCaptionToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(v.lstBookmarks[2], new object[] { null, EventArgs.Empty });
            // Disposing stops the timer once the caption edit has returned.
            t.Dispose();
            Assert.Equal("Chorus", v.lstBookmarks[2].Caption);
            Assert.Equal("Chorus", frm.tiBookmarks.DropDownItems[sep + 3].Text);

            // Adding where one exists removes it.
            Bookmark.AddBookmark(v, 3000, "");
            // Adding at a time that already has a bookmark removes that one, leaving 1000 and
            // 6000.
            Assert.Equal(new[] { 1000, 6000 }, v.lstBookmarks.Select(b => b.Msecs));
            Assert.Equal(sep + 3, frm.tiBookmarks.DropDownItems.Count);

            Menu(frm, "tiClearBookmarks_Click");
            Assert.Empty(v.lstBookmarks);
            Assert.Equal(sep + 1, frm.tiBookmarks.DropDownItems.Count);
            // Clear also takes the bookmark controls off the viewer.
            Assert.DoesNotContain(v.Controls.Cast<Control>(), c => c is Bookmark);
            frm.Dispose();
        }

        [Fact]
        public void CloneCopiesDataIntoNewControls()
        {
            frmMain frm = Open();
            frm.WaveViewer.AddLabel(100, 200, "cap", "out");
            WaveFormLabel wfl = frm.WaveViewer.lstLabels[0];
            wfl.dtMetadata = new System.Data.DataTable();
            wfl.dtMetadata.Columns.Add("tagname");
            wfl.dtMetadata.Columns.Add("tagvalue");
            wfl.dtMetadata.Rows.Add("title", "T");
            WaveFormLabel c = wfl.Clone();
            Assert.NotSame(wfl.lblID, c.lblID);
            Assert.Null(c.Parent);
            Assert.Equal("100 200 1 cap out T", string.Join(" ", c.StartMsecs, c.EndMsecs, c.lblID.Text, c.txtLabel.Text, c.OutputFilenameWithoutExtension, c.dtMetadata.Rows[0]["tagvalue"]));
            // The clone gets its own metadata table with the same rows.
            Assert.NotSame(wfl.dtMetadata, c.dtMetadata);

            Bookmark.AddBookmark(frm.WaveViewer, 500, "mark");
            Bookmark b = frm.WaveViewer.lstBookmarks[0];
            Bookmark bc = (Bookmark)b.Clone();
            Assert.NotSame(b.Controls[0], bc.Controls[0]);
            // Cloning keeps ID 1 and leaves MaxBookmarkID at 1.
            Assert.Equal("500 mark 1 1", string.Join(" ", bc.Msecs, bc.Caption, bc.ID, frm.WaveViewer.MaxBookmarkID));
            frm.Dispose();
        }

        [Fact]
        public void EditLabelsAppliesRowsAndRemovalsAndRefusesBadTimes()
        {
            frmMain frm = Open();
            Custom4dotsWaveViewer v = frm.WaveViewer;
            v.AddLabel(1000, 2000, "a", "");
            v.AddLabel(3000, 4000, "b", "");

            frmLabels fl = new frmLabels(frm, false, new System.Collections.Generic.List<int>());
            // Cell 2 is row 1's start time; 5 s is after that label's end of 4000, so OK is
            // refused.
            fl.dgLabels.Rows[1].Cells[2].Value = "00:00:05.000";
            fl.btnOK_Click(null, null);
            Assert.Contains("Start Time should be less than End Time !", TestApp.Messages.Last());
            fl.dgLabels.Rows[1].Cells[2].Value = "abc";
            fl.btnOK_Click(null, null);
            Assert.Contains("Please insert valid Start and End Time Values !", TestApp.Messages.Last());
            // Both refused OKs left the labels as they were.
            Assert.Equal("1000-2000:a 3000-4000:b", Ranges(v));

            fl.dgLabels.Rows[1].Cells[2].Value = "00:00:03.500";
            fl.dgLabels.Rows[1].Cells[4].Value = "B";
            fl.dgLabels.Rows[1].Cells[5].Value = "song";
            fl.dgLabels.Rows.RemoveAt(0);
            fl.btnOK_Click(null, null);
            // OK applies the new start, caption and output name of row 1, and the removal of row 0
            // drops label a.
            Assert.Equal("3500-4000:B", Ranges(v));
            Assert.Equal("song", v.lstLabels[0].OutputFilenameWithoutExtension);
            Assert.Single(frm.fplLabels.Controls);

            // Select mode, as the effects window uses it.
            v.AddLabel(6000, 7000, "c", "");
            // In select mode, row 0 is checked from the given list; cell 0 of row 1 is its check
            // box.
            fl = new frmLabels(frm, true, new System.Collections.Generic.List<int>() { 0 });
            fl.dgLabels.Rows[1].Cells[0].Value = true;
            fl.btnOK_Click(null, null);
            Assert.Equal(new[] { 0, 1 }, fl.SelectedLabels);
            frm.Dispose();
        }

        [Fact]
        public void DroppingAnOverviewBarPutsItsAudioRightBeforeTheTarget()
        {
            frmMain frm = TestApp.NewMainWindow();
            string wav = System.IO.Path.Combine(TestApp.TempDir, "tone2to4.wav");
            // A 2 s tone delayed by 2 s and padded to 10 s in stereo: sound lies from 2000 to 3999
            // ms, with silence elsewhere.
            TestApp.FFmpeg("-f lavfi -i \"sine=d=2,adelay=2s:all=1,apad=whole_dur=10\" -ac 2 \"" + wav + "\"");
            frm.AddFile(wav);
            Custom4dotsWaveViewer v = frm.WaveViewer;
            v.SelectMsecs(2000, 3999);
            Menu(frm, "tsiAddLabel_Click");
            v.SelectMsecs(6000, 6999);
            // The first label covers the tone and the second a stretch of silence.
            Menu(frm, "tsiAddLabel_Click");
            // Drops the overview bar of label from onto that of label to, as a plain mouse drag does.
            Action<int, int> drop = (from, to) =>
            {
                OverviewLabel[] bars = frm.plOverviewLabels.Controls.Cast<OverviewLabel>().ToArray();
                // Calls the target bar's drop handler directly, with a DataObject holding the
                // source bar, as a Copy drop.
                typeof(OverviewLabel).GetMethod("OverviewLabel_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bars[to], new object[] { null, new DragEventArgs(new DataObject(bars[from]), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
                TestApp.Pump();
            };
            drop(0, 1);
            // The 2000 ms tone label is moved to sit right before the 6000 label, so it now spans
            // 4000-5999 and the other label is unchanged.
            Assert.Equal("4000-5999: 6000-6999:", Ranges(v));
            float[] s = TestApp.ReadSamples(v.ActiveFile);
            // Samples per ms across channels: at 44100 Hz stereo, 44100 / 1000 = 44 by integer
            // division, times 2 = 88.
            int k = v.WaveFormat.SampleRate / 1000 * v.WaveFormat.Channels;
            Func<int, float> peak = ms => s.Skip(ms * k).Take(100 * k).Max();
            // Each window is 100 ms: silence at 3800, sound at 4000 and 5800, and silence again at
            // 6000.
            Assert.True(peak(3800) == 0 && peak(4000) > 0.05 && peak(5800) > 0.05 && peak(6000) == 0);

            // Back: the later bar dropped onto the earlier one goes right before it.
            drop(1, 0);
            // The 1000 ms label goes to 4000-4999 before the tone label, which moves to 5000-6999;
            // Ranges still lists them in the label list's order.
            Assert.Equal("5000-6999: 4000-4999:", Ranges(v));
            frm.Dispose();
        }
    }
}
