namespace SimpleMP3Cutter
{
    partial class frmOptions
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.chkDrawTimeSelection = new System.Windows.Forms.CheckBox();
            this.chkDrawDuration = new System.Windows.Forms.CheckBox();
            this.btnZoomColor = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSelectionColor = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnWaveformColor = new System.Windows.Forms.Button();
            this.btnBackgroundColor = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.chkKeepLastModificationDate = new System.Windows.Forms.CheckBox();
            this.chkKeepCreationDate = new System.Windows.Forms.CheckBox();
            this.chkUseFFMPEG32bit = new System.Windows.Forms.CheckBox();
            this.chkUseFFMPEG64bit = new System.Windows.Forms.CheckBox();
            this.chkUndoUnlimited = new System.Windows.Forms.CheckBox();
            this.nudMaxUndoSteps = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.chkWriteToLog = new System.Windows.Forms.CheckBox();
            this.tudIncreaseView = new TimeUpDownControl();
            this.label5 = new System.Windows.Forms.Label();
            this.chkNormalize = new System.Windows.Forms.CheckBox();
            this.chkJoinCutByLabels = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label10 = new System.Windows.Forms.Label();
            this.txtOutputFilenamePattern = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnOpenOutputFolder = new System.Windows.Forms.Button();
            this.txtPreview = new System.Windows.Forms.TextBox();
            this.btnBrowseOutputFolder = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbOutputFolder = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.lblOutputFolder = new System.Windows.Forms.Label();
            this.rdOverwrite = new System.Windows.Forms.RadioButton();
            this.label15 = new System.Windows.Forms.Label();
            this.rdSkip = new System.Windows.Forms.RadioButton();
            this.label16 = new System.Windows.Forms.Label();
            this.rdAsk = new System.Windows.Forms.RadioButton();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.rdSuffix = new System.Windows.Forms.RadioButton();
            this.rdPrefix = new System.Windows.Forms.RadioButton();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.rdDoneOpenInNewWindow = new System.Windows.Forms.RadioButton();
            this.txtDoneOtherAppSwitch = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkDoneMsgBoxSuccess = new System.Windows.Forms.CheckBox();
            this.txtDoneOtherApp = new System.Windows.Forms.TextBox();
            this.btnDoneOtherApp = new System.Windows.Forms.Button();
            this.rdDoneOtherApp = new System.Windows.Forms.RadioButton();
            this.rdDoneExplore = new System.Windows.Forms.RadioButton();
            this.rdDoneExecute = new System.Windows.Forms.RadioButton();
            this.rdDoneDoNothing = new System.Windows.Forms.RadioButton();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label17 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.nudSilenceDb = new System.Windows.Forms.NumericUpDown();
            this.tudSilenceDuration = new TimeUpDownControl();
            this.label8 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.cmbBits = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbSamplingRate = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.txtTempPath = new System.Windows.Forms.TextBox();
            this.btnBrowseTempPath = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.chkPreventSleep = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxUndoSteps)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSilenceDb)).BeginInit();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.SuspendLayout();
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
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.chkDrawTimeSelection);
            this.tabPage1.Controls.Add(this.chkDrawDuration);
            this.tabPage1.Controls.Add(this.btnZoomColor);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.btnSelectionColor);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.btnWaveformColor);
            this.tabPage1.Controls.Add(this.btnBackgroundColor);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.label2);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // chkDrawTimeSelection
            // 
            resources.ApplyResources(this.chkDrawTimeSelection, "chkDrawTimeSelection");
            this.chkDrawTimeSelection.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkDrawTimeSelection.Name = "chkDrawTimeSelection";
            this.chkDrawTimeSelection.UseVisualStyleBackColor = true;
            this.chkDrawTimeSelection.CheckedChanged += new System.EventHandler(this.chkDrawTimeSelection_CheckedChanged);
            // 
            // chkDrawDuration
            // 
            resources.ApplyResources(this.chkDrawDuration, "chkDrawDuration");
            this.chkDrawDuration.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkDrawDuration.Name = "chkDrawDuration";
            this.chkDrawDuration.UseVisualStyleBackColor = true;
            this.chkDrawDuration.CheckedChanged += new System.EventHandler(this.chkDrawDuration_CheckedChanged);
            // 
            // btnZoomColor
            // 
            this.btnZoomColor.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnZoomColor, "btnZoomColor");
            this.btnZoomColor.Name = "btnZoomColor";
            this.btnZoomColor.UseVisualStyleBackColor = true;
            this.btnZoomColor.Click += new System.EventHandler(this.btnZoomColor_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.DarkBlue;
            this.label4.Name = "label4";
            // 
            // btnSelectionColor
            // 
            this.btnSelectionColor.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnSelectionColor, "btnSelectionColor");
            this.btnSelectionColor.Name = "btnSelectionColor";
            this.btnSelectionColor.UseVisualStyleBackColor = true;
            this.btnSelectionColor.Click += new System.EventHandler(this.btnSelectionColor_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.DarkBlue;
            this.label3.Name = "label3";
            // 
            // btnWaveformColor
            // 
            this.btnWaveformColor.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnWaveformColor, "btnWaveformColor");
            this.btnWaveformColor.Name = "btnWaveformColor";
            this.btnWaveformColor.UseVisualStyleBackColor = true;
            this.btnWaveformColor.Click += new System.EventHandler(this.btnWaveformColor_Click);
            // 
            // btnBackgroundColor
            // 
            this.btnBackgroundColor.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnBackgroundColor, "btnBackgroundColor");
            this.btnBackgroundColor.Name = "btnBackgroundColor";
            this.btnBackgroundColor.UseVisualStyleBackColor = true;
            this.btnBackgroundColor.Click += new System.EventHandler(this.btnBackgroundColor_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.DarkBlue;
            this.label2.Name = "label2";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.chkPreventSleep);
            this.tabPage2.Controls.Add(this.chkKeepLastModificationDate);
            this.tabPage2.Controls.Add(this.chkKeepCreationDate);
            this.tabPage2.Controls.Add(this.chkUseFFMPEG32bit);
            this.tabPage2.Controls.Add(this.chkUseFFMPEG64bit);
            this.tabPage2.Controls.Add(this.chkUndoUnlimited);
            this.tabPage2.Controls.Add(this.nudMaxUndoSteps);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.chkWriteToLog);
            this.tabPage2.Controls.Add(this.tudIncreaseView);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.chkNormalize);
            this.tabPage2.Controls.Add(this.chkJoinCutByLabels);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // chkKeepLastModificationDate
            // 
            resources.ApplyResources(this.chkKeepLastModificationDate, "chkKeepLastModificationDate");
            this.chkKeepLastModificationDate.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkKeepLastModificationDate.Name = "chkKeepLastModificationDate";
            this.chkKeepLastModificationDate.UseVisualStyleBackColor = true;
            // 
            // chkKeepCreationDate
            // 
            resources.ApplyResources(this.chkKeepCreationDate, "chkKeepCreationDate");
            this.chkKeepCreationDate.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkKeepCreationDate.Name = "chkKeepCreationDate";
            this.chkKeepCreationDate.UseVisualStyleBackColor = true;
            // 
            // chkUseFFMPEG32bit
            // 
            resources.ApplyResources(this.chkUseFFMPEG32bit, "chkUseFFMPEG32bit");
            this.chkUseFFMPEG32bit.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkUseFFMPEG32bit.Name = "chkUseFFMPEG32bit";
            this.chkUseFFMPEG32bit.UseVisualStyleBackColor = true;
            this.chkUseFFMPEG32bit.CheckedChanged += new System.EventHandler(this.chkUseFFMPEG32bit_CheckedChanged);
            // 
            // chkUseFFMPEG64bit
            // 
            resources.ApplyResources(this.chkUseFFMPEG64bit, "chkUseFFMPEG64bit");
            this.chkUseFFMPEG64bit.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkUseFFMPEG64bit.Name = "chkUseFFMPEG64bit";
            this.chkUseFFMPEG64bit.UseVisualStyleBackColor = true;
            this.chkUseFFMPEG64bit.CheckedChanged += new System.EventHandler(this.chkUseFFMPEG64bit_CheckedChanged);
            // 
            // chkUndoUnlimited
            // 
            resources.ApplyResources(this.chkUndoUnlimited, "chkUndoUnlimited");
            this.chkUndoUnlimited.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkUndoUnlimited.Name = "chkUndoUnlimited";
            this.chkUndoUnlimited.UseVisualStyleBackColor = true;
            this.chkUndoUnlimited.CheckedChanged += new System.EventHandler(this.chkUndoUnlimited_CheckedChanged);
            // 
            // nudMaxUndoSteps
            // 
            resources.ApplyResources(this.nudMaxUndoSteps, "nudMaxUndoSteps");
            this.nudMaxUndoSteps.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudMaxUndoSteps.Name = "nudMaxUndoSteps";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.DarkBlue;
            this.label6.Name = "label6";
            // 
            // chkWriteToLog
            // 
            resources.ApplyResources(this.chkWriteToLog, "chkWriteToLog");
            this.chkWriteToLog.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkWriteToLog.Name = "chkWriteToLog";
            this.chkWriteToLog.UseVisualStyleBackColor = true;
            // 
            // tudIncreaseView
            // 
            resources.ApplyResources(this.tudIncreaseView, "tudIncreaseView");
            this.tudIncreaseView.BackColor = System.Drawing.Color.Transparent;
            this.tudIncreaseView.Name = "tudIncreaseView";
            this.tudIncreaseView.Time = System.TimeSpan.Parse("00:00:00");
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.DarkBlue;
            this.label5.Name = "label5";
            // 
            // chkNormalize
            // 
            resources.ApplyResources(this.chkNormalize, "chkNormalize");
            this.chkNormalize.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkNormalize.Name = "chkNormalize";
            this.chkNormalize.UseVisualStyleBackColor = true;
            // 
            // chkJoinCutByLabels
            // 
            resources.ApplyResources(this.chkJoinCutByLabels, "chkJoinCutByLabels");
            this.chkJoinCutByLabels.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkJoinCutByLabels.Name = "chkJoinCutByLabels";
            this.chkJoinCutByLabels.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label10);
            this.tabPage3.Controls.Add(this.txtOutputFilenamePattern);
            this.tabPage3.Controls.Add(this.label11);
            this.tabPage3.Controls.Add(this.label12);
            this.tabPage3.Controls.Add(this.btnOpenOutputFolder);
            this.tabPage3.Controls.Add(this.txtPreview);
            this.tabPage3.Controls.Add(this.btnBrowseOutputFolder);
            this.tabPage3.Controls.Add(this.label13);
            this.tabPage3.Controls.Add(this.cmbOutputFolder);
            this.tabPage3.Controls.Add(this.label14);
            this.tabPage3.Controls.Add(this.lblOutputFolder);
            this.tabPage3.Controls.Add(this.rdOverwrite);
            this.tabPage3.Controls.Add(this.label15);
            this.tabPage3.Controls.Add(this.rdSkip);
            this.tabPage3.Controls.Add(this.label16);
            this.tabPage3.Controls.Add(this.rdAsk);
            this.tabPage3.Controls.Add(this.txtPrefix);
            this.tabPage3.Controls.Add(this.rdSuffix);
            this.tabPage3.Controls.Add(this.rdPrefix);
            this.tabPage3.Controls.Add(this.txtSuffix);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ForeColor = System.Drawing.Color.DarkBlue;
            this.label10.Name = "label10";
            // 
            // txtOutputFilenamePattern
            // 
            resources.ApplyResources(this.txtOutputFilenamePattern, "txtOutputFilenamePattern");
            this.txtOutputFilenamePattern.Name = "txtOutputFilenamePattern";
            this.txtOutputFilenamePattern.TextChanged += new System.EventHandler(this.txtOutputFilenamePattern_TextChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.Color.DarkBlue;
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Name = "label12";
            // 
            // btnOpenOutputFolder
            // 
            resources.ApplyResources(this.btnOpenOutputFolder, "btnOpenOutputFolder");
            this.btnOpenOutputFolder.Name = "btnOpenOutputFolder";
            this.btnOpenOutputFolder.UseVisualStyleBackColor = true;
            this.btnOpenOutputFolder.Click += new System.EventHandler(this.btnOpenOutputFolder_Click);
            // 
            // txtPreview
            // 
            resources.ApplyResources(this.txtPreview, "txtPreview");
            this.txtPreview.Name = "txtPreview";
            this.txtPreview.ReadOnly = true;
            // 
            // btnBrowseOutputFolder
            // 
            resources.ApplyResources(this.btnBrowseOutputFolder, "btnBrowseOutputFolder");
            this.btnBrowseOutputFolder.Name = "btnBrowseOutputFolder";
            this.btnBrowseOutputFolder.UseVisualStyleBackColor = true;
            this.btnBrowseOutputFolder.Click += new System.EventHandler(this.btnBrowseOutputFolder_Click);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.Color.DarkBlue;
            this.label13.Name = "label13";
            // 
            // cmbOutputFolder
            // 
            resources.ApplyResources(this.cmbOutputFolder, "cmbOutputFolder");
            this.cmbOutputFolder.BackColor = System.Drawing.SystemColors.Control;
            this.cmbOutputFolder.FormattingEnabled = true;
            this.cmbOutputFolder.Name = "cmbOutputFolder";
            this.cmbOutputFolder.SelectedIndexChanged += new System.EventHandler(this.cmbOutputFolder_SelectedIndexChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.ForeColor = System.Drawing.Color.DarkBlue;
            this.label14.Name = "label14";
            // 
            // lblOutputFolder
            // 
            resources.ApplyResources(this.lblOutputFolder, "lblOutputFolder");
            this.lblOutputFolder.BackColor = System.Drawing.Color.Transparent;
            this.lblOutputFolder.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblOutputFolder.Name = "lblOutputFolder";
            // 
            // rdOverwrite
            // 
            resources.ApplyResources(this.rdOverwrite, "rdOverwrite");
            this.rdOverwrite.BackColor = System.Drawing.Color.Transparent;
            this.rdOverwrite.Checked = true;
            this.rdOverwrite.Name = "rdOverwrite";
            this.rdOverwrite.TabStop = true;
            this.rdOverwrite.UseVisualStyleBackColor = false;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Name = "label15";
            // 
            // rdSkip
            // 
            resources.ApplyResources(this.rdSkip, "rdSkip");
            this.rdSkip.BackColor = System.Drawing.Color.Transparent;
            this.rdSkip.Name = "rdSkip";
            this.rdSkip.UseVisualStyleBackColor = false;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.ForeColor = System.Drawing.Color.DarkBlue;
            this.label16.Name = "label16";
            // 
            // rdAsk
            // 
            resources.ApplyResources(this.rdAsk, "rdAsk");
            this.rdAsk.BackColor = System.Drawing.Color.Transparent;
            this.rdAsk.Name = "rdAsk";
            this.rdAsk.UseVisualStyleBackColor = false;
            // 
            // txtPrefix
            // 
            resources.ApplyResources(this.txtPrefix, "txtPrefix");
            this.txtPrefix.Name = "txtPrefix";
            // 
            // rdSuffix
            // 
            resources.ApplyResources(this.rdSuffix, "rdSuffix");
            this.rdSuffix.BackColor = System.Drawing.Color.Transparent;
            this.rdSuffix.Name = "rdSuffix";
            this.rdSuffix.UseVisualStyleBackColor = false;
            // 
            // rdPrefix
            // 
            resources.ApplyResources(this.rdPrefix, "rdPrefix");
            this.rdPrefix.BackColor = System.Drawing.Color.Transparent;
            this.rdPrefix.Name = "rdPrefix";
            this.rdPrefix.UseVisualStyleBackColor = false;
            // 
            // txtSuffix
            // 
            resources.ApplyResources(this.txtSuffix, "txtSuffix");
            this.txtSuffix.Name = "txtSuffix";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.rdDoneOpenInNewWindow);
            this.tabPage4.Controls.Add(this.txtDoneOtherAppSwitch);
            this.tabPage4.Controls.Add(this.label7);
            this.tabPage4.Controls.Add(this.chkDoneMsgBoxSuccess);
            this.tabPage4.Controls.Add(this.txtDoneOtherApp);
            this.tabPage4.Controls.Add(this.btnDoneOtherApp);
            this.tabPage4.Controls.Add(this.rdDoneOtherApp);
            this.tabPage4.Controls.Add(this.rdDoneExplore);
            this.tabPage4.Controls.Add(this.rdDoneExecute);
            this.tabPage4.Controls.Add(this.rdDoneDoNothing);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // rdDoneOpenInNewWindow
            // 
            resources.ApplyResources(this.rdDoneOpenInNewWindow, "rdDoneOpenInNewWindow");
            this.rdDoneOpenInNewWindow.BackColor = System.Drawing.Color.Transparent;
            this.rdDoneOpenInNewWindow.ForeColor = System.Drawing.Color.DarkBlue;
            this.rdDoneOpenInNewWindow.Name = "rdDoneOpenInNewWindow";
            this.rdDoneOpenInNewWindow.UseVisualStyleBackColor = false;
            // 
            // txtDoneOtherAppSwitch
            // 
            resources.ApplyResources(this.txtDoneOtherAppSwitch, "txtDoneOtherAppSwitch");
            this.txtDoneOtherAppSwitch.Name = "txtDoneOtherAppSwitch";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.DarkBlue;
            this.label7.Name = "label7";
            // 
            // chkDoneMsgBoxSuccess
            // 
            resources.ApplyResources(this.chkDoneMsgBoxSuccess, "chkDoneMsgBoxSuccess");
            this.chkDoneMsgBoxSuccess.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkDoneMsgBoxSuccess.Name = "chkDoneMsgBoxSuccess";
            this.chkDoneMsgBoxSuccess.UseVisualStyleBackColor = true;
            // 
            // txtDoneOtherApp
            // 
            resources.ApplyResources(this.txtDoneOtherApp, "txtDoneOtherApp");
            this.txtDoneOtherApp.Name = "txtDoneOtherApp";
            // 
            // btnDoneOtherApp
            // 
            resources.ApplyResources(this.btnDoneOtherApp, "btnDoneOtherApp");
            this.btnDoneOtherApp.Name = "btnDoneOtherApp";
            this.btnDoneOtherApp.UseVisualStyleBackColor = true;
            this.btnDoneOtherApp.Click += new System.EventHandler(this.btnDoneOtherApp_Click);
            // 
            // rdDoneOtherApp
            // 
            resources.ApplyResources(this.rdDoneOtherApp, "rdDoneOtherApp");
            this.rdDoneOtherApp.BackColor = System.Drawing.Color.Transparent;
            this.rdDoneOtherApp.ForeColor = System.Drawing.Color.DarkBlue;
            this.rdDoneOtherApp.Name = "rdDoneOtherApp";
            this.rdDoneOtherApp.UseVisualStyleBackColor = false;
            // 
            // rdDoneExplore
            // 
            resources.ApplyResources(this.rdDoneExplore, "rdDoneExplore");
            this.rdDoneExplore.BackColor = System.Drawing.Color.Transparent;
            this.rdDoneExplore.Checked = true;
            this.rdDoneExplore.ForeColor = System.Drawing.Color.DarkBlue;
            this.rdDoneExplore.Name = "rdDoneExplore";
            this.rdDoneExplore.TabStop = true;
            this.rdDoneExplore.UseVisualStyleBackColor = false;
            // 
            // rdDoneExecute
            // 
            resources.ApplyResources(this.rdDoneExecute, "rdDoneExecute");
            this.rdDoneExecute.BackColor = System.Drawing.Color.Transparent;
            this.rdDoneExecute.ForeColor = System.Drawing.Color.DarkBlue;
            this.rdDoneExecute.Name = "rdDoneExecute";
            this.rdDoneExecute.UseVisualStyleBackColor = false;
            // 
            // rdDoneDoNothing
            // 
            resources.ApplyResources(this.rdDoneDoNothing, "rdDoneDoNothing");
            this.rdDoneDoNothing.BackColor = System.Drawing.Color.Transparent;
            this.rdDoneDoNothing.ForeColor = System.Drawing.Color.DarkBlue;
            this.rdDoneDoNothing.Name = "rdDoneDoNothing";
            this.rdDoneDoNothing.UseVisualStyleBackColor = false;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.label17);
            this.tabPage5.Controls.Add(this.label9);
            this.tabPage5.Controls.Add(this.nudSilenceDb);
            this.tabPage5.Controls.Add(this.tudSilenceDuration);
            this.tabPage5.Controls.Add(this.label8);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ForeColor = System.Drawing.Color.DarkBlue;
            this.label17.Name = "label17";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Name = "label9";
            // 
            // nudSilenceDb
            // 
            this.nudSilenceDb.DecimalPlaces = 2;
            resources.ApplyResources(this.nudSilenceDb, "nudSilenceDb");
            this.nudSilenceDb.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.nudSilenceDb.Minimum = new decimal(new int[] {
            1874919424,
            2328306,
            0,
            -2147483648});
            this.nudSilenceDb.Name = "nudSilenceDb";
            this.nudSilenceDb.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            // 
            // tudSilenceDuration
            // 
            resources.ApplyResources(this.tudSilenceDuration, "tudSilenceDuration");
            this.tudSilenceDuration.BackColor = System.Drawing.Color.Transparent;
            this.tudSilenceDuration.Name = "tudSilenceDuration";
            this.tudSilenceDuration.Time = System.TimeSpan.Parse("00:00:00");
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.Color.DarkBlue;
            this.label8.Name = "label8";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.cmbBits);
            this.tabPage6.Controls.Add(this.label18);
            this.tabPage6.Controls.Add(this.cmbSamplingRate);
            this.tabPage6.Controls.Add(this.label19);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // cmbBits
            // 
            this.cmbBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbBits, "cmbBits");
            this.cmbBits.FormattingEnabled = true;
            this.cmbBits.Name = "cmbBits";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.ForeColor = System.Drawing.Color.DarkBlue;
            this.label18.Name = "label18";
            // 
            // cmbSamplingRate
            // 
            resources.ApplyResources(this.cmbSamplingRate, "cmbSamplingRate");
            this.cmbSamplingRate.FormattingEnabled = true;
            this.cmbSamplingRate.Name = "cmbSamplingRate";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ForeColor = System.Drawing.Color.DarkBlue;
            this.label19.Name = "label19";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.txtTempPath);
            this.tabPage7.Controls.Add(this.btnBrowseTempPath);
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // txtTempPath
            // 
            resources.ApplyResources(this.txtTempPath, "txtTempPath");
            this.txtTempPath.Name = "txtTempPath";
            // 
            // btnBrowseTempPath
            // 
            resources.ApplyResources(this.btnBrowseTempPath, "btnBrowseTempPath");
            this.btnBrowseTempPath.Name = "btnBrowseTempPath";
            this.btnBrowseTempPath.UseVisualStyleBackColor = true;
            this.btnBrowseTempPath.Click += new System.EventHandler(this.btnBrowseTempPath_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // chkPreventSleep
            // 
            resources.ApplyResources(this.chkPreventSleep, "chkPreventSleep");
            this.chkPreventSleep.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkPreventSleep.Name = "chkPreventSleep";
            this.chkPreventSleep.UseVisualStyleBackColor = true;
            // 
            // frmOptions
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.Load += new System.EventHandler(this.frmOptions_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxUndoSteps)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSilenceDb)).EndInit();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnWaveformColor;
        private System.Windows.Forms.Button btnBackgroundColor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Button btnSelectionColor;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnZoomColor;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.CheckBox chkJoinCutByLabels;
        private System.Windows.Forms.CheckBox chkNormalize;
        private System.Windows.Forms.Label label5;
        public TimeUpDownControl tudIncreaseView;
        private System.Windows.Forms.CheckBox chkWriteToLog;
        private System.Windows.Forms.NumericUpDown nudMaxUndoSteps;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtOutputFilenamePattern;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnOpenOutputFolder;
        private System.Windows.Forms.TextBox txtPreview;
        private System.Windows.Forms.Button btnBrowseOutputFolder;
        private System.Windows.Forms.Label label13;
        public System.Windows.Forms.ComboBox cmbOutputFolder;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblOutputFolder;
        private System.Windows.Forms.RadioButton rdOverwrite;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.RadioButton rdSkip;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.RadioButton rdAsk;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.RadioButton rdSuffix;
        private System.Windows.Forms.RadioButton rdPrefix;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.RadioButton rdDoneExplore;
        private System.Windows.Forms.RadioButton rdDoneExecute;
        private System.Windows.Forms.RadioButton rdDoneDoNothing;
        private System.Windows.Forms.TextBox txtDoneOtherApp;
        private System.Windows.Forms.Button btnDoneOtherApp;
        private System.Windows.Forms.RadioButton rdDoneOtherApp;
        private System.Windows.Forms.CheckBox chkDoneMsgBoxSuccess;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox txtDoneOtherAppSwitch;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkDrawTimeSelection;
        private System.Windows.Forms.CheckBox chkDrawDuration;
        private System.Windows.Forms.TabPage tabPage5;
        public TimeUpDownControl tudSilenceDuration;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.NumericUpDown nudSilenceDb;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.ComboBox cmbBits;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cmbSamplingRate;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.TextBox txtTempPath;
        private System.Windows.Forms.Button btnBrowseTempPath;
        private System.Windows.Forms.RadioButton rdDoneOpenInNewWindow;
        private System.Windows.Forms.CheckBox chkUndoUnlimited;
        private System.Windows.Forms.CheckBox chkUseFFMPEG32bit;
        private System.Windows.Forms.CheckBox chkUseFFMPEG64bit;
        private System.Windows.Forms.CheckBox chkKeepLastModificationDate;
        private System.Windows.Forms.CheckBox chkKeepCreationDate;
        private System.Windows.Forms.CheckBox chkPreventSleep;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
    }
}
