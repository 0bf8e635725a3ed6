/*
 * Converts a detected silence, given as start and duration strings in seconds, into millisecond
 * bounds and a single cut point.
 */
namespace SimpleMP3Cutter
{
    public class Silence
    {
        public int Start, End, Duration, Middle;
        public Silence(string start, string duration)
        {
            this.Start = TimeUpDownControl.StringSecsToMsecs(start);
            this.Duration = TimeUpDownControl.StringSecsToMsecs(duration);
            this.End = this.Start + this.Duration;
            // The cut point is the midpoint, capped at SilenceDuration after the start; for
            // example, start 1000 and duration 4000 with a setting of 500 give 3000, capped to
            // 1500.
            this.Middle = (int)(this.Start + (this.Duration / 2m));
            int cut_silence = this.Start + SimpleMP3Cutter.Properties.Settings.Default.SilenceDuration;
            if (this.Middle > cut_silence)
                this.Middle = cut_silence;
        }
    }
}
