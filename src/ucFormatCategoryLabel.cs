using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class ucFormatCategoryLabel : UserControl
    {
        public ucFormatCategoryLabel(string title) { }
    }
}
