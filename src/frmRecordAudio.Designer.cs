using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using NAudio.Wave;
using System.Drawing.Drawing2D;
namespace SimpleMP3Cutter
{
    partial class frmRecordAudio
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRecordAudio));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbRecord = new System.Windows.Forms.ToolStripButton();
            this.tsbStop = new System.Windows.Forms.ToolStripButton();
            this.lblRecordingTime = new System.Windows.Forms.ToolStripLabel();
            this.tsbPlayRec = new System.Windows.Forms.ToolStripButton();
            this.cmbLabel = new System.Windows.Forms.ComboBox();
            this.rdPositionInsert = new System.Windows.Forms.RadioButton();
            this.rdMixLabel = new System.Windows.Forms.RadioButton();
            this.tudPosition = new SimpleMP3Cutter.TimeUpDownControl();
            this.rdMixPosition = new System.Windows.Forms.RadioButton();
            this.tudMaxRecordingTime = new SimpleMP3Cutter.TimeUpDownControl();
            this.chkMaxRecordingTime = new System.Windows.Forms.CheckBox();
            this.lblRemainingTimeDesc = new System.Windows.Forms.Label();
            this.lblRemainingTime = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpRecord = new System.Windows.Forms.GroupBox();
            this.cmbMicrophone = new System.Windows.Forms.ComboBox();
            this.picMicrophone = new System.Windows.Forms.PictureBox();
            this.grpChannels = new System.Windows.Forms.GroupBox();
            this.rdMono = new System.Windows.Forms.RadioButton();
            this.rdStereo = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbSamplingRate = new System.Windows.Forms.ComboBox();
            this.cmbBits = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.detailsShowHideControl1 = new SimpleMP3Cutter.DetailsShowHideControl();
            this.VolumeMeter = new NAudio.Gui.VolumeMeter();
            this.picVolume = new System.Windows.Forms.PictureBox();
            this.nslVolume = new SimpleMP3Cutter.NumericUpDownSlider();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timInputVolme = new System.Windows.Forms.Timer(this.components);
            this.VolumeProgressBar = new System.Windows.Forms.ProgressBar();
            this.timPlayer = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1.SuspendLayout();
            this.grpRecord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMicrophone)).BeginInit();
            this.grpChannels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVolume)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRecord,
            this.tsbStop,
            this.lblRecordingTime,
            this.tsbPlayRec});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbRecord
            // 
            resources.ApplyResources(this.tsbRecord, "tsbRecord");
            this.tsbRecord.Image = global::SimpleMP3Cutter.Properties.Resources.nav_plain_green;
            this.tsbRecord.Name = "tsbRecord";
            this.tsbRecord.Tag = "Record";
            this.tsbRecord.Click += new System.EventHandler(this.tsbRecord_Click);
            // 
            // tsbStop
            // 
            resources.ApplyResources(this.tsbStop, "tsbStop");
            this.tsbStop.Name = "tsbStop";
            this.tsbStop.Click += new System.EventHandler(this.tsbStop_Click);
            // 
            // lblRecordingTime
            // 
            resources.ApplyResources(this.lblRecordingTime, "lblRecordingTime");
            this.lblRecordingTime.Name = "lblRecordingTime";
            // 
            // tsbPlayRec
            // 
            resources.ApplyResources(this.tsbPlayRec, "tsbPlayRec");
            this.tsbPlayRec.Image = global::SimpleMP3Cutter.Properties.Resources.media_play;
            this.tsbPlayRec.Name = "tsbPlayRec";
            this.tsbPlayRec.Tag = "Play";
            this.tsbPlayRec.Click += new System.EventHandler(this.tsbPlayRec_Click);
            // 
            // cmbLabel
            // 
            this.cmbLabel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbLabel, "cmbLabel");
            this.cmbLabel.FormattingEnabled = true;
            this.cmbLabel.Name = "cmbLabel";
            // 
            // rdPositionInsert
            // 
            resources.ApplyResources(this.rdPositionInsert, "rdPositionInsert");
            this.rdPositionInsert.BackColor = System.Drawing.Color.Transparent;
            this.rdPositionInsert.Checked = true;
            this.rdPositionInsert.ForeColor = System.Drawing.Color.DarkBlue;
            this.rdPositionInsert.Name = "rdPositionInsert";
            this.rdPositionInsert.TabStop = true;
            this.rdPositionInsert.UseVisualStyleBackColor = false;
            // 
            // rdMixLabel
            // 
            resources.ApplyResources(this.rdMixLabel, "rdMixLabel");
            this.rdMixLabel.BackColor = System.Drawing.Color.Transparent;
            this.rdMixLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.rdMixLabel.Name = "rdMixLabel";
            this.rdMixLabel.UseVisualStyleBackColor = false;
            // 
            // tudPosition
            // 
            resources.ApplyResources(this.tudPosition, "tudPosition");
            this.tudPosition.BackColor = System.Drawing.Color.Transparent;
            this.tudPosition.Name = "tudPosition";
            this.tudPosition.Time = System.TimeSpan.Parse("00:00:00");
            // 
            // rdMixPosition
            // 
            resources.ApplyResources(this.rdMixPosition, "rdMixPosition");
            this.rdMixPosition.BackColor = System.Drawing.Color.Transparent;
            this.rdMixPosition.ForeColor = System.Drawing.Color.DarkBlue;
            this.rdMixPosition.Name = "rdMixPosition";
            this.rdMixPosition.UseVisualStyleBackColor = false;
            this.rdMixPosition.CheckedChanged += new System.EventHandler(this.rdMixPosition_CheckedChanged);
            // 
            // tudMaxRecordingTime
            // 
            resources.ApplyResources(this.tudMaxRecordingTime, "tudMaxRecordingTime");
            this.tudMaxRecordingTime.BackColor = System.Drawing.Color.Transparent;
            this.tudMaxRecordingTime.Name = "tudMaxRecordingTime";
            this.tudMaxRecordingTime.Time = System.TimeSpan.Parse("00:00:00");
            // 
            // chkMaxRecordingTime
            // 
            resources.ApplyResources(this.chkMaxRecordingTime, "chkMaxRecordingTime");
            this.chkMaxRecordingTime.BackColor = System.Drawing.Color.Transparent;
            this.chkMaxRecordingTime.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkMaxRecordingTime.Name = "chkMaxRecordingTime";
            this.chkMaxRecordingTime.UseVisualStyleBackColor = false;
            this.chkMaxRecordingTime.CheckedChanged += new System.EventHandler(this.chkMaxRecordingTime_CheckedChanged);
            // 
            // lblRemainingTimeDesc
            // 
            this.lblRemainingTimeDesc.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblRemainingTimeDesc, "lblRemainingTimeDesc");
            this.lblRemainingTimeDesc.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblRemainingTimeDesc.Name = "lblRemainingTimeDesc";
            // 
            // lblRemainingTime
            // 
            resources.ApplyResources(this.lblRemainingTime, "lblRemainingTime");
            this.lblRemainingTime.BackColor = System.Drawing.Color.Transparent;
            this.lblRemainingTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRemainingTime.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblRemainingTime.Name = "lblRemainingTime";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Image = global::SimpleMP3Cutter.Properties.Resources.check;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::SimpleMP3Cutter.Properties.Resources.exit;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpRecord
            // 
            this.grpRecord.BackColor = System.Drawing.Color.Transparent;
            this.grpRecord.Controls.Add(this.rdMixPosition);
            this.grpRecord.Controls.Add(this.cmbLabel);
            this.grpRecord.Controls.Add(this.rdPositionInsert);
            this.grpRecord.Controls.Add(this.rdMixLabel);
            this.grpRecord.Controls.Add(this.tudPosition);
            resources.ApplyResources(this.grpRecord, "grpRecord");
            this.grpRecord.Name = "grpRecord";
            this.grpRecord.TabStop = false;
            // 
            // cmbMicrophone
            // 
            this.cmbMicrophone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbMicrophone, "cmbMicrophone");
            this.cmbMicrophone.FormattingEnabled = true;
            this.cmbMicrophone.Name = "cmbMicrophone";
            this.cmbMicrophone.SelectedIndexChanged += new System.EventHandler(this.cmbMicrophone_SelectedIndexChanged);
            // 
            // picMicrophone
            // 
            this.picMicrophone.BackColor = System.Drawing.Color.White;
            this.picMicrophone.BackgroundImage = global::SimpleMP3Cutter.Properties.Resources.microphone2;
            resources.ApplyResources(this.picMicrophone, "picMicrophone");
            this.picMicrophone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picMicrophone.Name = "picMicrophone";
            this.picMicrophone.TabStop = false;
            this.toolTip1.SetToolTip(this.picMicrophone, resources.GetString("picMicrophone.ToolTip"));
            // 
            // grpChannels
            // 
            this.grpChannels.BackColor = System.Drawing.Color.Transparent;
            this.grpChannels.Controls.Add(this.rdMono);
            this.grpChannels.Controls.Add(this.rdStereo);
            resources.ApplyResources(this.grpChannels, "grpChannels");
            this.grpChannels.Name = "grpChannels";
            this.grpChannels.TabStop = false;
            // 
            // rdMono
            // 
            resources.ApplyResources(this.rdMono, "rdMono");
            this.rdMono.ForeColor = System.Drawing.Color.DarkBlue;
            this.rdMono.Name = "rdMono";
            this.rdMono.UseVisualStyleBackColor = true;
            // 
            // rdStereo
            // 
            resources.ApplyResources(this.rdStereo, "rdStereo");
            this.rdStereo.Checked = true;
            this.rdStereo.ForeColor = System.Drawing.Color.DarkBlue;
            this.rdStereo.Name = "rdStereo";
            this.rdStereo.TabStop = true;
            this.rdStereo.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label1.Name = "label1";
            // 
            // cmbSamplingRate
            // 
            resources.ApplyResources(this.cmbSamplingRate, "cmbSamplingRate");
            this.cmbSamplingRate.FormattingEnabled = true;
            this.cmbSamplingRate.Name = "cmbSamplingRate";
            // 
            // cmbBits
            // 
            this.cmbBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbBits, "cmbBits");
            this.cmbBits.FormattingEnabled = true;
            this.cmbBits.Name = "cmbBits";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.DarkBlue;
            this.label2.Name = "label2";
            // 
            // detailsShowHideControl1
            // 
            resources.ApplyResources(this.detailsShowHideControl1, "detailsShowHideControl1");
            this.detailsShowHideControl1.BackColor = System.Drawing.Color.Transparent;
            this.detailsShowHideControl1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.detailsShowHideControl1.Name = "detailsShowHideControl1";
            this.detailsShowHideControl1.ShowDetails += new System.EventHandler(this.detailsShowHideControl1_ShowDetails);
            this.detailsShowHideControl1.HideDetails += new System.EventHandler(this.detailsShowHideControl1_HideDetails);
            // 
            // VolumeMeter
            // 
            this.VolumeMeter.Amplitude = 0F;
            this.VolumeMeter.BackColor = System.Drawing.SystemColors.Control;
            this.VolumeMeter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.VolumeMeter, "VolumeMeter");
            this.VolumeMeter.MaxDb = 18F;
            this.VolumeMeter.MinDb = -60F;
            this.VolumeMeter.Name = "VolumeMeter";
            // 
            // picVolume
            // 
            this.picVolume.BackColor = System.Drawing.Color.White;
            this.picVolume.BackgroundImage = global::SimpleMP3Cutter.Properties.Resources.volume_black_241;
            resources.ApplyResources(this.picVolume, "picVolume");
            this.picVolume.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picVolume.Name = "picVolume";
            this.picVolume.TabStop = false;
            this.toolTip1.SetToolTip(this.picVolume, resources.GetString("picVolume.ToolTip"));
            // 
            // nslVolume
            // 
            resources.ApplyResources(this.nslVolume, "nslVolume");
            this.nslVolume.DecimalPlaces = 0;
            this.nslVolume.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nslVolume.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nslVolume.Name = "nslVolume";
            this.nslVolume.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nslVolume.ValueChanged += new System.EventHandler(this.nslVolume_ValueChanged);
            // 
            // timInputVolme
            // 
            this.timInputVolme.Interval = 500;
            this.timInputVolme.Tick += new System.EventHandler(this.timInputVolme_Tick);
            // 
            // VolumeProgressBar
            // 
            resources.ApplyResources(this.VolumeProgressBar, "VolumeProgressBar");
            this.VolumeProgressBar.Maximum = 78;
            this.VolumeProgressBar.Name = "VolumeProgressBar";
            // 
            // timPlayer
            // 
            this.timPlayer.Tick += new System.EventHandler(this.timPlayer_Tick);
            // 
            // frmRecordAudio
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.VolumeProgressBar);
            this.Controls.Add(this.nslVolume);
            this.Controls.Add(this.picVolume);
            this.Controls.Add(this.VolumeMeter);
            this.Controls.Add(this.detailsShowHideControl1);
            this.Controls.Add(this.cmbBits);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbSamplingRate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbMicrophone);
            this.Controls.Add(this.picMicrophone);
            this.Controls.Add(this.grpRecord);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblRemainingTime);
            this.Controls.Add(this.lblRemainingTimeDesc);
            this.Controls.Add(this.chkMaxRecordingTime);
            this.Controls.Add(this.tudMaxRecordingTime);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.grpChannels);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRecordAudio";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRecordAudio_FormClosing);
            this.Load += new System.EventHandler(this.frmRecordAudio_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.grpRecord.ResumeLayout(false);
            this.grpRecord.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMicrophone)).EndInit();
            this.grpChannels.ResumeLayout(false);
            this.grpChannels.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVolume)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timInputVolme;
        private ToolStrip toolStrip1;
        public ToolStripLabel lblRecordingTime;
        private ToolStripButton tsbRecord;
        private ToolStripButton tsbStop;
        public ComboBox cmbLabel;
        public RadioButton rdPositionInsert;
        public RadioButton rdMixLabel;
        public TimeUpDownControl tudPosition;
        public RadioButton rdMixPosition;
        public TimeUpDownControl tudMaxRecordingTime;
        private CheckBox chkMaxRecordingTime;
        private Label lblRemainingTimeDesc;
        public Label lblRemainingTime;
        private Button btnOK;
        private Button btnCancel;
        private GroupBox grpRecord;
        public ComboBox cmbMicrophone;
        public PictureBox picMicrophone;
        private GroupBox grpChannels;
        private RadioButton rdMono;
        private RadioButton rdStereo;
        private Label label1;
        private ComboBox cmbSamplingRate;
        private ComboBox cmbBits;
        private Label label2;
        private ToolStripButton tsbPlayRec;
        private DetailsShowHideControl detailsShowHideControl1;
        public NAudio.Gui.VolumeMeter VolumeMeter;
        public System.Windows.Forms.PictureBox picVolume;
        public NumericUpDownSlider nslVolume;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ProgressBar VolumeProgressBar;
        private System.Windows.Forms.Timer timPlayer;
    }
}
