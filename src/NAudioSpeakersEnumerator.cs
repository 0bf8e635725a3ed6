using System.Collections.Generic;
using NAudio.Wave;

namespace SimpleMP3Cutter
{
    public class NAudioSpeakersEnumerator
    {
        private static List<string> _EnumNaudioSpeakers = null;

        /// <summary>
        /// The names of the output devices, in WaveOut.DeviceNumber order. Set it to null to have
        /// it read again.
        /// </summary>
        public static List<string> EnumNaudioSpeakers
        {
            get
            {
                if (_EnumNaudioSpeakers == null)
                {
                    _EnumNaudioSpeakers = new List<string>();
                    for (int i = 0; i < WaveOut.DeviceCount; i++)
                        _EnumNaudioSpeakers.Add(WaveOut.GetCapabilities(i).ProductName);
                }
                return _EnumNaudioSpeakers;
            }
            set { _EnumNaudioSpeakers = value; }
        }
    }
}
