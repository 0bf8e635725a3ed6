namespace SimpleMP3Cutter
{
    partial class frmOutputFormat
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOutputFormat));
            this.btnEncoderParametersReset = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbQuality = new System.Windows.Forms.ComboBox();
            this.lblVBRQuality = new System.Windows.Forms.Label();
            this.chkCBR = new System.Windows.Forms.CheckBox();
            this.cmbFileExtension = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbSelectFormat = new ComboBoxPopUp();
            this.nudQuality = new System.Windows.Forms.NumericUpDown();
            this.txtNotes = new System.Windows.Forms.RichTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.grpCBR = new System.Windows.Forms.GroupBox();
            this.cmbBitsPerSample = new System.Windows.Forms.ComboBox();
            this.lblBitsPerSample = new System.Windows.Forms.Label();
            this.cmbChannels = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbBitRate = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbSampleRate = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbEncoders = new System.Windows.Forms.ComboBox();
            this.chkVBR = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.txtParameterDesc = new System.Windows.Forms.RichTextBox();
            this.fplEncoderParameters = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txtArgs = new System.Windows.Forms.RichTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAdditionalFFMpegParameters = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnFillInputValues = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudQuality)).BeginInit();
            this.grpCBR.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnEncoderParametersReset
            // 
            resources.ApplyResources(this.btnEncoderParametersReset, "btnEncoderParametersReset");
            this.btnEncoderParametersReset.Name = "btnEncoderParametersReset";
            this.btnEncoderParametersReset.UseVisualStyleBackColor = true;
            this.btnEncoderParametersReset.Click += new System.EventHandler(this.btnEncoderParametersReset_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.cmbQuality);
            this.tabPage1.Controls.Add(this.lblVBRQuality);
            this.tabPage1.Controls.Add(this.chkCBR);
            this.tabPage1.Controls.Add(this.cmbFileExtension);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.cmbSelectFormat);
            this.tabPage1.Controls.Add(this.nudQuality);
            this.tabPage1.Controls.Add(this.txtNotes);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.grpCBR);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.cmbEncoders);
            this.tabPage1.Controls.Add(this.chkVBR);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ForeColor = System.Drawing.Color.DarkBlue;
            this.label17.Name = "label17";
            // 
            // cmbQuality
            // 
            this.cmbQuality.BackColor = System.Drawing.SystemColors.Control;
            this.cmbQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbQuality, "cmbQuality");
            this.cmbQuality.FormattingEnabled = true;
            this.cmbQuality.Name = "cmbQuality";
            this.cmbQuality.SelectedIndexChanged += new System.EventHandler(this.cmbQuality_SelectedIndexChanged);
            // 
            // lblVBRQuality
            // 
            resources.ApplyResources(this.lblVBRQuality, "lblVBRQuality");
            this.lblVBRQuality.BackColor = System.Drawing.Color.Transparent;
            this.lblVBRQuality.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblVBRQuality.Name = "lblVBRQuality";
            // 
            // chkCBR
            // 
            resources.ApplyResources(this.chkCBR, "chkCBR");
            this.chkCBR.BackColor = System.Drawing.Color.Transparent;
            this.chkCBR.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkCBR.Name = "chkCBR";
            this.chkCBR.UseVisualStyleBackColor = false;
            this.chkCBR.CheckedChanged += new System.EventHandler(this.chkCBR_CheckedChanged);
            // 
            // cmbFileExtension
            // 
            this.cmbFileExtension.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.cmbFileExtension, "cmbFileExtension");
            this.cmbFileExtension.FormattingEnabled = true;
            this.cmbFileExtension.Name = "cmbFileExtension";
            this.cmbFileExtension.SelectedIndexChanged += new System.EventHandler(this.cmbFileExtension_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.DarkBlue;
            this.label5.Name = "label5";
            // 
            // cmbSelectFormat
            // 
            this.cmbSelectFormat.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.cmbSelectFormat, "cmbSelectFormat");
            this.cmbSelectFormat.Name = "cmbSelectFormat";
            this.cmbSelectFormat.Click += new System.EventHandler(this.cmbSelectFormat_Click);
            // 
            // nudQuality
            // 
            resources.ApplyResources(this.nudQuality, "nudQuality");
            this.nudQuality.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.nudQuality.Name = "nudQuality";
            // 
            // txtNotes
            // 
            this.txtNotes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            resources.ApplyResources(this.txtNotes, "txtNotes");
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.DarkBlue;
            this.label4.Name = "label4";
            // 
            // grpCBR
            // 
            this.grpCBR.BackColor = System.Drawing.Color.Transparent;
            this.grpCBR.Controls.Add(this.cmbBitsPerSample);
            this.grpCBR.Controls.Add(this.lblBitsPerSample);
            this.grpCBR.Controls.Add(this.cmbChannels);
            this.grpCBR.Controls.Add(this.label8);
            this.grpCBR.Controls.Add(this.cmbBitRate);
            this.grpCBR.Controls.Add(this.label7);
            this.grpCBR.Controls.Add(this.cmbSampleRate);
            this.grpCBR.Controls.Add(this.label6);
            resources.ApplyResources(this.grpCBR, "grpCBR");
            this.grpCBR.Name = "grpCBR";
            this.grpCBR.TabStop = false;
            // 
            // cmbBitsPerSample
            // 
            this.cmbBitsPerSample.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.cmbBitsPerSample, "cmbBitsPerSample");
            this.cmbBitsPerSample.FormattingEnabled = true;
            this.cmbBitsPerSample.Name = "cmbBitsPerSample";
            // 
            // lblBitsPerSample
            // 
            resources.ApplyResources(this.lblBitsPerSample, "lblBitsPerSample");
            this.lblBitsPerSample.BackColor = System.Drawing.Color.Transparent;
            this.lblBitsPerSample.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblBitsPerSample.Name = "lblBitsPerSample";
            // 
            // cmbChannels
            // 
            this.cmbChannels.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.cmbChannels, "cmbChannels");
            this.cmbChannels.FormattingEnabled = true;
            this.cmbChannels.Name = "cmbChannels";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.Color.DarkBlue;
            this.label8.Name = "label8";
            // 
            // cmbBitRate
            // 
            this.cmbBitRate.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.cmbBitRate, "cmbBitRate");
            this.cmbBitRate.FormattingEnabled = true;
            this.cmbBitRate.Name = "cmbBitRate";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.DarkBlue;
            this.label7.Name = "label7";
            // 
            // cmbSampleRate
            // 
            this.cmbSampleRate.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.cmbSampleRate, "cmbSampleRate");
            this.cmbSampleRate.FormattingEnabled = true;
            this.cmbSampleRate.Name = "cmbSampleRate";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.DarkBlue;
            this.label6.Name = "label6";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.DarkBlue;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label1.Name = "label1";
            // 
            // cmbEncoders
            // 
            this.cmbEncoders.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.cmbEncoders, "cmbEncoders");
            this.cmbEncoders.FormattingEnabled = true;
            this.cmbEncoders.Name = "cmbEncoders";
            this.cmbEncoders.SelectedIndexChanged += new System.EventHandler(this.cmbEncoders_SelectedIndexChanged);
            // 
            // chkVBR
            // 
            resources.ApplyResources(this.chkVBR, "chkVBR");
            this.chkVBR.BackColor = System.Drawing.Color.Transparent;
            this.chkVBR.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkVBR.Name = "chkVBR";
            this.chkVBR.UseVisualStyleBackColor = false;
            this.chkVBR.CheckedChanged += new System.EventHandler(this.chkVBR_CheckedChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.txtParameterDesc);
            this.tabPage3.Controls.Add(this.fplEncoderParameters);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // txtParameterDesc
            // 
            this.txtParameterDesc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            resources.ApplyResources(this.txtParameterDesc, "txtParameterDesc");
            this.txtParameterDesc.Name = "txtParameterDesc";
            this.txtParameterDesc.ReadOnly = true;
            // 
            // fplEncoderParameters
            // 
            resources.ApplyResources(this.fplEncoderParameters, "fplEncoderParameters");
            this.fplEncoderParameters.Name = "fplEncoderParameters";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txtArgs);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.txtAdditionalFFMpegParameters);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtArgs
            // 
            this.txtArgs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            resources.ApplyResources(this.txtArgs, "txtArgs");
            this.txtArgs.Name = "txtArgs";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ForeColor = System.Drawing.Color.DarkBlue;
            this.label9.Name = "label9";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.DarkBlue;
            this.label3.Name = "label3";
            // 
            // txtAdditionalFFMpegParameters
            // 
            resources.ApplyResources(this.txtAdditionalFFMpegParameters, "txtAdditionalFFMpegParameters");
            this.txtAdditionalFFMpegParameters.Name = "txtAdditionalFFMpegParameters";
            this.txtAdditionalFFMpegParameters.TextChanged += new System.EventHandler(this.txtAdditionalFFMpegParameters_TextChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnFillInputValues
            // 
            resources.ApplyResources(this.btnFillInputValues, "btnFillInputValues");
            this.btnFillInputValues.Name = "btnFillInputValues";
            this.btnFillInputValues.UseVisualStyleBackColor = true;
            this.btnFillInputValues.Click += new System.EventHandler(this.btnFillInputValues_Click);
            // 
            // frmOutputFormat
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnFillInputValues);
            this.Controls.Add(this.btnEncoderParametersReset);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmOutputFormat";
            this.Load += new System.EventHandler(this.frmOutputFormat_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudQuality)).EndInit();
            this.grpCBR.ResumeLayout(false);
            this.grpCBR.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox cmbEncoders;
        private System.Windows.Forms.CheckBox chkVBR;
        private System.Windows.Forms.CheckBox chkCBR;
        private System.Windows.Forms.GroupBox grpCBR;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAdditionalFFMpegParameters;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.RichTextBox txtNotes;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.NumericUpDown nudQuality;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.FlowLayoutPanel fplEncoderParameters;
        private System.Windows.Forms.RichTextBox txtParameterDesc;
        private ComboBoxPopUp cmbSelectFormat;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.ComboBox cmbFileExtension;
        public System.Windows.Forms.ComboBox cmbBitsPerSample;
        private System.Windows.Forms.Label lblBitsPerSample;
        public System.Windows.Forms.ComboBox cmbChannels;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.ComboBox cmbBitRate;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.ComboBox cmbSampleRate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RichTextBox txtArgs;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnEncoderParametersReset;
        private System.Windows.Forms.Label lblVBRQuality;
        private System.Windows.Forms.Label label17;
        public System.Windows.Forms.ComboBox cmbQuality;
        private System.Windows.Forms.Button btnFillInputValues;
    }
}
