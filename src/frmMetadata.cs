using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmMetadata : CustomForm
    {
        public frmMetadata(frmMain owner) { }
        public static void FillInitialMetadata(string filepath, frmMain owner) { }
    }
}
