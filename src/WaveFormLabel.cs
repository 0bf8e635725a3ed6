using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class WaveFormLabel : UserControl
    {
        public static WaveFormLabel ActiveMoveLabel = null;
        public static WaveFormLabel ActiveWaveFormLabel = null;
        public int StartMsecs = 0;
        public int EndMsecs = 0;
        public Label lblID = new Label();
        public TextBox txtLabel = new TextBox();
        public System.Data.DataTable dtMetadata = null;
        public string OutputFilenameWithoutExtension = "";
        public string AlbumArtImageFile = "";
        public bool HandleMoveDown = false;
        public WaveFormLabel Clone() { return new WaveFormLabel(); }
    }
}
