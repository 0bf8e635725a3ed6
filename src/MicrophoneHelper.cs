using System;
using NAudio.Wave;
using NAudio.Mixer;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Records from a WaveIn device into RecordTempFile and reports the elapsed time and level
    /// to the recording form. Buffers arrive on the device's own thread, so every form update goes
    /// through BeginInvoke. While paused the buffers are dropped and recordingState stays
    /// Recording.
    /// </summary>
    public class MicrophoneHelper
    {
        public frmMain frmMainOwner = null;
        public frmRecordAudio frmRecordAudioOwner = null;
        public RecordingState recordingState = RecordingState.Stopped;
        public WaveFormat recordingFormat = null;
        public string RecordTempFile = "";

        private WaveIn waveIn = null;
        private WaveFileWriter writer = null;
        private bool paused = false;
        private int recordingDevice = 0;

        public MicrophoneHelper(frmMain owner, frmRecordAudio recordForm) { frmMainOwner = owner; frmRecordAudioOwner = recordForm; }

        /// <summary>
        /// Lists the WaveIn devices in device order, so cmbMicrophone.SelectedIndex is the device
        /// number; the first one is selected.
        /// </summary>
        public void EnumerateAudioDevices()
        {
            frmRecordAudioOwner.cmbMicrophone.Items.Clear();
            for (int i = 0; i < WaveIn.DeviceCount; i++)
            {
                frmRecordAudioOwner.cmbMicrophone.Items.Add(WaveIn.GetCapabilities(i).ProductName);
            }
            if (frmRecordAudioOwner.cmbMicrophone.Items.Count > 0)
                frmRecordAudioOwner.cmbMicrophone.SelectedIndex = 0;
        }

        /// <summary>
        /// The take is written with the rate and bits of format and one or two channels. A
        /// function callback hands the buffers back; a window callback would stop after its
        /// first buffers.
        /// </summary>
        public void Record(int device, WaveFormat format, bool stereo)
        {
            recordingDevice = device;
            recordingFormat = new WaveFormat(format.SampleRate, format.BitsPerSample, stereo ? 2 : 1);
            RecordTempFile = Properties.Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            Module.GeneratedTemporaryFiles.Add(RecordTempFile);
            writer = new WaveFileWriter(RecordTempFile, recordingFormat);

            waveIn = new WaveIn(WaveCallbackInfo.FunctionCallback());
            waveIn.DeviceNumber = device;
            waveIn.WaveFormat = recordingFormat;
            waveIn.DataAvailable += waveIn_DataAvailable;
            paused = false;
            recordingState = RecordingState.Recording;
            waveIn.StartRecording();
            SetRecordingVolume((int)frmRecordAudioOwner.nslVolume.Value);
        }

        void waveIn_DataAvailable(object sender, WaveInEventArgs e)
        {
            int msecs;
            float peak = 0;
            lock (this)
            {
                if (writer == null || paused) return;
                writer.Write(e.Buffer, 0, e.BytesRecorded);
                msecs = (int)(writer.Length * 1000 / recordingFormat.AverageBytesPerSecond);
            }
            // The level is the buffer's peak sample, 16 or 32 bits, scaled to 0..1.
            int bytes = recordingFormat.BitsPerSample / 8;
            for (int i = 0; i + bytes <= e.BytesRecorded; i += bytes)
            {
                float s = bytes == 2 ? BitConverter.ToInt16(e.Buffer, i) / 32768f : bytes == 4 ? BitConverter.ToInt32(e.Buffer, i) / 2147483648f : 0;
                peak = Math.Max(peak, Math.Abs(s));
            }
            frmRecordAudioOwner.UpdateVolumeMeter(peak);
            frmRecordAudioOwner.UpdateVolumeProgressBar(peak > 0 ? (int)(20 * Math.Log10(peak)) : -60);
            frmRecordAudioOwner.BeginInvoke(new Action(delegate
            {
                if (recordingState != RecordingState.Recording) return;
                frmRecordAudioOwner.RecordingMsecsLength = msecs;
                frmRecordAudioOwner.lblRecordingTime.Text = TimeUpDownControl.MsecsToString(msecs);
                if (frmRecordAudioOwner.MaxRecMsecs != -1)
                {
                    frmRecordAudioOwner.lblRemainingTime.Text = TimeUpDownControl.MsecsToString(Math.Max(0, frmRecordAudioOwner.MaxRecMsecs - msecs));
                    if (msecs >= frmRecordAudioOwner.MaxRecMsecs)
                        frmRecordAudioOwner.tsbStop_Click(null, null);
                }
            }));
        }

        public void PauseRecording()
        {
            paused = true;
        }

        public void ResumeRecording()
        {
            paused = false;
        }

        /// <summary>
        /// Stops the device and closes the WAV; also called when Stop ends playback of the take,
        /// then there is nothing to close.
        /// </summary>
        public void StopRecording()
        {
            if (waveIn != null)
            {
                waveIn.StopRecording();
                waveIn.Dispose();
                waveIn = null;
            }
            lock (this)
            {
                if (writer != null)
                {
                    writer.Close();
                    writer = null;
                }
            }
            recordingState = RecordingState.Stopped;
        }

        /// <summary>
        /// Sets the device's recording level through its mixer line. A device without a mixer
        /// throws MmException, and its level stays as it is.
        /// </summary>
        public void SetRecordingVolume(int volume)
        {
            try
            {
                MixerLine line = new MixerLine((IntPtr)recordingDevice, 0, MixerFlags.WaveIn);
                foreach (MixerControl control in line.Controls)
                {
                    if (control.ControlType == MixerControlType.Volume)
                        ((UnsignedMixerControl)control).Percent = volume;
                }
            }
            catch (NAudio.MmException ex)
            {
                frmLog.WriteToLog(TranslateHelper.Translate("Error could not show Volume of Input Device !") + " " + ex.Message);
            }
        }
    }
}
