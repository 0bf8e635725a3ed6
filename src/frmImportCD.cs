using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmImportCD : CustomForm
    {
        public ImportCDArgs SelectedImportCDArgs = new ImportCDArgs();
        public frmImportCD() { }
    }
}
