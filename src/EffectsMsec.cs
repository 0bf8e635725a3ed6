using System;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Compares by Msecs only, so sorting puts effects in time order; effects at the same
    /// millisecond compare equal whatever their EffectsIndex.
    /// </summary>
    public class EffectsMsec : IComparable<EffectsMsec>
    {
        public int Msecs = -1, EffectsIndex = -1;
        public EffectsMsec(int msecs, int effects_index)
        {
            this.Msecs = msecs;
            this.EffectsIndex = effects_index;
        }
        public int CompareTo(EffectsMsec efmsec)//if (this > that) return 1; if (this < that) return -1; else return 0;
        {
            return this.Msecs.CompareTo(efmsec.Msecs);
        }
    }
}
