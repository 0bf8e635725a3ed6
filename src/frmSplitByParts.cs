using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmSplitByParts : CustomForm
    {
        public List<int> lstStart = new List<int>();
        public List<int> lstLen = new List<int>();
        public frmSplitByParts(bool byTime, frmMain owner) { }
    }
}
