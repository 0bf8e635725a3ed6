using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmMsgCheckBox : CustomForm
    {
        public enum MsgModeEnum { OnSilenceDetect }
        public frmMsgCheckBox(MsgModeEnum mode, string msg) { }
    }
}
