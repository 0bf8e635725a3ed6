/*
 * Shows a fixed message with one OK button. However it closes, a ticked box turns off the setting
 * tied to its mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// A message with a "Do not show this message again" check. The mode names the setting the
    /// check clears when the message is closed.
    /// </summary>
    public partial class frmMsgCheckBox : CustomForm
    {
        public enum MsgModeEnum { OnSilenceDetect }

        private MsgModeEnum MsgMode;
        internal CheckBox chkDoNotShow = new CheckBox();
        private Label lblMsg = new Label();
        private Button btnOK = new Button();

        public frmMsgCheckBox(MsgModeEnum mode, string msg)
        {
            MsgMode = mode;
            InitializeComponent();
            lblMsg.Text = msg;
        }

        internal void frmMsgCheckBox_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Escape closes the form through the same OK button, so the tick counts then too. The
            // setting only changes in memory here.
            if (chkDoNotShow.Checked && MsgMode == MsgModeEnum.OnSilenceDetect)
            {
                Properties.Settings.Default.ShowMsgDetectSilence = false;
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblMsg.SetBounds(12, 12, 400, 60);
            this.chkDoNotShow.Text = TranslateHelper.Translate("Do not show this message again");
            this.chkDoNotShow.SetBounds(12, 80, 300, 22);
            this.btnOK.Text = TranslateHelper.Translate("OK");
            this.btnOK.SetBounds(332, 80, 80, 25);
            this.btnOK.DialogResult = DialogResult.OK;

            this.Controls.AddRange(new Control[] { this.lblMsg, this.chkDoNotShow, this.btnOK });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(424, 115);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = Module.ApplicationTitle;
            this.FormClosed += new FormClosedEventHandler(this.frmMsgCheckBox_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
