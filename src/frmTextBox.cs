using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmTextBox : CustomForm
    {
        public TextBox txtBox = new TextBox();
        public Button btnCancel2 = new Button();
        public frmTextBox() { }
    }
}
