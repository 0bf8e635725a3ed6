using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmNumericUpDown : CustomForm
    {
        public enum EnumFormType { AddEqualizerFrequency }
        public NumericUpDown nudValue = new NumericUpDown();
        public frmNumericUpDown(EnumFormType formType) { }
    }
}
