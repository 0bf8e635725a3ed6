namespace SimpleMP3Cutter
{
    partial class frmEffect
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEffect));
            this.bwPreview = new System.ComponentModel.BackgroundWorker();
            this.timPreview = new System.Windows.Forms.Timer(this.components);
            this.chkApplyEffectsToSelectedLabels = new System.Windows.Forms.CheckBox();
            this.lstEffect = new System.Windows.Forms.CheckedListBox();
            this.lblEffectTxt = new System.Windows.Forms.Label();
            this.txtEffectArgs = new System.Windows.Forms.RichTextBox();
            this.pgPreview = new System.Windows.Forms.ProgressBar();
            this.btnInfo = new System.Windows.Forms.Button();
            this.lblTime = new System.Windows.Forms.Label();
            this.grpEffect = new System.Windows.Forms.GroupBox();
            this.fplEffect = new System.Windows.Forms.FlowLayoutPanel();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.detailsShowHide = new DetailsShowHideControl();
            this.grpEffect.SuspendLayout();
            this.SuspendLayout();
            // 
            // bwPreview
            // 
            this.bwPreview.WorkerReportsProgress = true;
            this.bwPreview.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwPreview_DoWork);
            this.bwPreview.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwPreview_ProgressChanged);
            this.bwPreview.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwPreview_RunWorkerCompleted);
            // 
            // timPreview
            // 
            this.timPreview.Interval = 1000;
            this.timPreview.Tick += new System.EventHandler(this.timPreview_Tick);
            // 
            // chkApplyEffectsToSelectedLabels
            // 
            resources.ApplyResources(this.chkApplyEffectsToSelectedLabels, "chkApplyEffectsToSelectedLabels");
            this.chkApplyEffectsToSelectedLabels.BackColor = System.Drawing.Color.Transparent;
            this.chkApplyEffectsToSelectedLabels.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkApplyEffectsToSelectedLabels.Name = "chkApplyEffectsToSelectedLabels";
            this.chkApplyEffectsToSelectedLabels.UseVisualStyleBackColor = false;
            this.chkApplyEffectsToSelectedLabels.CheckedChanged += new System.EventHandler(this.chkApplyEffectsToSelectedLabels_CheckedChanged);
            // 
            // lstEffect
            // 
            this.lstEffect.FormattingEnabled = true;
            resources.ApplyResources(this.lstEffect, "lstEffect");
            this.lstEffect.Name = "lstEffect";
            this.lstEffect.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstEffect_ItemCheck);
            this.lstEffect.SelectedIndexChanged += new System.EventHandler(this.lstEffect_SelectedIndexChanged);
            // 
            // lblEffectTxt
            // 
            resources.ApplyResources(this.lblEffectTxt, "lblEffectTxt");
            this.lblEffectTxt.BackColor = System.Drawing.Color.Transparent;
            this.lblEffectTxt.Name = "lblEffectTxt";
            // 
            // txtEffectArgs
            // 
            resources.ApplyResources(this.txtEffectArgs, "txtEffectArgs");
            this.txtEffectArgs.Name = "txtEffectArgs";
            // 
            // pgPreview
            // 
            resources.ApplyResources(this.pgPreview, "pgPreview");
            this.pgPreview.Name = "pgPreview";
            // 
            // btnInfo
            // 
            resources.ApplyResources(this.btnInfo, "btnInfo");
            this.btnInfo.Image = global::SimpleMP3Cutter.Properties.Resources.information;
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // lblTime
            // 
            resources.ApplyResources(this.lblTime, "lblTime");
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.Name = "lblTime";
            // 
            // grpEffect
            // 
            resources.ApplyResources(this.grpEffect, "grpEffect");
            this.grpEffect.BackColor = System.Drawing.Color.Transparent;
            this.grpEffect.Controls.Add(this.fplEffect);
            this.grpEffect.Name = "grpEffect";
            this.grpEffect.TabStop = false;
            // 
            // fplEffect
            // 
            resources.ApplyResources(this.fplEffect, "fplEffect");
            this.fplEffect.Name = "fplEffect";
            // 
            // btnPreview
            // 
            resources.ApplyResources(this.btnPreview, "btnPreview");
            this.btnPreview.Image = global::SimpleMP3Cutter.Properties.Resources.media_play_green;
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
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
            // 
            // detailsShowHide
            // 
            resources.ApplyResources(this.detailsShowHide, "detailsShowHide");
            this.detailsShowHide.BackColor = System.Drawing.Color.Transparent;
            this.detailsShowHide.Cursor = System.Windows.Forms.Cursors.Hand;
            this.detailsShowHide.Name = "detailsShowHide";
            this.detailsShowHide.ShowDetails += new System.EventHandler(this.detailsShowHideControl1_ShowDetails);
            this.detailsShowHide.HideDetails += new System.EventHandler(this.detailsShowHideControl1_HideDetails);
            this.detailsShowHide.Load += new System.EventHandler(this.detailsShowHide_Load);
            // 
            // frmEffect
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.chkApplyEffectsToSelectedLabels);
            this.Controls.Add(this.lstEffect);
            this.Controls.Add(this.lblEffectTxt);
            this.Controls.Add(this.txtEffectArgs);
            this.Controls.Add(this.pgPreview);
            this.Controls.Add(this.detailsShowHide);
            this.Controls.Add(this.btnInfo);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.grpEffect);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmEffect";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEffect_FormClosed);
            this.Load += new System.EventHandler(this.frmEffect_Load);
            this.grpEffect.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.GroupBox grpEffect;
        private System.Windows.Forms.FlowLayoutPanel fplEffect;
        private System.ComponentModel.BackgroundWorker bwPreview;
        private System.Windows.Forms.ProgressBar pgPreview;
        private System.Windows.Forms.Timer timPreview;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Button btnInfo;
        private DetailsShowHideControl detailsShowHide;
        private System.Windows.Forms.RichTextBox txtEffectArgs;
        private System.Windows.Forms.Label lblEffectTxt;
        private System.Windows.Forms.CheckedListBox lstEffect;
        public System.Windows.Forms.CheckBox chkApplyEffectsToSelectedLabels;
    }
}
