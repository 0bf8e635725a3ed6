using NAudio.Wave;

namespace SimpleMP3Cutter
{
    public class MicrophoneHelper
    {
        public frmMain frmMainOwner = null;
        public frmRecordAudio frmRecordAudioOwner = null;
        public RecordingState recordingState = RecordingState.Stopped;
        public WaveFormat recordingFormat = null;
        public string RecordTempFile = "";
        public MicrophoneHelper(frmMain owner, frmRecordAudio recordForm) { frmMainOwner = owner; frmRecordAudioOwner = recordForm; }
        public void EnumerateAudioDevices() { }
        public void Record(int device, WaveFormat format, bool stereo) { }
        public void PauseRecording() { }
        public void ResumeRecording() { }
        public void StopRecording() { }
        public void SetRecordingVolume(int volume) { }
    }
}
