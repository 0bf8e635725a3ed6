using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Asks for the volume of the Volume tool button: VolumeControl with OK and Cancel.
    /// </summary>
    public partial class frmVolume : CustomForm
    {
        public ucVolume VolumeControl = new ucVolume();

        public frmVolume()
        {
            this.Text = TranslateHelper.Translate("Set Volume");
            this.Controls.Add(VolumeControl);
            frmNumericUpDown.AddOKCancel(this, VolumeControl.Bottom + 8);
        }
    }
}
