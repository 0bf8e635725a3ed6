using System;
using System.Collections.Generic;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// The pieces of the clip, in order; each tells which source file (or "-1" for silence) the
    /// piece comes from. Pieces are replaced, never changed, since undo keeps shallow copies.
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

        /// <summary>
        /// New pieces for clip msecs startMsecs..endMsecs, placed from offset on: pieces 0..999
        /// and 1000..2999, asked for 500..1499 at 0, give 0..499 and 500..999.
        /// </summary>
        public List<WaveItem> GetItems(int startMsecs, int endMsecs, int offset)
        {
            List<WaveItem> items = new List<WaveItem>();
            foreach (WaveItem item in this)
            {
                int s = Math.Max(startMsecs, item.StartMsecs);
                int e = Math.Min(endMsecs, item.EndMsecs);
                if (s > e) continue;
                items.Add(new WaveItem() { Filepath = item.Filepath, StartMsecs = offset + s - startMsecs, EndMsecs = offset + e - startMsecs,
                    FileStartMsecs = item.FileStartMsecs + s - item.StartMsecs, FileEndMsecs = item.FileStartMsecs + e - item.StartMsecs });
            }
            return items;
        }

        /// <summary>
        /// Puts items (from 0 on, lengthMsecs long) in place of startMsecs..endMsecs (none when
        /// endMsecs is startMsecs-1: an insert); the pieces after them move along.
        /// </summary>
        public void Replace(int startMsecs, int endMsecs, List<WaveItem> items, int lengthMsecs)
        {
            List<WaveItem> all = GetItems(0, startMsecs - 1, 0);
            WaveItems inserted = new WaveItems(WaveViewer);
            inserted.AddRange(items);
            all.AddRange(inserted.GetItems(0, int.MaxValue, startMsecs));
            all.AddRange(GetItems(endMsecs + 1, int.MaxValue, startMsecs + lengthMsecs));
            Clear();
            AddRange(all);
        }

        /// <summary>
        /// One silent piece of msecs.
        /// </summary>
        public static List<WaveItem> Silence(int msecs)
        {
            return new List<WaveItem>() { new WaveItem() { Filepath = "-1", StartMsecs = 0, EndMsecs = msecs - 1, FileStartMsecs = 0, FileEndMsecs = msecs - 1 } };
        }
    }
}
