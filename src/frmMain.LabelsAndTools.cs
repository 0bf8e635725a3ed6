/*
 * Runs the main form's label, effect, split, CD-import, silence-detection, export, bookmark and
 * file menu commands. Most handlers check the waveform viewer's selection or label list, open a
 * modal dialog, and then hand the work to the viewer, an effect helper or ExecuteCutWithArguments.
 * SetupWaveFormHeight lays out the stacked waveform panel, label strip, scroll bar, resize handle
 * and controls group, and it is called again after the label list changes so the label strip can
 * appear or hide. CD import runs a background worker that starts MPlayer once per track and fills
 * ImportCDFiles with alternating path and track-name entries; the menu handler then imports those
 * files and turns them into consecutive labels. The post-process worker walks the cut output files
 * to normalize them and write album art, and it stops early when ConversionStopped is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using NAudio.Wave;
using com.softpcapps.download_software;
using NAudio.CoreAudioApi;

namespace SimpleMP3Cutter
{
    public partial class frmMain : CustomForm
    {
        /// <summary>
        /// Playing is the state the bookmark handler tests, so it can take the playback position
        /// instead of the selection start.
        /// </summary>
        public enum PlayerStateEnum { Playing, Stopped, Paused, Recording}

  
        /// <summary>
        /// Stacks the panels from top to bottom: waveform panel, the label strip only when labels
        /// exist, horizontal scroll bar, resize handle, then the controls group. Each Top is taken
        /// from the Bottom of the control above it, so the order of these assignments matters.
        /// </summary>
        public void SetupWaveFormHeight()
        {       
            // A saved height of -1 means no height was stored, so the panel keeps its current
            // height.
            if (Properties.Settings.Default.WaveViewerPanelHeight !=-1)
            {
                    fplWaveform.Height = Properties.Settings.Default.WaveViewerPanelHeight;
            }

 
            // The viewer gets the panel height less VSHeight; for example, a 200-pixel panel with
            // a VSHeight of 20 gives a 180-pixel viewer.
            WaveViewer.Height = fplWaveform.Height - Custom4dotsWaveViewer.VSHeight;

            // The label strip is visible only while the viewer holds at least one label, and the
            // scroll bar moves up under the waveform when it is hidden.
            fplLabels.Visible = WaveViewer.lstLabels.Count > 0;

            if (fplLabels.Visible)
            {
                fplLabels.Top = fplWaveform.Bottom;
                HScrollBar.Top = fplLabels.Bottom;
            }
            else
            {
                HScrollBar.Top = fplWaveform.Bottom;
            }


            picWaveFormResize.Top = HScrollBar.Bottom;
            grpControls.Top = picWaveFormResize.Bottom;

            // Any exception while resizing PlayMainForm's play line is swallowed, so the layout
            // set above still stands.
            try
            {
                if (PlayMainForm !=null && PlayMainForm.picPlayLine != null)
                {
                    // Keeps the play line as tall as that form's waveform panel.
                    PlayMainForm.picPlayLine.Height = PlayMainForm.fplWaveform.Height;
                }
            }
            catch
            {
            }
        }

        private void fplWaveform_MouseLeave(object sender, EventArgs e)
        {
            // Restores the form's default cursor when the pointer leaves the waveform panel.
            this.Cursor = null;
        }

        private void tsiAddLabel_Click(object sender, EventArgs e)
        {
            // The layout is redone before redrawing because the first label makes the label strip
            // appear. The viewer and the overview waveform are then refreshed.
            this.WaveViewer.AddLabel();
            this.SetupWaveFormHeight();
            this.WaveViewer.UpdateWaveViewer();
            this.CompleteWaveForm.Update();
        }

        private void fplLabels_MouseMove(object sender, MouseEventArgs e)
        {
            // Drags only while a label is marked as moving, has not been disposed, and has its
            // move handle held down.
            if (WaveFormLabel.ActiveMoveLabel != null && 
                !WaveFormLabel.ActiveMoveLabel.IsDisposed && WaveFormLabel.ActiveMoveLabel.HandleMoveDown)
            {
                // Centres the dragged label under the pointer; with X at 300 and a width of 40,
                // Left becomes 280.
                WaveFormLabel.ActiveMoveLabel.Left =e.X - WaveFormLabel.ActiveMoveLabel.Width/2;
            }
        }

        private void fplLabels_Click(object sender, EventArgs e)
        {
        }

        private void importLabelsFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {           
            // A new helper is made for each command and pointed at this form before it imports.
            WaveformLabelsHelper wlh = new WaveformLabelsHelper();
            wlh.frmMainOwner = this;
            wlh.ImportLabels();
        }

        private void exportLabelsToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Export works the same way, with a fresh helper tied to this form.
            WaveformLabelsHelper wlh = new WaveformLabelsHelper();
            wlh.frmMainOwner = this;
            wlh.ExportLabels();
        }

        private void tsiEditLabels_Click(object sender, EventArgs e)
        {
            // Opens the label editor modally with an empty index list.
            frmLabels fl = new frmLabels(this, false, new List<int>());
            fl.ShowDialog(this);
        }

        private void tiSplitParts_Click(object sender, EventArgs e)
        {
            // The boolean argument separates this split-by-parts dialog (false) from the
            // split-by-time dialog that tiSplitTime_Click opens with true.
            frmSplitByParts fs = new frmSplitByParts(false,this);
            if (fs.ShowDialog(this) == DialogResult.OK)
            {
                // The dialog's start and length lists become one set of cut arguments, which runs
                // like any other cut.
                CutArguments ca = new SplitArgs() { frmMainOwner = this }.GetSplitArgs(fs.lstStart, fs.lstLen);
                ExecuteCutWithArguments(ca);

            }
        }

        private void tiSplitTime_Click(object sender, EventArgs e)
        {
            // Same flow as splitting by parts, but the dialog is opened in time mode.
            frmSplitByParts fs = new frmSplitByParts(true,this);
            if (fs.ShowDialog(this) == DialogResult.OK)
            {
                CutArguments ca = new SplitArgs() { frmMainOwner = this }.GetSplitArgs(fs.lstStart, fs.lstLen);
                ExecuteCutWithArguments(ca);
            }
        }

        void LockFile(string fileName)
        {
            // Opens the file with no sharing and locks its whole length. The DoEvents loop never
            // exits by itself, so the lock is held until the process is ended.
            using (FileStream Fs = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Fs.Lock(0, Fs.Length);
                while (true)//Locked until user stops the process manual
                    Application.DoEvents();
            }
        }

        private void tsbRecord_Click(object sender, EventArgs e)
        {
            // Opens the recording dialog modally and passes this form to it.
            frmRecordAudio frec = new frmRecordAudio(this);
            frec.ShowDialog(this);            
        }

        private void fadeInToolStripMenuItem_Click(object sender, EventArgs e)
        {
                frmEffect frm = new frmEffect(frmEffect.EffectType.FadeIn,this);
                frm.ShowDialog(this);
        }

        private void fadeOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmEffect frm = new frmEffect(frmEffect.EffectType.FadeOut, this);
            frm.ShowDialog(this);
        }

        private void tiCutLabels_Click(object sender, EventArgs e)
        {
            // Splitting by labels needs at least one label; otherwise the user is told and no cut
            // runs.
            if (WaveViewer.lstLabels.Count == 0)
            {
                Module.ShowMessage("Please add at least one Label first !");
                return;
            }
            // CutArgsHelper builds the cut arguments from the current labels.
            CutArguments ca = CutArgsHelper.GetSplitByLabelsArgs();
            ExecuteCutWithArguments(ca);
          
        }

        private void tsbtFadeIn_Click(object sender, EventArgs e)
        {
            // A selection of 1 ms or less counts as no selection; for example, start 1000 and end
            // 1001 differ by 1 and are refused.
            if (this.WaveViewer.EndMsecs-this.WaveViewer.StartMsecs <=1)
            {
                Module.ShowMessage("Please make a selection first !");
                return;
            }
            try
            {
                // The wait cursor is cleared in finally, so an exception from the effect does not
                // leave it showing.
                this.Cursor = Cursors.WaitCursor;
                // true asks FadeInOut for a fade-in; the fade-out button passes false.
                frmEffect.FadeInOut(true, this.WaveViewer,this);

            }
            finally
            {
                this.Cursor = null;
            }
        }

        private void tsbtFadeOut_Click(object sender, EventArgs e)
        {
            if (this.WaveViewer.EndMsecs - this.WaveViewer.StartMsecs <= 1)
            {
                Module.ShowMessage("Please make a selection first !");
                return;
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // false selects the fade-out over the current selection.
                frmEffect.FadeInOut(false, this.WaveViewer,this);

            }
            finally
            {
                this.Cursor = null;
            }
        }

        private void tsbtVolume_Click(object sender, EventArgs e)
        {
            if (this.WaveViewer.EndMsecs - this.WaveViewer.StartMsecs <= 1)
            {
                Module.ShowMessage("Please make a selection first !");
                return;
            }
            frmVolume frm = new frmVolume();
            // The volume change is applied only when the dialog returns OK, using the value read
            // from its volume control.
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    frmEffect.Volume(frm.VolumeControl.GetVolume(), this.WaveViewer,this);
                }
                finally
                {
                    this.Cursor = null;
                }
            }
        }

        private void tsiTrim_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // No selection check is made here; Trim works on the viewer's own state.
                WaveViewer.Trim();
            }
            finally
            {
                this.Cursor = null;
            }
        }

        /// <summary>
        /// Runs on the worker thread after a cut. A null argument ends the work at once.
        /// </summary>
        private void bwPostProcess_DoWork(object sender, DoWorkEventArgs e)
        {
            CutArguments ca = null;
            if (e.Argument !=null)
            {
                ca = (CutArguments)e.Argument;
            }
            else
            {
                return;
            }

            // The stop flag is checked before each file, so a stop request takes effect between
            // files and not in the middle of one.
            for (int i = 0; i < ca.OutputFilenames.Count; i++)
            {
                if (ConversionStopped)
                {
                    return;
                }

                // Output files that do not exist on disk are skipped.
                if (File.Exists(ca.OutputFilenames[i]))
                {
                    // Normalization runs only when the NormalizeClips setting is on, and before
                    // album art is written.
                    if (Properties.Settings.Default.NormalizeClips)
                    {
                        FFMpegNormalizer.NormalizeAudio(ca.OutputFilenames[i]);
                    }

                    if (KeepAlbumArt)
                    {
                        // A per-output art entry is used when one exists at this index. With 3
                        // outputs and 2 art entries, outputs 0 and 1 use their own entries and
                        // output 2 falls back to the form-level choice.
                        if (ca.OutputAlbumArt.Count > 0 && i <= ca.OutputAlbumArt.Count - 1)
                        {

                            FFMpegAlbumArtHelper.WriteAlbumArt(Filepath, ca.OutputFilenames[i],
                                true, ca.OutputAlbumArt[i]);
                        }
                        else
                        {
                            // SameAsInputFile writes art taken from the source file; any other
                            // value of AlbumArtImageFile is passed on as the art to write.
                            if (this.AlbumArtImageFile == FFMpegAlbumArtHelper.SameAsInputFile)
                            {
                                FFMpegAlbumArtHelper.WriteAlbumArt(Filepath, ca.OutputFilenames[i]);
                            }
                            else
                            {
                                FFMpegAlbumArtHelper.WriteAlbumArt(Filepath, ca.OutputFilenames[i],
                                    true, this.AlbumArtImageFile);
                            }
                        }
                    }
                }
            }
        }

        private void expandViewRightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // true expands the view to the right and false to the left, as the two menu items use
            // them.
            WaveViewer.ZoomIncreaseLeftRight(true);
        }

        private void expandViewLeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WaveViewer.ZoomIncreaseLeftRight(false);
        }

 
        private void tsbtCrossFade_Click(object sender, EventArgs e)
        {
            // Cross-fade uses the same test for a selection longer than 1 ms as the other effects.
            if (this.WaveViewer.EndMsecs - this.WaveViewer.StartMsecs <= 1)
            {
                Module.ShowMessage("Please make a selection first !");
                return;
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;
                frmEffect.CrossFade(this.WaveViewer,this);

            }
            finally
            {
                this.Cursor = null;
            }

        }

        private void tsiMoveSelectionContents_Click(object sender, EventArgs e)
        {
            // false opens the move dialog for the selection; the label handler passes true.
            frmMoveSelection frm = new frmMoveSelection(WaveViewer, false);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The selected range from StartMsecs to EndMsecs is moved to the position the
                    // user entered.
                    WaveViewer.MoveMsecs(WaveViewer.StartMsecs, WaveViewer.EndMsecs, frm.NewMsecs);
                }
                finally
                {
                    this.Cursor = null;
                }
            }
        }

        private void tsiMoveLabel_Click(object sender, EventArgs e)
        {            
            // Acts only when the active label is one of this viewer's labels.
            if (WaveViewer.lstLabels.Contains(WaveFormLabel.ActiveWaveFormLabel))
            {
                frmMoveSelection frm = new frmMoveSelection(WaveViewer, true);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // The active label's own range is moved, then the viewer and the overview are
                    // redrawn.
                    WaveViewer.MoveMsecs(WaveFormLabel.ActiveWaveFormLabel.StartMsecs, WaveFormLabel.ActiveWaveFormLabel.EndMsecs, frm.NewMsecs);
                    WaveViewer.UpdateWaveViewer();
                    CompleteWaveForm.Update();
                }
            }
        }

        private void tsiMixSelection_Click(object sender, EventArgs e)
        {
            if (WaveViewer.EndMsecs - WaveViewer.StartMsecs <= 1)
            {
                Module.ShowMessage("Please make a selection first !");
                return;
            }
            // The mix runs only if the mix dialog returns OK, and it uses that dialog's settings.
            frmMixAudio frm = new frmMixAudio(WaveViewer);
            if(frm.ShowDialog(this)== System.Windows.Forms.DialogResult.OK)
            {
                frmMixAudio.MixAudio(WaveViewer, this, frm);
            }
        }

 
        /// <summary>
        /// Stops playback, releases any previous reader, and plays a recorded WAV file from its
        /// start through the speaker chosen in cmbSpeakers.
        /// </summary>
        public void PlayRecording(string recfile)
        {
            this.tsbStop_Click(null, null);
            if (SoundOutputWaveFileReader != null)
            {
                SoundOutputWaveFileReader.Close();
                SoundOutputWaveFileReader.Dispose();
            }
            this.SoundOutputWaveFileReader = new WaveFileReader(recfile);
            this.SoundOutput = new WaveOut(WaveCallbackInfo.FunctionCallback());
            // The combo box index is used directly as the output device number, so the combo's
            // item order must follow the device order.
            this.SoundOutput.DeviceNumber = this.cmbSpeakers.SelectedIndex;
            // WaveChannel32 turns the reader's samples into 32-bit float stereo for WaveOut.
            this.SoundOutput.Init(new WaveChannel32(this.SoundOutputWaveFileReader));
            // Playback starts at the byte offset the viewer gives for 0 ms.
            this.SoundOutputWaveFileReader.Position = WaveViewer.BytesIndexFromMsecs(0);
            this.SoundOutput.Play();
        }


        private void tsiLog_Click(object sender, EventArgs e)
        {
            frmLog frml = new frmLog();
            frml.ShowDialog(this);
        }

        private void tsiImportCD_Click(object sender, EventArgs e)
        {
            frmImportCD frm = new frmImportCD();
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // If no tracks were selected, nothing is ripped.
                if (frm.SelectedImportCDArgs.Indexes.Count == 0)
                {
                    return;
                }
                // Any MPlayer process still running is killed before ripping starts.
                ripper.KillMplayerProcess();
                // The result list and the stop flag are reset, so results from an earlier import
                // cannot carry over.
                this.ImportCDFiles = new List<string>();
                this.ConversionStopped = false;

                errstr = "";
                this.frmProgressForm = new frmProgress(this);
                frmProgressForm.progressBar1.Value = 0;
                frmProgressForm.Secs = 0;
                frmProgressForm.timTime.Enabled = true;
                // The bar counts milliseconds across all the selected tracks.
                frmProgressForm.progressBar1.Maximum = frm.SelectedImportCDArgs.TotalMsecs;

                if (frm.SelectedImportCDArgs.TotalMsecs == 0)
                {
                    //use marquee type progress bar if CD Reader could not calculate the sound's duration in msecs
                    frmProgressForm.progressBar1.Style = ProgressBarStyle.Marquee;
                }
                frmProgressForm.Show(this);

                bwImportCD.CancelAsync();

                bwImportCD.RunWorkerAsync(frm.SelectedImportCDArgs);

                // Waits here while pumping messages, so the progress form stays responsive. The
                // completed event runs during these DoEvents calls, so ImportCDFiles holds the
                // worker's list once the loop ends.
                while (this.bwImportCD.IsBusy)
                {
                    Application.DoEvents();
                }

                if (this.ConversionStopped)
                {
                    Module.ShowMessage("Operation Cancelled !");
                    frmLog.WriteToLog("Operation Cancelled");
                    return;
                }

                frmProgressForm.HideForm();


                if (!ConversionStopped)
                {
                    // If any error text was collected, an error dialog is shown and no audio is
                    // imported.
                    if (this.errstr != String.Empty)
                    {
                        frmError frme = new frmError(TranslateHelper.Translate("Operation completed with Errors !"), errstr);
                        frme.ShowDialog(this);
                        return;
                    }

                    int start = WaveViewer.StartMsecs;
                    // ImportCDFiles alternates path and track name, so the even indexes hold the
                    // files; [a.wav, Track 1, b.wav, Track 2] yields [a.wav, b.wav].
                    string[] files = new string[this.ImportCDFiles.Count / 2];
                    for (int i = 0; i < this.ImportCDFiles.Count; i += 2)
                    {
                        files[i / 2] = this.ImportCDFiles[i];
                    }
                    int[] lengths;

                    // All ripped files are inserted at the selection start. The lengths returned,
                    // one per file in ms, set the label ranges below.
                    lengths = ImportFiles(files, false, WaveViewer.StartMsecs, WaveViewer.StartMsecs, -1, true,null);

                    for (int i = 0; i < this.ImportCDFiles.Count; i += 2)
                    {
                        // Each label runs from start to start + length - 1, and the next label
                        // begins just after that end. For example, start 0 with lengths 5000 and
                        // 3000 gives labels 0..4999 and 5000..7999.
                        int end = start + lengths[i / 2] - 1;
                        // The odd entries supply the label names, such as "Track 3".
                        WaveViewer.AddLabel(start, end, ImportCDFiles[i + 1], "");
                        start = end + 1;
                    }
                }
                // The layout is redone because the new labels may make the label strip visible.
                SetupWaveFormHeight();
                WaveViewer.UpdateWaveViewer();
                CompleteWaveForm.Update();
            }
        }

        /// <summary>
        /// Rips each selected track into a new uniquely named WAV in the temp folder by running
        /// MPlayer with PCM audio output. It reads MPlayer's stderr to report progress and returns
        /// path and name pairs as the result.
        /// </summary>
        private void bwImportCD_DoWork(object sender, DoWorkEventArgs e)
        {
            ImportCDArgs Args = (ImportCDArgs)e.Argument;
            List<string> lstFiles = new List<string>();
            int totalsecs = 0;
            int secs = 0;

            for (int i = 0; i < Args.Indexes.Count; i ++)
            {
                // The stop flag is checked between tracks; a stop returns without setting a
                // result.
                if (this.ConversionStopped)
                {
                        return;
                }

                string filename = Properties.Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
                frmLog.WriteToLog("Importing Track " + Args.Indexes[i], true);

                ripper.CreateMplayerProcess();
                ripper.psMPlayer.StartInfo.Arguments =" -fs -cdrom-device "+ Args.Drive + " cdda://" + Args.Indexes[i]
                    + " -novideo -ao pcm:file=\"\"\"" + filename + "\"\"\"";
                frmLog.WriteToLog("Executing MPlayer with arguments " + ripper.psMPlayer.StartInfo.Arguments, true);

                ripper.psMPlayer.Start();
                string line = null;
                secs = 0;
                // Reads stderr until MPlayer closes it, so each track finishes before the next one
                // starts.
                while ((line = ripper.psMPlayer.StandardError.ReadLine()) != null)
                {
                    frmLog.WriteToLog(line);

                    // For lines that start with "A:" and contain parentheses, the text between the
                    // first "(" and the first ")" is parsed as a time in ms.
                    if (line.StartsWith("A:") && line.Contains("(") && line.Contains(")"))
                    {
                        int index = line.IndexOf("(");
                        int index2 = line.IndexOf(")");
                        secs = TimeUpDownControl.StringToMsecs(line.Substring(index + 1, index2 - index - 1));
                        // Progress is cumulative: the finished tracks plus the current track's
                        // position. For example, 180000 + 45000 reports 225000.
                        bwImportCD.ReportProgress(0, totalsecs + secs);
                    }
                }
                // The last time parsed is taken as this track's length.
                totalsecs += secs;

                // Path first, then name; tsiImportCD_Click depends on this pairing.
                lstFiles.Add(filename);
                lstFiles.Add(TranslateHelper.Translate("Track") + " " + Args.Indexes[i]);
                ripper.psMPlayer.Dispose();
                ripper.psMPlayer = null;
            }

            e.Result = lstFiles;
        }

        private void bwImportCD_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Any value outside 0..Maximum, whether negative or too large, puts the bar at
            // Maximum.
            int msecs = (int)e.UserState;
            if (msecs >= 0 && msecs <= frmProgressForm.progressBar1.Maximum)
            {
                frmProgressForm.progressBar1.Value = msecs;
            }
            else
            {
                frmProgressForm.progressBar1.Value = frmProgressForm.progressBar1.Maximum;
            }

        }

        private void bwImportCD_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Stored for tsiImportCD_Click, which reads the list once its wait loop ends.
            this.ImportCDFiles = (List<string>)e.Result;
        }

        private void SetupDefaultAudioEndPoint()
        {
            if (devEnum == null)
            {
                // The enumerator and default render endpoint are created only once and reused
                // after that. Where the system gives no audio endpoint, both stay null and the
                // level meters keep their last amplitude.
                try
                {
                    devEnum = new MMDeviceEnumerator();
                    defaultDevice = devEnum.GetDefaultAudioEndpoint(NAudio.CoreAudioApi.DataFlow.Render, NAudio.CoreAudioApi.Role.Multimedia);
                }
                catch (Exception ex)
                {
                    frmLog.WriteToLog("No audio endpoint: " + ex.Message, true);
                    devEnum = null;
                    defaultDevice = null;
                }
            }
        }

        /// <summary>
        /// Finds the latest label end strictly before the selection end and starts the selection
        /// just after it, keeping the selection end. With label ends 2000 and 6000 and a selection
        /// end of 5000, the selection becomes 2001..5000.
        /// </summary>
        private void tiSelectPreviousLabelEnd_Click(object sender, EventArgs e)
        {
            // -1 marks that no label end has qualified yet, and it stays -1 if none does.
            int LargestPreviousEndMsecs = -1;
            for (int i = 0; i < WaveViewer.lstLabels.Count; i++)
            {
                if (WaveViewer.lstLabels[i].EndMsecs < this.WaveViewer.EndMsecs)
                {
                    if (WaveViewer.lstLabels[i].EndMsecs > LargestPreviousEndMsecs)
                    {
                        LargestPreviousEndMsecs = WaveViewer.lstLabels[i].EndMsecs;
                    }
                }
            }

            if (LargestPreviousEndMsecs == -1)
            {
                Module.ShowMessage("No suitable Label End was found !");
                return;
            }
            WaveViewer.SelectMsecs(LargestPreviousEndMsecs+1, WaveViewer.EndMsecs);
        }

        /// <summary>
        /// Finds the earliest label start strictly after the selection start and ends the selection
        /// just before it. Label starts 3000 and 8000 with a selection start of 1000 give
        /// 1000..2999.
        /// </summary>
        private void tiSelectNextLabelStart_Click(object sender, EventArgs e)
        {
            int SmallestNextStartMsecs = -1;
            for (int i = 0; i < WaveViewer.lstLabels.Count; i++)
            {
                if (WaveViewer.lstLabels[i].StartMsecs > WaveViewer.StartMsecs)
                {
                    // The -1 test accepts the first qualifying start; after that, only a smaller
                    // start replaces it.
                    if (WaveViewer.lstLabels[i].StartMsecs < SmallestNextStartMsecs || SmallestNextStartMsecs == -1)
                    {
                        SmallestNextStartMsecs = WaveViewer.lstLabels[i].StartMsecs;
                    }
                }
            }

            if (SmallestNextStartMsecs == -1)
            {
                Module.ShowMessage("No suitable Label Start was found !");
                return;
            }
            WaveViewer.SelectMsecs(WaveViewer.StartMsecs, SmallestNextStartMsecs-1);
        }

        private void tiDetectSilence_Click(object sender, EventArgs e)
        {
            try
            {
                // The explanatory hint is shown only while the ShowMsgDetectSilence setting is on.
                if(Properties.Settings.Default.ShowMsgDetectSilence)
                {
                     frmMsgCheckBox fc = new frmMsgCheckBox(frmMsgCheckBox.MsgModeEnum.OnSilenceDetect,
                        TranslateHelper.Translate("To split automatically a large audio file, for example, a music album : detect silence and then select `Split Labeled Audio` from the `Cut` menu"));
                    fc.ShowDialog(this);
                }

                this.Cursor = Cursors.WaitCursor;
                // The whole clip is selected, so the whole audio is written out and scanned.
                WaveViewer.SelectMsecs(0, WaveViewer.MSecsLength - 1);

                // Reset to an empty list before the run.
                SilenceDetectResult = new List<Silence>();

                string filename = Properties.Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";

                // The temporary WAV is registered with the generated temporary files before it is
                // written.
                Module.GeneratedTemporaryFiles.Add(filename);
                WaveViewer.WriteSelectionToFile(filename);
                // Runs FFmpeg's silencedetect filter with d as the minimum silence duration in
                // seconds and n as the noise threshold in dB (two decimals). The output goes to
                // the null muxer, so only the log is produced.
                string args = " -i \"" + filename + "\" -af " +
                              "silencedetect=d=" + TimeUpDownControl.MsecsToSecsString(Properties.Settings.Default.SilenceDuration) +
                                 ":n=" + Module.DecimalToString(Properties.Settings.Default.SilenceNoise,2) + 
                                 "dB" + " -f null - ";

                // Marked as a silence-detect run with no post-processing and no follow-up
                // processing, so ExecuteCutWithArguments can treat it apart from ordinary cuts.
                CutArguments Args = new CutArguments();
                Args.IsEffectsArgument = false;
                Args.ProcessWhenFinished = false;
                Args.DoNotShowProgressBar = false;
                Args.PostProcess = false;
                Args.IsSilenceDetectArgument = true;

                Args.CutArgs.Add(args);
                Args.TotalMsecs = WaveViewer.MSecsLength;

                Args.InputFilename = filename;
                Args.StartMsecs = WaveViewer.StartMsecs;
                Args.EndMsecs = WaveViewer.EndMsecs;

                ExecuteCutWithArguments(Args);
            }
            finally
            {
                this.Cursor = null;
            }
    }

    private void tiExportWholeClip_Click(object sender, EventArgs e)
    {
        SaveFileDialog sfd = new SaveFileDialog();
        sfd.FileName = "";
        sfd.Filter = "WAV Files (*.wav)|*.wav";
        if (sfd.ShowDialog(this) == DialogResult.OK)
        {
            // The viewer's active file is copied as it is, overwriting any existing file of the
            // chosen name.
            File.Copy(WaveViewer.ActiveFile, sfd.FileName, true);
        }
    }

    private void tiExportSelection_Click(object sender, EventArgs e)
    {
        // Only a zero-length selection is refused here, unlike the 1 ms test used by the effect
        // buttons.
        if(WaveViewer.StartMsecs == WaveViewer.EndMsecs)
        {
            Module.ShowMessage("Please make a selection first !");
            return;
        }
        SaveFileDialog sfd = new SaveFileDialog();
        sfd.FileName = "";
        sfd.Filter = "WAV Files (*.wav)|*.wav";
        if (sfd.ShowDialog(this) == DialogResult.OK)
        {
                    // Writes only the selected range to the chosen file.
                    WaveViewer.WriteSelectionToFile(sfd.FileName);
        }
        }

        private void tiRescanAudioDevices_Click(object sender, EventArgs e)
        {
            // Playback is stopped before the device list it depends on is rebuilt.
            this.tsbStop_Click(null, null);
                    
            #region AudioDevices
            cmbSpeakers.Items.Clear();
            // The list is refilled from NAudioSpeakersEnumerator.EnumNaudioSpeakers after that
            // property is set to null.
            NAudioSpeakersEnumerator.EnumNaudioSpeakers = null;
            for (int i = 0; i < NAudioSpeakersEnumerator.EnumNaudioSpeakers.Count; i++)
            {
                cmbSpeakers.Items.Add(NAudioSpeakersEnumerator.EnumNaudioSpeakers[i]);
                // The first device is selected as soon as any device is added.
                cmbSpeakers.SelectedIndex = 0;
            }
            #endregion

        }

        private void tiNewWindow_Click(object sender, EventArgs e)
        {
            // Opens another independent main window and copies the enabled state of the three
            // timers to it.
            frmMain frm = new frmMain();
            frm.WindowState = FormWindowState.Normal;
            frm.Show();
            frm.BringToFront();
            frm.timer1.Enabled = this.timer1.Enabled;
            frm.timer2.Enabled = this.timer2.Enabled;
            frm.timer3.Enabled = this.timer3.Enabled;
        }

        private void tsbtBookmark_Click(object sender, EventArgs e)
        {
            // The bookmark goes at the selection start, or at MPos while playing.
            int msecs = WaveViewer.StartMsecs;
            if (this.PlayerState == PlayerStateEnum.Playing)
            {
                msecs = MPos;
            }
            Bookmark.AddBookmark(this.WaveViewer, msecs, "");
        }

        private void tiClearBookmarks_Click(object sender, EventArgs e)
        {
            Bookmark.ClearBookmarks(this.WaveViewer);
        }

        private void tiGoToPreviousBookmark_Click(object sender, EventArgs e)
        {
            Bookmark.GoToPreviousBookmark(this.WaveViewer);
        }

        private void tiGoToNextBookmark_Click(object sender, EventArgs e)
        {
            Bookmark.GoToNextBookmark(this.WaveViewer);
        }

        private void tsiClearLabels_Click(object sender, EventArgs e)
        {
            // Each label control is removed from the strip before the list is cleared, then the
            // layout hides the empty strip and the views are redrawn.
            foreach(WaveFormLabel Wfl in WaveViewer.lstLabels)
            {
                fplLabels.Controls.Remove(Wfl);
            }
            WaveViewer.lstLabels.Clear();
            SetupWaveFormHeight();
            WaveViewer.UpdateWaveViewer();
            CompleteWaveForm.Update();
        }
#region JoinAudio

        private void tsbJoin_Click(object sender, EventArgs e)
        {
            // Opens the join dialog in explicit join mode over this viewer.
            frmJoinAudio frm = new frmJoinAudio(WaveViewer,
                                                frmJoinAudio.JoinAudioModeEnum.JoinExplicit);
            frm.ShowDialog(this);
        }
#endregion
        private void dotsSoftwarePRODUCTCATALOGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens a product catalog document through ShareHelper.
            ShareHelper.Open("http://www.vendor-site.example/downloads/product-catalog.pdf");
        }

        private void importAudioAndMixWithSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = Module.OpenFilesFilter;
            openFileDialog1.Multiselect = false;
            openFileDialog1.FileName = "";

            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // With no real selection, the mix runs from the selection start for the length of
                // the imported file, capped at the clip end. For example, start 10000 with a 4000
                // ms import on a 12000 ms clip gives Min(14000, 11999) = 11999.
                if (WaveViewer.EndMsecs - WaveViewer.StartMsecs <= 1)
                {
                    FFMPEGInfo mpi = new FFMPEGInfo(openFileDialog1.FileName);
                    //if the import file is shorted than file end - start, mix only that part of the file
                      int end= Math.Min(WaveViewer.StartMsecs + mpi.DurationMsecs, WaveViewer.MSecsLength - 1);
                      frmMixAudio.MixAudio(WaveViewer, this, openFileDialog1.FileName, WaveViewer.StartMsecs
                        , end);
                }
                else
                {
                    // Otherwise the mix covers exactly the selection.
                    frmMixAudio.MixAudio(WaveViewer, this, openFileDialog1.FileName, WaveViewer.StartMsecs, WaveViewer.EndMsecs);
                }
            }

        }

        private void setUpdateProxyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process p = new Process();
     
            // Starts a helper executable from the application folder with -setproxy and waits,
            // while pumping messages, until it exits.
            p.StartInfo.FileName = Application.StartupPath + "\\belbenexLanguageDownloader.exe";
            p.StartInfo.Arguments = "-setproxy";
            p.Start();
            System.Threading.Thread.Sleep(300);
            while (!p.HasExited)
            {
                Application.DoEvents();
            }
            // A nonzero exit code from the helper is reported as a failure to set the proxy.
            if (p.ExitCode != 0)
            {
                Module.ShowMessage("Error Could not set Update Proxy !");
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
        }

        private void timer3_Tick(object sender, EventArgs e)
        {
        }

        private void buyApplicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the purchase address held in Module.BuyURL.
            ShareHelper.Open(Module.BuyURL);
        }

        private void enterLicenseKeyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the frmAdeia dialog modally.
            frmAdeia Adeia = new frmAdeia();
            Adeia.ShowDialog(this);
        }

        private void pleaseDonateToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ShareHelper.Open("http://www.vendor-site.example/donate.php");
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears labels, paste and undo menus, clipboards, undo and redo history, wave items,
            // overview labels and bookmarks before DisposeWave, then disables the editing
            // controls.
            this.fplLabels.Controls.Clear();
            WaveViewer.lstLabels.Clear();
            tsiPaste.DropDownItems.Clear();
            tsiUndo.DropDownItems.Clear();
            WaveViewer.WaveClipboardManager.WaveClipboards.Clear();
            WaveViewer.UndoManager.UndoActions.Clear();
            WaveViewer.UndoManager.RedoActions.Clear();
            WaveViewer.WaveItems.Clear();
            plOverviewLabels.Controls.Clear();
            tiClearBookmarks_Click(null, null);
            DisposeWave();

            EnableDisable(false);
        }

        private void importAudioAtTheStartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Moves to the track start first, then runs the ordinary import command.
            toTrackStartToolStripMenuItem_Click(null, null);
            importAudioToolStripMenuItem_Click(null, null);
        }

        private void importAudioAtTheEndToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Moves to the track end first, then runs the ordinary import command.
            toTrackEndToolStripMenuItem_Click(null, null);
            importAudioToolStripMenuItem_Click(null, null);
        }

        private void revertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(Module.ShowQuestionDialog(TranslateHelper.Translate("Are you sure that you want to Revert the Audio File and loose changes ?"),
                TranslateHelper.Translate("Reverse and loose Changes ?")) == DialogResult.Yes)
            {
                // On Yes, the file at Filepath is loaded again through AddFile.
                AddFile(Filepath);   
            }
        }

        private void labelsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
        
        }

        private void mixSelectionWithAudioFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the join dialog in import-and-mix mode over this viewer.
            frmJoinAudio frm = new frmJoinAudio(WaveViewer,
                                                frmJoinAudio.JoinAudioModeEnum.ImportMix);
            frm.ShowDialog(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose call, then the base
            // form disposes itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
