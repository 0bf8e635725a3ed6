using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmOutputFileAsk : CustomForm
    {
        public static bool OutputFileActionRepeat = false;
        public static int RepeatActionIndex = -1;
        public RadioButton rdSkip = new RadioButton();
        public RadioButton rdRename = new RadioButton();
        public TextBox txtNewFile = new TextBox();
        public frmOutputFileAsk(string fileName, string folder, frmMain owner) { }
        public string CalculateOutputFileRepeatAction(string fileName, string folder) { return System.IO.Path.Combine(folder, fileName); }
    }
}
