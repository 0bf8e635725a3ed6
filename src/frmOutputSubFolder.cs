using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmOutputSubFolder : CustomForm
    {
        public TextBox txtSubfolder = new TextBox();
        public frmOutputSubFolder() { }
        public frmOutputSubFolder(bool captionMode, string label, string title, string text) { }
    }
}
