using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NAudio.Wave;

namespace SimpleMP3Cutter
{
    public partial class frmMain : CustomForm
    {
        private void SetupOnLoad()
        {
            Icon = Properties.Resources.music_cut;
            Text = Module.ApplicationTitle;
            SetTitle();

            if (Properties.Settings.Default.TempPath == string.Empty || !Directory.Exists(Properties.Settings.Default.TempPath))
                Properties.Settings.Default.TempPath = Path.GetTempPath();

            AddLanguageMenuItems();

            AdjustSizeLocation();

            RecentFilesHelper.FillMenuRecentFile();

            mskStart.txtBox.KeyPress += mskStart_KeyPress;
            mskEnd.txtBox.KeyPress += mskEnd_KeyPress;
            mskDuration.txtBox.KeyPress += mskDuration_KeyPress;
            mskStart.txtBox.Validating += mskStart_Validating;
            mskEnd.txtBox.Validating += mskEnd_Validating;
            mskDuration.txtBox.Validating += mskDuration_Validating;

            frmProfile.Instance = null;
            frmProfile.Instance.ReadProfileSettings();

            fplWaveform.VerticalScroll.Visible = false;
            fplWaveform.VerticalScroll.Enabled = false;

            AppDomain.CurrentDomain.ProcessExit += CurrentDomain_ProcessExit;

            picHandleLeft.Cursor = Cursors.SizeWE;
            picHandleRight.Cursor = Cursors.SizeWE;

            var img = (Image)Properties.Resources.navigate_close.Clone();
            img.RotateFlip(RotateFlipType.Rotate180FlipNone);
            picHandleLeftDown.Image = img;
            picHandleRightDown.Image = img;
            picHandleLeftDown.Cursor = Cursors.SizeWE;
            picHandleRightDown.Cursor = Cursors.SizeWE;

            SetupOptions();

            CompleteWaveForm.WaveFormControl = WaveViewer;
            SetupWaveFormHeight();

            AddEffectsMenuItems();

            EnableDisable(Filepath != string.Empty);

            lblPlayPosition.Font = new Font(Font.FontFamily, 20);
            lblPlayPosition.BackColor = Color.Transparent;
            lblPlayPosition.ForeColor = Color.Black;
            lblPlayPosition.BorderStyle = BorderStyle.FixedSingle;
            lblPlayPosition.AutoSize = true;

            SetupDefaultAudioEndPoint();
            for (int i = 0; i < NAudioSpeakersEnumerator.EnumNaudioSpeakers.Count; i++)
            {
                cmbSpeakers.Items.Add(NAudioSpeakersEnumerator.EnumNaudioSpeakers[i]);
                // Selecting inside the loop leaves the first speaker selected. An empty list
                // leaves no selection.
                cmbSpeakers.SelectedIndex = 0;
            }

            buyToolStripMenuItem.Visible = false;
            enterLicenseKeyToolStripMenuItem.Visible = frmPurchase.RenMove;

            // 0 means not yet decided. It is set once from the OS bitness to 1 (64-bit) or 2, and
            // CreateFFMpegProcess only tests for 1.
            if (Properties.Settings.Default.FFMPEG64Bit == 0)
            {
                if (Module.IsWindows64Bit)
                {
                    Properties.Settings.Default.FFMPEG64Bit = 1;
                }
                else
                {
                    Properties.Settings.Default.FFMPEG64Bit = 2;
                }
            }

            checkForNewVersionEachWeekToolStripMenuItem.Checked = Properties.Settings.Default.CheckWeek;

            if (Properties.Settings.Default.PreventSleep)
                SleepPreventer.PreventSleep();
        }

        #region PlayLabel

        public static void SetPlayPositionLabel(string pos)
        {
            if (pos != string.Empty)
            {
                PlayMainForm.lblPlayPosition.Text = pos;
                // The label sits 20 px right of the play line, or flips to 20 px left when it
                // would pass the viewer's right edge. For example, with the line at 900, label
                // width 100 and viewer width 1000, 1020 exceeds 1000, so Left becomes 780.
                if (PlayMainForm.picPlayLine.Left + 20 + PlayMainForm.lblPlayPosition.Width > PlayMainForm.WaveViewer.Width)
                    PlayMainForm.lblPlayPosition.Left = PlayMainForm.picPlayLine.Left - PlayMainForm.lblPlayPosition.Width - 20;
                else
                    PlayMainForm.lblPlayPosition.Left = PlayMainForm.picPlayLine.Left + 20;
            }
        }


        #endregion PlayLabel

        private void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
            // Process exit reuses the close handler with null arguments.
            frmMain_FormClosed(null, null);
        }

        private void UpdateDuration()
        {
            var startMsecs = TimeUpDownControl.StringToMsecs(mskStart.Text);
            var endMsecs = TimeUpDownControl.StringToMsecs(mskEnd.Text);
            // A negative span shows as zero duration. The position range is only reset when start
            // does not exceed end, and the value then moves to the start.
            int r = endMsecs - startMsecs;
            if (r < 0)
                r = 0;
            mskDuration.Text = TimeUpDownControl.MsecsToString(r);
            mskDuration.LastAcceptedValue = mskDuration.Text;

            if (startMsecs <= endMsecs)
            {
                msPosition.Minimum = startMsecs;
                msPosition.Maximum = endMsecs;
                msPosition.Value = msPosition.Minimum;
            }
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            SetupOnLoad();

            printDocument.PrintPage += printDocument_PrintPage;
            printDocument.BeginPrint += printDocument_BeginPrint;

            // Only the first window checks for updates and opens the file given on the command
            // line.
            if (OpenedfrmMainForms.Count == 1)
            {
                if (Properties.Settings.Default.CheckWeek)
                    UpdateHelper.InitializeCheckVersionWeek();

                if (Module.args != null && Module.args.Length > 0 && File.Exists(Module.args[0]))
                    AddFile(Module.args[0]);
            }

            ResizeControls();
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This guards against re-entry. It is cleared when the user declines, so the next
            // close asks again.
            if (WasInFormClosing)
                return;
            WasInFormClosing = true;

            bool messageWasDisplayed = false;
            if (!Module.IsDebugMode)
            {
                // Only controls two levels below the form are checked, and the question is asked
                // at most once even when several viewers are dirty.
                foreach (Control c in this.Controls)
                {
                    foreach (Control c2 in c.Controls)
                    {
                        if (c2 is Custom4dotsWaveViewer)
                        {
                            Custom4dotsWaveViewer cc = (Custom4dotsWaveViewer)c2;
                            if (cc.IsDirty && !messageWasDisplayed)
                            {
                                messageWasDisplayed = true;
                                DialogResult q = Module.ShowQuestionDialog(TranslateHelper.Translate("You have unsaved changes. Are you sure you want to exit ?"), TranslateHelper.Translate("Exit without saving changes ?"));
                                if (q != DialogResult.Yes)
                                {
                                    WasInFormClosing = false;
                                    e.Cancel = true;
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            Properties.Settings.Default.CheckWeek = checkForNewVersionEachWeekToolStripMenuItem.Checked;

            Properties.Settings.Default.Save();

            try
            {
                if (PlayMainForm == this)
                    tsbStop_Click(null, null);
            }
            catch
            {
            }
            try
            {
                DisposeWave();
            }
            catch
            {
            }

            // Shared shutdown work runs only when this is the last open window.
            if (OpenedfrmMainForms.Count == 1)
            {
                MiscHelper.CurrentDomain_ProcessExit(null, null);
            }
        }

        public void UpdateStartTime(int msecs)
        {
            mskStart.Text = TimeUpDownControl.MsecsToString(msecs);
            mskStart.LastAcceptedValue = mskStart.Text;
            UpdateDuration();
        }

        public void UpdateEndTime(int msecs)
        {
            mskEnd.Text = TimeUpDownControl.MsecsToString(msecs);
            mskEnd.LastAcceptedValue = mskEnd.Text;
            UpdateDuration();
        }


        private void tbStartTime_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void tbEndTime_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void mskStart_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress runs before the typed character reaches the text box, so this reads the
            // text as it was before the key.
            int x = TimeUpDownControl.StringToMsecs(mskStart.Text);
            // A start past the end drags the end along, leaving a zero-length selection.
            if (WaveViewer.EndMsecs < x)
                WaveViewer.EndMsecs = x;
            WaveViewer.StartMsecs = x;
            WaveViewer.SelectMsecs(WaveViewer.StartMsecs, WaveViewer.EndMsecs);
            UpdateDuration();
        }

        private void mskStart_Validating(object sender, CancelEventArgs e)
        {
            int x = TimeUpDownControl.StringToMsecs(mskStart.Text);
            if (WaveViewer.EndMsecs < x)
                WaveViewer.EndMsecs = x;
            WaveViewer.StartMsecs = x;
            WaveViewer.SelectMsecs(WaveViewer.StartMsecs, WaveViewer.EndMsecs);
            UpdateDuration();
        }

        private bool ValidateTime(string str)
        {
            try
            {
                int v = TimeUpDownControl.StringToMsecs(str);
                // Values above the file duration or text that cannot be parsed give false after a
                // message.
                if (v > DurationMsecs)
                {
                    Module.ShowMessage("The Value exceeds Audio File Duration !");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Module.ShowError("Error could not set Value !", ex);
                return false;
            }
            return true;
        }

        private void mskEnd_Validating(object sender, CancelEventArgs e)
        {
            int x = TimeUpDownControl.StringToMsecs(mskEnd.Text);
            // An end below the start pulls the start down to it.
            if (x < WaveViewer.StartMsecs)
                WaveViewer.StartMsecs = x;
            WaveViewer.EndMsecs = x;
            WaveViewer.SelectMsecs(WaveViewer.StartMsecs, WaveViewer.EndMsecs);
            UpdateDuration();
        }

        private void mskDuration_Validating(object sender, CancelEventArgs e)
        {
            int d = TimeUpDownControl.StringToMsecs(mskDuration.Text);
            int x = TimeUpDownControl.StringToMsecs(mskStart.Text);
            // The end becomes start plus duration, for example 10000 + 5000 = 15000. Past the
            // file's length, the selection collapses to the start point and the boxes keep what
            // was typed.
            int y = d + x;
            if (y > DurationMsecs)
                WaveViewer.SelectMsecs(WaveViewer.StartMsecs, WaveViewer.StartMsecs);
            else
            {
                mskEnd.Text = TimeUpDownControl.MsecsToString(y);
                WaveViewer.StartMsecs = TimeUpDownControl.StringToMsecs(mskStart.Text);
                WaveViewer.EndMsecs = TimeUpDownControl.StringToMsecs(mskEnd.Text);
                WaveViewer.SelectMsecs(WaveViewer.StartMsecs, WaveViewer.EndMsecs);
                UpdateDuration();
            }
        }

        private void mskEnd_KeyPress(object sender, KeyPressEventArgs e)
        {
            int x = TimeUpDownControl.StringToMsecs(mskEnd.Text);
            // An end below the start is ignored while typing.
            if (x >= WaveViewer.StartMsecs)
            {
                WaveViewer.EndMsecs = x;
                WaveViewer.SelectMsecs(WaveViewer.StartMsecs, WaveViewer.EndMsecs);
                UpdateDuration();
            }
        }

        private void mskDuration_KeyPress(object sender, KeyPressEventArgs e)
        {
            int d = TimeUpDownControl.StringToMsecs(mskDuration.Text);
            int x = TimeUpDownControl.StringToMsecs(mskStart.Text);
            int y = d + x;
            if (y > DurationMsecs)
                WaveViewer.SelectMsecs(WaveViewer.StartMsecs, WaveViewer.StartMsecs);
            else
            {
                mskEnd.Text = TimeUpDownControl.MsecsToString(y);
                WaveViewer.StartMsecs = TimeUpDownControl.StringToMsecs(mskStart.Text);
                WaveViewer.EndMsecs = TimeUpDownControl.StringToMsecs(mskEnd.Text);
                WaveViewer.SelectMsecs(WaveViewer.StartMsecs, WaveViewer.EndMsecs);
                UpdateDuration();
            }
        }

        private void mskStartnUpDown_Click(object sender, EventArgs e)
        {
            WaveViewer.StartMsecs = TimeUpDownControl.StringToMsecs(mskStart.Text);
            // The viewer value is always taken, but the selection and duration only refresh when
            // the end is past the start.
            if (WaveViewer.EndMsecs > WaveViewer.StartMsecs)
            {
                WaveViewer.SelectMsecs(WaveViewer.StartMsecs, WaveViewer.EndMsecs);
                UpdateDuration();
            }
        }

        private void mskEndnUpDown_Click(object sender, EventArgs e)
        {
            WaveViewer.EndMsecs = TimeUpDownControl.StringToMsecs(mskEnd.Text);
            if (WaveViewer.EndMsecs > WaveViewer.StartMsecs)
            {
                WaveViewer.SelectMsecs(WaveViewer.StartMsecs, WaveViewer.EndMsecs);
                UpdateDuration();
            }
        }

        public void CreateFFMpegProcess()
        {
            try
            {
                // A run still going from a previous call is killed before a new process replaces
                // it. Failures doing so are ignored.
                if (null != psFFMpeg)
                    if (!psFFMpeg.HasExited)
                        psFFMpeg.Kill();
            }
            catch
            {
            }
            psFFMpeg = new Process();
            // Only 1 picks the 64-bit binary. Both 0 and 2 pick the 32-bit one.
            if (Properties.Settings.Default.FFMPEG64Bit == 1)
            {
                psFFMpeg.StartInfo.FileName = string.Format("ffmpeg64") + " ";
            }
            else
            {
                psFFMpeg.StartInfo.FileName = string.Format("ffmpeg32") + " ";
            }
            psFFMpeg.StartInfo.WorkingDirectory = Application.StartupPath;
            psFFMpeg.StartInfo.CreateNoWindow = true;
            psFFMpeg.StartInfo.UseShellExecute = false;
            psFFMpeg.StartInfo.RedirectStandardError = true;
            psFFMpeg.StartInfo.RedirectStandardOutput = true;
            // Handlers are attached and the parse state is reset before every run, since the
            // previous process object was disposed.
            psFFMpeg.OutputDataReceived += psFFMpeg_OutputDataReceived;
            psFFMpeg.ErrorDataReceived += psFFMpeg_ErrorDataReceived;
            psFFMpeg.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            LastFFMpegOutput = "";

            last_line = "";
            silence_start = "";
            silence_duration = "";
        }

        private void psFFMpeg_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            string s = e.Data;
            Console.WriteLine(s);
            if (s != null)
                last_line = s;

            // A null line still appends a line break.
            LastFFMpegOutput += s + "\r\n";
            frmLog.WriteToLog(s);

            Application.DoEvents();
            if (s != null && s.Contains("time="))
            {
                // This is set before parsing. Once any progress line has been seen, later "error"
                // lines are not collected and bwCut_RunWorkerCompleted adds no last line.
                time_str_found = true;
                try
                {
                    int offset = s.LastIndexOf("time=") + "time=".Length;
                    int end = s.IndexOf(" ", offset);
                    // The text is read as fixed "HH:MM:SS.cc" positions 0, 3, 6 and 9, and the
                    // hundredths are multiplied by 10 into milliseconds. A line in another layout
                    // throws, and the catch ignores it.
                    string str = s.Substring(offset, end - offset + 1);
                    TimeSpan ts = new TimeSpan(0, int.Parse(str.Substring(0, 2)), int.Parse(str.Substring(3, 2)), int.Parse(str.Substring(6, 2)), int.Parse(str.Substring(9, 2)) * 10);
                    // The cast drops the fractional second before scaling. For example,
                    // "time=00:01:02.50" gives 1 minute, 2 seconds and 500 ms, so TotalSeconds is
                    // 62.5 and msecs is 62000.
                    int msecs = (int)ts.TotalSeconds * 1000;
                    int p = TotalSecs != 0 ? (int)((decimal)msecs * 100 / TotalSecs) : 0;
                    // Progress is cumulative across runs. If an earlier run ended at CompletedSecs
                    // 30000, a time of 10 s here reports 40000. The bar uses this value from
                    // UserState, not the percentage p.
                    CompletedSecs = RunStartSecs + msecs;
                    bwCut.ReportProgress(p, CompletedSecs);
                }
                catch
                {
                }
            }
            else if (s != null && (s.ToLower().StartsWith("error")))
            {
                if (!time_str_found)
                    CurrentErrstr += s + "\r\n";
            }
            else if (s != null && s.StartsWith("[silencedetect "))
            {
                if (s.Contains("silence_start: "))
                {
                    int p = s.IndexOf("silence_start: ") + "silence_start: ".Length;
                    // A start is only remembered here. A Silence is created when the duration line
                    // arrives, paired with the latest start.
                    silence_start = s.Substring(p);
                }
                else if (s.Contains("silence_duration: "))
                {
                    int p = s.IndexOf("silence_duration: ") + "silence_duration: ".Length;
                    silence_duration = s.Substring(p);
                    Silence si = new Silence(silence_start, silence_duration);
                    SilenceDetectResult.Add(si);
                }
            }
        }

        private void psFFMpeg_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
        }

        private string ConvertAudioVideo(string filepath)
        {
            try
            {
                frmLog.WriteToLog("Converting Audio - Video to Wav", true);
                Converting = true;
                // The output file is registered as temporary before FFmpeg runs, so it is listed
                // even when the conversion fails or is cancelled.
                string outfp = Properties.Settings.Default.TempPath + Guid.NewGuid() + ".wav";
                Module.GeneratedTemporaryFiles.Add(outfp);
                CurrentErrstr = "";
                CreateFFMpegProcess();
                psFFMpeg.StartInfo.Arguments = CutArgsHelper.GetConvertArgs(filepath, outfp);
                frmLog.WriteToLog("Executing FFMPEG with Arguments " + psFFMpeg.StartInfo.Arguments, true);
                CompletedSecs = 0;
                ConversionStopped = false;
                errstr = "";
                // Progress here is measured against the whole file's length.
                TotalSecs = DurationMsecs;
                frmProgressForm = new frmProgress(this);
                frmProgressForm.progressBar1.Value = 0;
                frmProgressForm.Secs = 0;
                frmProgressForm.timTime.Enabled = true;
                frmProgressForm.progressBar1.Maximum = TotalSecs;
                frmProgressForm.lblCaption.Text = TranslateHelper.Translate("Please wait while importing");
                frmProgressForm.lblCaption.Left = frmProgressForm.Width / 2 - frmProgressForm.lblCaption.Width / 2;
                frmProgressForm.Show(this);
                bwCut.RunWorkerAsync();

                while (bwCut.IsBusy)
                {
                    Application.DoEvents();
                }
                frmProgressForm.HideForm();
                if (CurrentErrstr != string.Empty)
                    errstr += CurrentErrstr + "\r\n";
                if (ConversionStopped)
                {
                    Module.ShowMessage("Operation Cancelled !");
                    frmLog.WriteToLog("Operation Cancelled !");
                    // Cancel and errors both give null, and only a clean run returns the path.
                    return null;
                }
                else if (errstr != string.Empty)
                {
                    frmError frmError = new frmError(TranslateHelper.Translate("Operation completed with Errors !"), errstr);
                    frmError.ShowDialog(this);
                    return null;
                }
                else
                {
                    return outfp;
                }
            }
            finally
            {
                // Converting is cleared on every exit, including exceptions.
                Converting = false;
            }

        }

        private void tsbCut_Click(object sender, EventArgs e)
        {
            frmLog.WriteToLog("Cutting Audio File", true);
            CutArguments cutArgs = null;
            if (sender == tiCutSelection || sender == tiCutSelection2 || sender == tsbCut)
            {
                // The selection must be wider than 1 ms and lie within 0..MSecsLength-1. Other
                // senders cut by what GetArgs() builds without a range.
                if (WaveViewer.StartMsecs < 0 || WaveViewer.EndMsecs < 0 || WaveViewer.EndMsecs - WaveViewer.StartMsecs <= 1 || WaveViewer.EndMsecs > WaveViewer.MSecsLength - 1 ||
                    WaveViewer.StartMsecs > WaveViewer.MSecsLength - 1)
                {
                    Module.ShowMessage("Please select a part of the Clip first !");
                    return;
                }
                cutArgs = CutArgsHelper.GetArgs(WaveViewer.StartMsecs, WaveViewer.EndMsecs);
            }
            else
                cutArgs = CutArgsHelper.GetArgs();
            ExecuteCutWithArguments(cutArgs);
        }

        public bool ExecuteCutWithArguments(CutArguments cutArgs)
        {
            // Null or nothing to run counts as success.
            if (cutArgs == null || (cutArgs.CutArgs.Count == 0 &&
                                    string.IsNullOrEmpty(cutArgs.JoinArgs)))
                return true;
            try
            {
                EnableDisableForm(false);
                for (int g = 0; g < cutArgs.TempFilenames.Count; g++)
                {
                    if (Module.GeneratedTemporaryFiles.IndexOf(cutArgs.TempFilenames[g]) < 0)
                        Module.GeneratedTemporaryFiles.Add(cutArgs.TempFilenames[g]);
                }
                int startMsecs = cutArgs.StartMsecs;
                int endMsecs = cutArgs.EndMsecs;
                OutFilepath = cutArgs.OutputFilenames.Count > 0 ? cutArgs.OutputFilenames[0] : "";

                CompletedSecs = 0;
                ConversionStopped = false;
                errstr = "";
                TotalSecs = cutArgs.TotalMsecs;
                // With normalizing on, the bar maximum also covers the normalize time.
                if (Properties.Settings.Default.NormalizeClips)
                    TotalSecs += cutArgs.TotalMsecsForNormalize;
                if (!cutArgs.DoNotShowProgressBar)
                {
                    frmProgressForm = new frmProgress(this);
                    frmProgressForm.progressBar1.Value = 0;
                    frmProgressForm.Secs = 0;
                    frmProgressForm.timTime.Enabled = true;
                    frmProgressForm.progressBar1.Maximum = TotalSecs;
                    frmProgressForm.Show(this);
                }
                ClipMsecs = cutArgs.TotalMsecsForNormalize;
                // The join command is appended to CutArgs itself, so it runs after every cut. From
                // then on the object already holds it.
                if (cutArgs.JoinArgs != string.Empty)
                    cutArgs.CutArgs.Add(cutArgs.JoinArgs);
                for (int g = 0; g < cutArgs.CutArgs.Count; g++)
                {
                    CurrentErrstr = "";
                    CreateFFMpegProcess();
                    psFFMpeg.StartInfo.Arguments = cutArgs.CutArgs[g];
                    frmLog.WriteToLog("Executing FFMPEG with Arguments " + psFFMpeg.StartInfo.Arguments, true);
                    // The loop pumps messages until the worker ends, so progress and cancel stay
                    // live. RunWorkerAsync throws if the worker is still busy, so each run must
                    // finish before the next starts.
                    bwCut.RunWorkerAsync(cutArgs);
                    while (bwCut.IsBusy)
                    {
                        Application.DoEvents();
                    }
                    if (CurrentErrstr != string.Empty)
                        errstr += CurrentErrstr + "\r\n";

                    if (ConversionStopped)
                    {
                        EnableDisableForm(true);
                        Module.ShowMessage("Operation Cancelled !");
                        frmLog.WriteToLog("Operation Cancelled");
                        return false;
                    }
                }

                if (cutArgs.PostProcess)
                {
                    bwPostProcess.RunWorkerAsync(cutArgs);
                    while (bwPostProcess.IsBusy)
                    {
                        Application.DoEvents();
                    }
                    if (ConversionStopped)
                    {
                        EnableDisableForm(true);
                        Module.ShowMessage("Operation Cancelled !");
                        frmLog.WriteToLog("Operation Cancelled");
                        return false;
                    }
                }

                if (!cutArgs.DoNotShowProgressBar)
                {
                    frmProgressForm.HideForm();
                }
                if (!ConversionStopped)
                {
                    // Saved creation and modification dates go only to the first output file.
                    if (OutFilepath != string.Empty && File.Exists(OutFilepath))
                    {
                        FileInfo fileInfo = new FileInfo(OutFilepath);
                        if (Properties.Settings.Default.KeepCreationDate)
                            fileInfo.CreationTime = dtCreated;
                        if (Properties.Settings.Default.KeepLastModificationDate)
                            fileInfo.LastWriteTime = dtLastModified;
                    }
                    EnableDisableForm(true);
                    // The finish action only runs when no run reported an error.
                    if (cutArgs.ProcessWhenFinished && errstr == string.Empty)
                        ProcessWhenFinished();
                    if (errstr != string.Empty)
                    {
                        frmError frmError = new frmError(TranslateHelper.Translate("Operation completed with Errors !") + " " +
                         TranslateHelper.Translate("Try changing the Output Format Properties and then try once again !"), errstr);
                        frmError.ShowDialog(this);
                        return false;
                    }
                    else
                    {
                        if (cutArgs.ProcessWhenFinished && Properties.Settings.Default.DoneMsgBoxSuccess)
                            Module.ShowMessage("Operation completed successfully !");
                    }
                    if (cutArgs.IsEffectsArgument)
                    {
                        int oldlen = WaveViewer.MSecsLength;
                        // The edited range is replaced by the processed output, and later labels
                        // shift by the change in total length. For example, with range 10000–20000
                        // going from 60000 to 61000 ms, diff is 1000 and the new selection is
                        // 10000–21000.
                        WaveViewer.Delete(false, true, false, true, startMsecs, endMsecs);
                        ImportFile(cutArgs.OutputFilenames[0], true, startMsecs, -1);
                        int newlen = WaveViewer.MSecsLength;
                        int diff = newlen - oldlen;
                        WaveViewer.MoveEffectLabelMsecs(startMsecs, endMsecs, endMsecs + diff);
                        WaveViewer.SelectMsecs(startMsecs, endMsecs + diff);
                    }
                    else if (cutArgs.IsSilenceDetectArgument)
                    {
                        try
                        {
                            Cursor = Cursors.WaitCursor;
                            int pmsecs = -1;
                            for (int l = 0; l < SilenceDetectResult.Count; l++)
                            {
                                // The first label starts at 0 because pmsecs begins at -1. Each
                                // label ends at a silence middle. The next one starts just after
                                // the later of that middle and the silence end minus
                                // SilenceDuration. For example, middle 5000, end 6000 and
                                // SilenceDuration 500 give a next start of 5501.
                                WaveViewer.AddLabel(pmsecs + 1, SilenceDetectResult[l].Middle, "", "");
                                pmsecs = Math.Max(SilenceDetectResult[l].Middle, SilenceDetectResult[l].End - Properties.Settings.Default.SilenceDuration);
                            }
                            if (SilenceDetectResult.Count > 0)
                            {
                                // The last label runs to the end of the audio.
                                WaveViewer.AddLabel(pmsecs + 1, WaveViewer.MSecsLength - 1, "", "");
                                SetupWaveFormHeight();
                                WaveViewer.UpdateWaveViewer();
                                CompleteWaveForm.Update();
                            }
                            else
                                if (SilenceDetectResult.Count == 0)
                                Module.ShowMessage("No silence was found ! Try changing the Silece Detect Options and try again.");
                        }
                        finally
                        {
                            Cursor = null;
                        }
                    }

                    return true;
                }
            }
            finally
            {
                // The form is re-enabled even when a run throws.
                EnableDisableForm(true);
            }
            return false;
        }

        private void EnableDisableForm(bool enable)
        {
            foreach (Control c in this.Controls)
                c.Enabled = enable;
        }

        private void ProcessWhenFinished()
        {
            try
            {
                // 0 opens Explorer with the file selected, 1 shares it, 2 starts the configured
                // program with its switch before the quoted path, and 3 opens it in a new window.
                // Failures are shown, not thrown.
                if (Properties.Settings.Default.DoWhenDoneIndex == 0)
                {
                    string args = string.Format("/e, /select, \"{0}\"", OutFilepath);
                    Process.Start(new ProcessStartInfo()
                    {
                        FileName = "explorer",
                        UseShellExecute = true,
                        Arguments = args
                    });
                }
                else if (Properties.Settings.Default.DoWhenDoneIndex == 1)
                {
                    ShareHelper.Open(OutFilepath);
                }
                else if (Properties.Settings.Default.DoWhenDoneIndex == 2)
                {
                    string args = string.Format(Properties.Settings.Default.WhenDoneOtherAppInputSwitch + " \"{0}\"", OutFilepath);
                    Process.Start(new ProcessStartInfo()
                    {
                        FileName = Properties.Settings.Default.WhenDoneOtherApp,
                        UseShellExecute = true,
                        Arguments = args
                    });
                }
                else if (Properties.Settings.Default.DoWhenDoneIndex == 3)
                {
                    tiNewWindow_Click(null, null);
                    // This relies on the window just opened being last in OpenedfrmMainForms.
                    OpenedfrmMainForms[OpenedfrmMainForms.Count - 1].AddFile(OutFilepath);
                    OpenedfrmMainForms[OpenedfrmMainForms.Count - 1].WaveViewer.UpdateWaveViewer();
                    OpenedfrmMainForms[OpenedfrmMainForms.Count - 1].CompleteWaveForm.Update();
                }

            }
            catch (Exception e)
            {
                Module.ShowError(e);
            }
        }

        private void bwCut_DoWork(object sender, DoWorkEventArgs e)
        {
            LastFFMpegOutput = "";
            time_str_found = false;
            last_line = "";
            // This is the baseline for the cumulative progress above. It must be read before this
            // run reports anything.
            RunStartSecs = CompletedSecs;
            Console.WriteLine("ARGS=" + psFFMpeg.StartInfo.Arguments);
            {
                psFFMpeg.Start();
                psFFMpeg.BeginErrorReadLine();
                psFFMpeg.BeginOutputReadLine();
                psFFMpeg.WaitForExit();
                psFFMpeg.Close();
                psFFMpeg.Dispose();
                psFFMpeg = null;
            }
        }

        private void bwCut_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int secs = (int)e.UserState;
            // Any value below 0 or above Maximum shows as a full bar.
            if (secs >= 0 && secs <= frmProgressForm.progressBar1.Maximum)
                frmProgressForm.progressBar1.Value = secs;
            else
                frmProgressForm.progressBar1.Value = frmProgressForm.progressBar1.Maximum;
        }

        private void bwCut_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A run that never printed a "time=" line counts as failed, and its last stderr line
            // becomes the error text.
            if (!time_str_found)
                CurrentErrstr += last_line + "\r\n";
        }

        private void frmMain_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                IsDragging = true;
                e.Effect = DragDropEffects.All;
            }
            else
                e.Effect = DragDropEffects.None;
        }

        private void frmMain_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                string[] droppedFiles = (string[])e.Data.GetData(DataFormats.FileDrop, false);

                try
                {
                    Cursor = Cursors.WaitCursor;
                    // Only the first of several dropped files is opened.
                    AddFile(droppedFiles[0]);
                }
                finally
                {
                    Cursor = null;
                }
            }
        }

        private void frmMain_DragOver(object sender, DragEventArgs e)
        {
            IsDragging = true;
            if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }


        private void frmMain_Resize(object sender, EventArgs e)
        {
            // Layout is skipped while minimized.
            if (WindowState != FormWindowState.Minimized)
            {
                fplWaveform.Width = ClientRectangle.Width;
                // Assigning the property to itself reruns its setter with the current value after
                // the width change.
                WaveViewer.WaveWidth = WaveViewer.WaveWidth;
                WaveViewer.UpdatePixelPos();

                WaveViewer.UpdateWaveViewer();
                CompleteWaveForm.Update();
                fplWaveform.Invalidate();
                WaveViewer.UpdateLabels(null);
            }
        }

        private void tsbOutputProfile_Click(object sender, EventArgs e)
        {
            frmOutputFormat frm = new frmOutputFormat(this);
            frm.ShowDialog(this);
        }

        private void ExploreFile(string filepath)
        {
            if (string.IsNullOrEmpty(filepath))
                return; string args = string.Format("/e, /select, \"{0}\"", filepath);

            Process.Start(new ProcessStartInfo()
            {
                FileName = "explorer",
                UseShellExecute = true,
                Arguments = args
            });
        }

        public void PlayPause()
        {
            NAudioPlayPause(true);
        }
        private void PlayPause(bool do_not_pause)
        {
            NAudioPlayPause(do_not_pause);
        }
        private void NAudioPlayPause()
        {
            NAudioPlayPause(true);
        }

        #region NAudioPlayer
        private void NAudioPlayPause(bool do_not_pause)
        {
            NAudioPlayPause(do_not_pause, -1);
        }
        #endregion NAudioPlayer
    }
}
