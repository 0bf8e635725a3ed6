/*
 * A settings dialog that shows the SDK's stored consent choice in a checkbox and lets a consenting
 * user opt out. The constructor builds the controls and then seeds the checkbox from the SDK. The
 * Save button compares the SDK's current choice with the box. It then either confirms, calls the
 * opt-out and ends the process, or closes with OK. Cancel closes with Cancel without touching the
 * SDK.
 */
namespace SimpleMP3Cutter
{
    public class frmSettings : CustomForm
    {
        private bool settingsChanged = false;
        private readonly global::BrightData.Api brightSdkApi;

        /// <summary>
        /// This constructor accepts the Consent SDK instance as a param.
        /// </summary>
        public frmSettings(global::BrightData.Api brightSdk)
        {
            InitializeComponent();
            brightSdkApi = brightSdk;

            // An unset choice reads as false, so the box starts unchecked.
            checkBoxDataHolderConsent.Checked = brightSdkApi.ConsentChoice.GetValueOrDefault();
            checkBoxDataHolderConsent.Click += checkBoxDataHolderConsent_Click;
        }

        protected override void OnClosing(global::System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        private void buttonOk_Click(object sender, global::System.EventArgs e)
        {
            // Only a user who consented and has unticked the box is asked to opt out. Otherwise
            // the dialog simply closes with OK.
            if (brightSdkApi.ConsentChoice == true && !checkBoxDataHolderConsent.Checked)
            {
                if (global::System.Windows.Forms.MessageBox.Show("Do you are really sure do you want to opt out from both XXXXXX.com Services and your Position in the XXXXXX network, meaning you will no longer receive payments from XXXXXX, you will not be able to use any of the service until you optin again in the future.", "Opt out confirmation", global::System.Windows.Forms.MessageBoxButtons.YesNo) == global::System.Windows.Forms.DialogResult.Yes)
                {
                    // Blocks further input while the opt-out call runs.
                    Cursor = global::System.Windows.Forms.Cursors.WaitCursor;
                    Enabled = false;

                    brightSdkApi.OptOut();

                    // The process ends right after opting out, so this path never sets a dialog
                    // result.
                    System.Environment.Exit(0);
                }
            }

            // Answering No to the confirmation also lands here, so the box may stay unticked while
            // the SDK's consent is unchanged.
            DialogResult = global::System.Windows.Forms.DialogResult.OK;
        }

        private void frmSettings_Load(object sender, global::System.EventArgs e)
        {
        }

        private void buttonCancel_Click(object sender, global::System.EventArgs e)
        {
            DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
        }

        private void checkBoxDataHolderConsent_Click(object sender, global::System.EventArgs e)
        {
        }

        private void brightSdk_OnConsentChoiceChanged(object sender, global::BrightData.Api.ConsentChoiceChangedEventArgs e)
        {
        }

        private void linkLabel1_LinkClicked(object sender, global::System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            global::System.Diagnostics.Process.Start("https://xxxxx.com/privacy_policy");
        }

        /// <summary>
        /// Releases the designer's component container, if one exists, before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and positions the controls and wires the Save, Cancel, checkbox and link
        /// handlers; it runs before the constructor reads consent.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonSave = new global::System.Windows.Forms.Button();
            this.buttonCancel = new global::System.Windows.Forms.Button();
            this.checkBoxDataHolderConsent = new global::System.Windows.Forms.CheckBox();
            this.linkLabel1 = new global::System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            this.buttonSave.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSave.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.buttonSave.Image = global::SimpleMP3Cutter.Properties.Resources.check;
            this.buttonSave.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.buttonSave.Location = new global::System.Drawing.Point(77, 132);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new global::System.Drawing.Size(135, 29);
            this.buttonSave.TabIndex = 18;
            this.buttonSave.Text = "Save details";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new global::System.EventHandler(this.buttonOk_Click);
            this.buttonCancel.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.buttonCancel.Image = global::SimpleMP3Cutter.Properties.Resources.exit;
            this.buttonCancel.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new global::System.Drawing.Point(228, 132);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new global::System.Drawing.Size(135, 29);
            this.buttonCancel.TabIndex = 19;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new global::System.EventHandler(this.buttonCancel_Click);
            this.checkBoxDataHolderConsent.AutoSize = true;
            this.checkBoxDataHolderConsent.BackColor = global::System.Drawing.Color.Transparent;
            this.checkBoxDataHolderConsent.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 161);
            this.checkBoxDataHolderConsent.ForeColor = global::System.Drawing.Color.DarkBlue;
            this.checkBoxDataHolderConsent.Location = new global::System.Drawing.Point(77, 33);
            this.checkBoxDataHolderConsent.Name = "checkBox1";
            this.checkBoxDataHolderConsent.Size = new global::System.Drawing.Size(163, 20);
            this.checkBoxDataHolderConsent.TabIndex = 20;
            this.checkBoxDataHolderConsent.Text = "I consent to be a node";
            this.checkBoxDataHolderConsent.UseVisualStyleBackColor = false;
            this.checkBoxDataHolderConsent.Click += new global::System.EventHandler(this.checkBoxDataHolderConsent_Click);
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = global::System.Drawing.Color.Transparent;
            this.linkLabel1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 161);
            this.linkLabel1.Location = new global::System.Drawing.Point(265, 33);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new global::System.Drawing.Size(85, 16);
            this.linkLabel1.TabIndex = 21;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Privacy Policy";
            this.linkLabel1.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new global::System.Drawing.Size(444, 173);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.checkBoxDataHolderConsent);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new global::System.Drawing.Size(300, 99);
            this.Name = "frmSettings";
            this.Text = "Settings";
            this.Load += new global::System.EventHandler(this.frmSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private global::System.ComponentModel.IContainer components = null;
        private global::System.Windows.Forms.Button buttonSave;
        private global::System.Windows.Forms.Button buttonCancel;
        private global::System.Windows.Forms.CheckBox checkBoxDataHolderConsent;
        private global::System.Windows.Forms.LinkLabel linkLabel1;
    }
}
