/*
 * One dialog serves two uses. For an output subfolder name, OK checks the text; in caption mode,
 * OK accepts any line. Callers read txtSubfolder after OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Asks for the name of the subfolder of the input file's folder that outputs go to. The
    /// caption mode asks for any one line of text instead (e.g. a bookmark caption).
    /// </summary>
    public partial class frmOutputSubFolder : CustomForm
    {
        public TextBox txtSubfolder = new TextBox();
        private Label lblSubfolder = new Label();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();
        /// <summary>
        /// Only the four-argument constructor sets this. Passing false there keeps the subfolder
        /// checks but uses the caller's texts.
        /// </summary>
        private bool CaptionMode = false;

        public frmOutputSubFolder()
        {
            InitializeComponent();
            lblSubfolder.Text = TranslateHelper.Translate("Subfolder") + ":";
            Text = TranslateHelper.Translate("Subfolder of Input File");
        }

        public frmOutputSubFolder(bool captionMode, string label, string title, string text)
        {
            InitializeComponent();
            CaptionMode = captionMode;
            lblSubfolder.Text = label;
            Text = title;
            txtSubfolder.Text = text;
        }

        /// <summary>
        /// A subfolder name must be a non-empty single folder name; a caption is taken as typed.
        /// </summary>
        internal void btnOK_Click(object sender, EventArgs e)
        {
            if (!CaptionMode)
            {
                // Text of only spaces counts as empty, but the untrimmed text is what callers get
                // back.
                if (txtSubfolder.Text.Trim() == string.Empty)
                {
                    Module.ShowMessage("Please enter a Subfolder Name !");
                    return;
                }
                // Rejects the characters \ / : * ? " < > |, so a nested path such as "a\b" is
                // refused.
                if (txtSubfolder.Text.IndexOfAny("\\/:*?\"<>|".ToCharArray()) >= 0)
                {
                    Module.ShowMessage("Please enter a valid Subfolder Name !");
                    return;
                }
            }
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblSubfolder.SetBounds(12, 18, 90, 20);
            this.txtSubfolder.SetBounds(105, 15, 250, 22);
            this.btnOK.Text = TranslateHelper.Translate("OK");
            this.btnOK.SetBounds(185, 52, 80, 25);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = TranslateHelper.Translate("Cancel");
            this.btnCancel.SetBounds(275, 52, 80, 25);
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.AddRange(new Control[] { this.lblSubfolder, this.txtSubfolder, this.btnOK, this.btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(370, 90);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
