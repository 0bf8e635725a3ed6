using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class DetailsShowHideControl : UserControl
    {
        public event EventHandler ShowDetails;
        public event EventHandler HideDetails;
    }
}
