using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Asks what to do with an output file that already exists: overwrite it, skip it or write
    /// under a new name. OK leaves the path to write in txtNewFile unless Skip is chosen.
    /// </summary>
    public partial class frmOutputFileAsk : CustomForm
    {
        /// <summary>
        /// Set by "Repeat for all": the next existing files get the same action, by index
        /// (0 overwrite, 1 skip, 2 rename), without asking again, except rename, which still asks
        /// for each name.
        /// </summary>
        public static bool OutputFileActionRepeat = false;
        public static int RepeatActionIndex = -1;
        public RadioButton rdOverwrite = new RadioButton();
        public RadioButton rdSkip = new RadioButton();
        public RadioButton rdRename = new RadioButton();
        public TextBox txtNewFile = new TextBox();
        public CheckBox chkRepeat = new CheckBox();
        private Label lblFile = new Label();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();
        private string FullFilepath;

        /// <summary>
        /// The new name offered is the first free one with the suffix of the options.
        /// </summary>
        public frmOutputFileAsk(string fileName, string folder, frmMain owner)
        {
            FullFilepath = Path.Combine(folder, fileName);
            InitializeComponent();
            lblFile.Text = FullFilepath;
            txtNewFile.Text = owner.GetOutputFilepathsHelper.GetFinalFilenameWithSuffix(FullFilepath);
        }

        /// <summary>
        /// The repeated action for the next existing file: its own path to overwrite, or the path
        /// after "|||SKIP|||".
        /// </summary>
        public string CalculateOutputFileRepeatAction(string fileName, string folder)
        {
            string filepath = Path.Combine(folder, fileName);

            if (RepeatActionIndex == 1)
            {
                return "|||SKIP|||" + filepath;
            }
            return filepath;
        }

        internal void btnOK_Click(object sender, EventArgs e)
        {
            if (rdRename.Checked)
            {
                if (txtNewFile.Text.Trim() == string.Empty)
                {
                    Module.ShowMessage("Please insert a non-empty Value !");
                    return;
                }
                if (File.Exists(txtNewFile.Text))
                {
                    Module.ShowMessage("Renamed File already exists !");
                    return;
                }
            }
            else
            {
                txtNewFile.Text = FullFilepath;
            }

            OutputFileActionRepeat = chkRepeat.Checked;
            RepeatActionIndex = rdOverwrite.Checked ? 0 : (rdSkip.Checked ? 1 : 2);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            Label lblExists = new Label() { Text = TranslateHelper.Translate("The Output File already exists :"), AutoSize = true };
            lblExists.Location = new Point(12, 12);
            this.lblFile.SetBounds(12, 32, 460, 20);
            this.lblFile.AutoEllipsis = true;
            this.rdOverwrite.Text = TranslateHelper.Translate("Overwrite");
            this.rdOverwrite.SetBounds(12, 58, 300, 22);
            this.rdSkip.Text = TranslateHelper.Translate("Skip");
            this.rdSkip.SetBounds(12, 82, 300, 22);
            this.rdSkip.Checked = true;
            this.rdRename.Text = TranslateHelper.Translate("Rename to") + " :";
            this.rdRename.SetBounds(12, 106, 300, 22);
            this.txtNewFile.SetBounds(30, 130, 442, 22);
            this.chkRepeat.Text = TranslateHelper.Translate("Repeat for all Files");
            this.chkRepeat.SetBounds(12, 162, 300, 22);
            this.btnOK.Text = TranslateHelper.Translate("OK");
            this.btnOK.SetBounds(302, 194, 80, 25);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = TranslateHelper.Translate("Cancel");
            this.btnCancel.SetBounds(392, 194, 80, 25);
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.AddRange(new Control[] { lblExists, this.lblFile, this.rdOverwrite, this.rdSkip, this.rdRename, this.txtNewFile, this.chkRepeat, this.btnOK, this.btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(484, 230);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = Module.ApplicationTitle;
            this.ResumeLayout(false);
        }
    }
}
