using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmLabels : CustomForm
    {
        public List<int> SelectedLabels = new List<int>();
        public frmLabels(frmMain owner, bool selectMode, List<int> preselected) { }
    }
}
