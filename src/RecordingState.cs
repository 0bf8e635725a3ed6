namespace SimpleMP3Cutter
{
    /// <summary>
    /// Pausing keeps the state Recording.
    /// </summary>
    public enum RecordingState { Stopped, Recording }
}
