/*
 * Records microphone audio through a MicrophoneHelper into a temporary WAV file and, on OK, places
 * that take into the main form's document. The toolbar buttons form a small state machine held in
 * their Tag strings: Record starts capture and then toggles between Pause and Resume, and Stop
 * returns the buttons to Record while also ending any playback of the take. OK can trim the take
 * to a maximum length. It then inserts the take at a time, mixes it at a time, or mixes it into a
 * chosen label's span, and registers the change with the undo manager. The format controls are
 * locked to the open document's format when there is one, and the two Update methods let level
 * readings be posted from any thread.
 */
using NAudio.Wave;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Timers;
using NAudio.CoreAudioApi;

using NAudio.Wave.SampleProviders;
using NAudio.Wave;
using NAudio.Utils;

using NAudio.Gui;

namespace SimpleMP3Cutter
{
    public partial class frmRecordAudio : CustomForm
    {
        private frmMain frmMainOwner;
        /// <summary>
        /// Maximum take length in milliseconds, or -1 for no cap. It is set each time recording
        /// starts, and OK checks it to decide whether to trim.
        /// </summary>
        public int MaxRecMsecs = -1;
         public MicrophoneHelper MicrophoneHelper;
        /// <summary>
        /// Take length in milliseconds, used to size the mix range; this file assigns it only when
        /// OK trims a capped take.
        /// </summary>
        public int RecordingMsecsLength; 
        
        public frmRecordAudio(frmMain _frmMainOwner)
        {
            InitializeComponent();
            frmMainOwner = _frmMainOwner;
            // The dialog starts collapsed: the hide handler shrinks the form by the height of the
            // detail area and moves OK and Cancel to the new bottom.
            detailsShowHideControl1_HideDetails(null,null);
            MicrophoneHelper = new MicrophoneHelper(frmMainOwner, this);
 
            // The insert or mix position defaults to the main viewer's StartMsecs.
            tudPosition.txtBox.Text = TimeUpDownControl.MsecsToString(frmMainOwner.WaveViewer.StartMsecs);
            // Each label becomes "#<id> <text>", and the selection is left on index 0, so a label
            // is chosen whenever any exist.
            for (int i = 0; i < frmMainOwner.WaveViewer.lstLabels.Count; i++)
            {
                cmbLabel.Items.Add("#" + frmMainOwner.WaveViewer.lstLabels[i].lblID.Text + " " + frmMainOwner.WaveViewer.lstLabels[i].txtLabel.Text);
                cmbLabel.SelectedIndex = 0;
            }

            // Without labels, mixing into a label has no target, so that option is disabled.
            if (cmbLabel.Items.Count == 0)
                rdMixLabel.Enabled = false;

            // With no open audio there is nothing to mix into or position against, so only a plain
            // insert remains.
            if (frmMainOwner.WaveViewer.WaveStream==null)
            {
                rdMixPosition.Enabled = false;
                tudPosition.Enabled = false;
            }

                MicrophoneHelper.EnumerateAudioDevices();
        }

        private void rdMixPosition_CheckedChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// The Tag chooses the action: "Record" starts a take, "Pause" pauses it and "Resume"
        /// continues it. The button text and image are switched to match the new Tag.
        /// </summary>
        private void tsbRecord_Click(object sender, EventArgs e)
        {
            if (tsbRecord.Tag.ToString() == "Record")
            {
                try
                {
                    if (cmbMicrophone.SelectedIndex < 0)
                    {
                        Module.ShowMessage("Please specify a recording device first !");
                        return;
                    }
                   NAudio.Wave.WaveFormat recordingFormat=null;
                    // An empty document takes its format from the combo boxes; otherwise the take
                    // uses the document's own format as is.
                    if (frmMainOwner.WaveViewer.WaveFormat == null)
                    {
                        try
                        {
                            // For example, "44100Hz" lowercased with "hz" removed parses to 44100,
                            // which with bits "16" gives 44100 Hz, 16-bit, 2 channels. Any parse
                            // error shows a message and returns before recording starts. The mono
                            // or stereo choice is passed to Record as its own argument.
                            recordingFormat = new NAudio.Wave.WaveFormat(int.Parse(cmbSamplingRate.Text.ToLower().Replace("hz", "")), int.Parse(cmbBits.Text), 2);
                        }
                        catch
                        {
                            Module.ShowMessage("Invalid Recording Format !");
                            return;
                        }
                    }
                    else
                    {
                        recordingFormat = frmMainOwner.WaveViewer.WaveFormat;
                    }

                   // The value -1 later tells OK not to trim.
                   if (chkMaxRecordingTime.Checked)
                       MaxRecMsecs = tudMaxRecordingTime.MSecsValue;
                   else
                       MaxRecMsecs = -1;

                   if (chkMaxRecordingTime.Checked)
                   {
                       lblRemainingTime.Visible = true;
                       lblRemainingTimeDesc.Visible = true;
                   }
                   else
                   {
                       lblRemainingTime.Visible = false;
                       lblRemainingTimeDesc.Visible = false;
                   }
                   // The buttons change only after Record returns without throwing, so a failed
                   // start leaves the Record state in place.
                   MicrophoneHelper.Record(cmbMicrophone.SelectedIndex, recordingFormat, rdStereo.Checked);
                    tsbStop.Enabled = true;
                    tsbPlayRec.Enabled = false;
                        tsbRecord.Text = TranslateHelper.Translate("Pause");
                        tsbRecord.Tag = "Pause";
                        tsbRecord.Image = Properties.Resources.media_pause;
                        tsbPlayRec.Tag = "Play";
                        tsbPlayRec.Image = Properties.Resources.media_play;
                }
                catch (Exception ex)
                {
                    // If starting the recording throws, the error is shown, the state is set back
                    // to stopped and playback is enabled again.
                    Module.ShowError(ex);
                    MicrophoneHelper.recordingState = RecordingState.Stopped;
                    tsbStop.Enabled = false;
                    tsbPlayRec.Enabled = true;
                }
            }
            else if (tsbRecord.Tag.ToString()=="Pause")
            {
                MicrophoneHelper.PauseRecording();
                tsbRecord.Text = TranslateHelper.Translate("Resume");
                tsbRecord.Tag = "Resume";
                tsbRecord.Image = Properties.Resources.nav_plain_green;
            }
            else if (tsbRecord.Tag.ToString() == "Resume")
            {
                MicrophoneHelper.ResumeRecording();
                tsbRecord.Tag = "Pause";
                tsbRecord.Text = TranslateHelper.Translate("Pause");
                tsbRecord.Image = Properties.Resources.media_pause;
            }
        }

        /// <summary>
        /// Acts only while recording or while the take is playing, and otherwise changes nothing.
        /// Form closing and the playback timer also call it, so it is the one place that resets the
        /// toolbar to idle.
        /// </summary>
        public void tsbStop_Click(object sender, EventArgs e)
        {
            if (MicrophoneHelper.recordingState == RecordingState.Recording || tsbPlayRec.Tag=="Stop")
            {
                // A take that is playing stops with the buttons.
                if (tsbPlayRec.Tag == "Stop")
                    frmMainOwner.tsbStop_Click(null, null);
                // StopRecording runs even when only playback was active.
                MicrophoneHelper.StopRecording();
                MicrophoneHelper.recordingState = RecordingState.Stopped;
                tsbStop.Enabled = false;
                tsbPlayRec.Enabled = true;
                tsbPlayRec.Tag = "Play";
                tsbPlayRec.Text = TranslateHelper.Translate("Play");
                tsbPlayRec.Image = Properties.Resources.media_play;
                tsbRecord.Text = TranslateHelper.Translate("Record");
                tsbRecord.Tag = "Record";
                tsbRecord.Image = Properties.Resources.nav_plain_green;
                // Ends the end-of-playback poll.
                timPlayer.Enabled = false;
            }
        }

        /// <summary>
        /// When no take file exists, nothing is imported and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // An empty window becomes a blank document first, which the take is inserted into.
                if (frmMainOwner.WaveViewer.WaveStream == null && File.Exists(MicrophoneHelper.RecordTempFile))
                {
                    frmMainOwner.InitializeBlank();
                    // The take is its source, as a file is for any other document: saves name their
                    // output after it and read its format and tags (none).
                    frmMainOwner.Filepath = frmMainOwner.OriginalFilepath = MicrophoneHelper.RecordTempFile;
                    frmMainOwner.finfo = new FFMPEGInfo(MicrophoneHelper.RecordTempFile);
                    frmMetadata.FillInitialMetadata(MicrophoneHelper.RecordTempFile, frmMainOwner);
                }

                // The Record undo entry is added before the edit. The list taken here is passed
                // back once the insert or mix is done, and the undo menu is then rebuilt.
                this.frmMainOwner.WaveViewer.UndoManager.AddUndoAction(UndoActionType.Record);
                List<UndoAction> undoActions = frmMainOwner.WaveViewer.UndoManager.CloneUndoActions();

                if (File.Exists(MicrophoneHelper.RecordTempFile))
                {
                    if (MaxRecMsecs != -1)
                    {
                        // The untrimmed take is registered as a generated temporary file before
                        // RecordTempFile is pointed at the trimmed copy.
                        Module.GeneratedTemporaryFiles.Add(MicrophoneHelper.RecordTempFile);


                        string newTempFileName = Properties.Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
                        WaveFileWriter writer = new WaveFileWriter(newTempFileName, MicrophoneHelper.recordingFormat);
                        decimal bps = MicrophoneHelper.recordingFormat.AverageBytesPerSecond;
                        // For example, 48000 Hz 16-bit stereo gives 192000 bytes per second, so a
                        // 2500 ms cap copies 480000 bytes.
                        long bytesToCopy = (long)((bps * MaxRecMsecs) / 1000);

                        int read = 0;
                        int total = 0;

                        WaveFileReader reader = new WaveFileReader(MicrophoneHelper.RecordTempFile);
                        long fileLength = reader.Length;

                        do
                        {
                            // Each chunk is whole blocks, at most 1024 bytes, and never passes the cap or the end
                            // of the file. Once either limit is reached the request is zero bytes,
                            // read comes back 0 and the loop ends.
                            int bytesRequired = (int)Math.Min(1024, Math.Min(bytesToCopy - total, fileLength - total)) / MicrophoneHelper.recordingFormat.BlockAlign * MicrophoneHelper.recordingFormat.BlockAlign;
                            var buffer = new byte[bytesRequired];
                            read = reader.Read(buffer, 0, bytesRequired);
                            writer.Write(buffer, 0, read);
                            writer.Flush();
                            total += read;

                        } while (read != 0);

                        // The length is measured from what was actually written, so a take shorter
                        // than the cap gets its real length. For example, 480000 bytes at 192000
                        // bytes per second is 2500 ms.
                        RecordingMsecsLength = (int)(writer.Length * 1000 / (decimal)MicrophoneHelper.recordingFormat.AverageBytesPerSecond);

                        // The steps below read the trimmed copy.
                        MicrophoneHelper.RecordTempFile = newTempFileName;

                        writer.Close();
                        reader.Close();
                    }

                    // For an insert, the selection runs from the position to the position plus
                    // countMsecs, which is one less than the value ImportFile returns.
                    if (rdPositionInsert.Checked)
                    {
                        int position = this.tudPosition.MSecsValue;
                        int countMsecs = frmMainOwner.ImportFile(MicrophoneHelper.RecordTempFile,false, position, -1) - 1;

                        frmMainOwner.WaveViewer.SelectMsecs(position, position + countMsecs);
                    }
                    else if (rdMixPosition.Checked)
                    {
                        // The mix range starts at the chosen position and lasts
                        // RecordingMsecsLength.
                        frmMixAudio.MixAudio(this.frmMainOwner.WaveViewer,
                            frmMainOwner, MicrophoneHelper.RecordTempFile, this.tudPosition.MSecsValue, RecordingMsecsLength + this.tudPosition.MSecsValue);
                    }
                    else if (rdMixLabel.Checked)
                    {
                        // The mix starts at the label's start and is cut off at its end. For
                        // example, a label at 10000–12000 with a 5000 ms take mixes over
                        // 10000–12000.
                        int position = frmMainOwner.WaveViewer.lstLabels[cmbLabel.SelectedIndex].StartMsecs;
                        int position2 = Math.Min(position + RecordingMsecsLength,frmMainOwner.WaveViewer.lstLabels[cmbLabel.SelectedIndex].EndMsecs );
                        frmMixAudio.MixAudio(this.frmMainOwner.WaveViewer, frmMainOwner, MicrophoneHelper.RecordTempFile, position, position2);
                    }

                    frmMainOwner.WaveViewer.UndoManager.UpdateUndoActionsForMultipleActions(undoActions);
                    frmMainOwner.WaveViewer.UndoManager.SetupUndoMenuItems();
                    // Setting DialogResult closes the modal dialog with OK.
                    DialogResult = DialogResult.OK;
                }
            }
            finally
            {
                // Restores the default cursor whether or not the import threw.
                this.Cursor = null;
            }
        }

        /// <summary>
        /// Play starts main-form playback of the take and the timer that watches for its end. Stop
        /// ends playback through the main form's stop handler.
        /// </summary>
        private void tsbPlayRec_Click(object sender, EventArgs e)
        {
            if (tsbPlayRec.Tag == "Play")
            {
                frmMainOwner.PlayRecording(MicrophoneHelper.RecordTempFile);
                tsbPlayRec.Tag = "Stop";
                tsbPlayRec.Text =TranslateHelper.Translate("Stop");
                tsbPlayRec.Image =Properties.Resources.media_stop;
                timPlayer.Enabled = true;
                
            }
            else if (tsbPlayRec.Tag == "Stop")
            {
                frmMainOwner.tsbStop_Click(null,null);
                tsbPlayRec.Text =  TranslateHelper.Translate("Play");
                tsbPlayRec.Tag = "Play";
                tsbPlayRec.Image =Properties.Resources.media_play;
            }
        }

        void UpdateInputDevice()
        {
        }

        /// <summary>
        /// Fills fixed lists of sample rates and bit depths, then writes the document's format into
        /// the combos, or the defaults when there is none.
        /// </summary>
        private void frmRecordAudio_Load(object sender, EventArgs e)
        {
            cmbSamplingRate.Items.Add("8000");
            cmbSamplingRate.Items.Add("11025");
            cmbSamplingRate.Items.Add("16000");
            cmbSamplingRate.Items.Add("22050");
            cmbSamplingRate.Items.Add("32000");
            cmbSamplingRate.Items.Add("44100");
            cmbSamplingRate.Items.Add("48000");
            cmbSamplingRate.Items.Add("88200");
            cmbSamplingRate.Items.Add("96000");
            cmbSamplingRate.Items.Add("176400");
            cmbSamplingRate.Items.Add("192000");
            cmbSamplingRate.Items.Add("352800");
            cmbSamplingRate.Items.Add("384000");
            
            cmbBits.Items.Add("16");
            cmbBits.Items.Add("24");
            cmbBits.Items.Add("32");

            SetValuesFromRecordingFormat(frmMainOwner.WaveViewer.WaveFormat);


            UpdateInputDevice();
        }

        /// <summary>
        /// Picks 48000 Hz, 32-bit and stereo from the lists that Load fills.
        /// </summary>
        public void SetDefaultValues()
        {
            cmbSamplingRate.SelectedItem = "48000";
            cmbBits.SelectedItem = "32";
            rdStereo.Checked = true;
        }

        /// <summary>
        /// With no format, the settings defaults are shown and the controls stay editable.
        /// Otherwise the controls are disabled and show the document's format, since recording uses
        /// that format anyway. Two or more channels counts as stereo.
        /// </summary>
        public void SetValuesFromRecordingFormat(NAudio.Wave.WaveFormat waveformat)
        {
            if (waveformat == null)
            {
                cmbBits.Text = Properties.Settings.Default.DefaultWorkingBitsPerSample.ToString();
                cmbSamplingRate.Text = Properties.Settings.Default.DefaultWorkingSamplingRate.ToString().Replace(",", ".");
                rdStereo.Checked = true;
                rdMono.Checked = false;
            }
            else
            {
                cmbBits.Enabled = false;
                cmbSamplingRate.Enabled = false;
                rdStereo.Enabled = false;
                rdMono.Enabled = false;

                cmbBits.Text = waveformat.BitsPerSample.ToString();
                cmbSamplingRate.Text = waveformat.SampleRate.ToString().Replace(",", ".");
                rdStereo.Checked = waveformat.Channels >= 2;
                rdMono.Checked = waveformat.Channels == 1;

            }
        }

        private void chkMaxRecordingTime_CheckedChanged(object sender, EventArgs e)
        {
            tudMaxRecordingTime.Enabled = chkMaxRecordingTime.Checked;
            
        }

        /// <summary>
        /// The height removed is the gap between the bottom of the remaining-time label and the
        /// bottom of the show/hide control. OK and Cancel are placed 5 pixels plus the toolstrip
        /// height above the form's bottom edge.
        /// </summary>
        private void detailsShowHideControl1_HideDetails(object sender, EventArgs e)
        {
            grpRecord.Visible = false;
            
            chkMaxRecordingTime.Visible = false;
            tudMaxRecordingTime.Visible = false;
            lblRemainingTime.Visible = false;
            lblRemainingTimeDesc.Visible = false;
            this.Height -= lblRemainingTimeDesc.Bottom-detailsShowHideControl1.Bottom;

            btnOK.Top = this.Height - btnOK.Height-5-toolStrip1.Height;
            btnCancel.Top = this.Height - btnOK.Height - 5-toolStrip1.Height;
        }

        /// <summary>
        /// Undoes HideDetails by the same height difference, so alternating calls return the form
        /// to the same size.
        /// </summary>
        private void detailsShowHideControl1_ShowDetails(object sender, EventArgs e)
        {
            grpRecord.Visible = true;
           chkMaxRecordingTime.Visible = true;
            tudMaxRecordingTime.Visible = true;
            lblRemainingTime.Visible = true;
            lblRemainingTimeDesc.Visible = true;
            this.Height += lblRemainingTimeDesc.Bottom-detailsShowHideControl1.Bottom;
            
            btnOK.Top = this.Height - btnOK.Height - 5 - toolStrip1.Height;
            btnCancel.Top = this.Height - btnOK.Height - 5 - toolStrip1.Height;
        }

        /// <summary>
        /// When called off the control's thread, it re-posts itself with BeginInvoke and returns
        /// without waiting; on that thread it sets the amplitude directly.
        /// </summary>
        public void UpdateVolumeMeter(float sample)
        {
            if (VolumeMeter.InvokeRequired)
                VolumeMeter.BeginInvoke(new delUpdateVolumeMeter(UpdateVolumeMeter), sample);
            else
                this.VolumeMeter.Amplitude = sample;
           
        }

        /// <summary>
        /// Shifts the reading by 60 and clamps it to the bar's range. For example, -20 gives 40,
        /// -75 gives 0 and 25 gives 78, the bar's Maximum. Off the UI thread it is re-posted with
        /// BeginInvoke, as the meter update is.
        /// </summary>
        public void UpdateVolumeProgressBar(int sample)
        {
            if (VolumeProgressBar.InvokeRequired)
                VolumeProgressBar.BeginInvoke(new delUpdateVolumeProgressBar(UpdateVolumeProgressBar), sample);
            else

                VolumeProgressBar.Value = Math.Max(VolumeProgressBar.Minimum, Math.Min(VolumeProgressBar.Maximum, sample + 60));

        }

        private delegate void delUpdateVolumeMeter(float sample);
        private delegate void delUpdateVolumeProgressBar(int sample);


        /// <summary>
        /// The slider gives whole numbers from 0 to 100, passed on as an int.
        /// </summary>
        private void nslVolume_ValueChanged(object sender, EventArgs e)
        {
            MicrophoneHelper.SetRecordingVolume((int)(nslVolume.Value));
        }

        private void timInputVolme_Tick(object sender, EventArgs e)
        {
        }

        private void cmbMicrophone_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateInputDevice();
        }

        /// <summary>
        /// Each close runs the Stop handler, so recording or playback of the take does not outlive
        /// the dialog.
        /// </summary>
        private void frmRecordAudio_FormClosing(object sender, FormClosingEventArgs e)
        {
            tsbStop_Click(null, null);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Polls the main form's output reader and calls Stop once playback reaches the end. Any
        /// exception while reading the position is swallowed, so that tick does nothing.
        /// </summary>
        private void timPlayer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (frmMainOwner.SoundOutputWaveFileReader.Position ==frmMainOwner.SoundOutputWaveFileReader.Length)
                    tsbStop_Click(null, null);
            }
            catch
            {
            }


        }
    }
}
