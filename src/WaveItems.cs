using System.Collections.Generic;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// The pieces of the clip, in order; each tells which source file (or "-1" for silence) the
    /// piece comes from.
    /// </summary>
    public class WaveItems : List<WaveItem>
    {
        public Custom4dotsWaveViewer WaveViewer;

        public WaveItems(Custom4dotsWaveViewer waveViewer)
        {
            WaveViewer = waveViewer;
        }

        /// <summary>
        /// The index of the piece that holds msecs, or -1.
        /// </summary>
        public int GetWaveItemFromMsecs(int msecs)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].StartMsecs <= msecs && msecs <= this[i].EndMsecs)
                    return i;
            }
            return -1;
        }
    }
}
