using System;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Which channel of a stereo file to mute: index 0 the left one, 1 the right one.
    /// </summary>
    public partial class ucMuteStereoChannels : ucEffectSettings
    {
        public ComboBox cmbMuteChannels;

        public ucMuteStereoChannels()
        {
            cmbMuteChannels = AddCombo("Mute", "Left Channel", "Right Channel");
        }
    }
}
