using System;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// A band's gain; -1 Hz is the preamp. Sorted by frequency.
    /// </summary>
    public class EqualizerSliderValue : IComparable<EqualizerSliderValue>
    {
        public int Hz;
        public int Value;

        public EqualizerSliderValue(int hz, int value)
        {
            Hz = hz;
            Value = value;
        }

        public int CompareTo(EqualizerSliderValue other)
        {
            return Hz.CompareTo(other.Hz);
        }
    }
}
