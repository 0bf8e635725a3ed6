/*
 * Builds the main window's controls and menus, wiring their events to handlers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.ComponentModel;

namespace SimpleMP3Cutter
{
    public partial class frmMain
    {
        /// <summary>
        /// Layout stays suspended until every control is configured, then resumes once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleMP3Cutter.frmMain));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.bwCut = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkZoomTool = new System.Windows.Forms.CheckBox();
            this.cmsWaveViewer = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem29 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem30 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem31 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem32 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.playToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem26 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.selectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.moveCursorToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem20 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem21 = new System.Windows.Forms.ToolStripMenuItem();
            this.goToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem22 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem23 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem24 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem25 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.cmsiZoomTool = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem27 = new System.Windows.Forms.ToolStripMenuItem();
            this.bwPostProcess = new System.ComponentModel.BackgroundWorker();
            this.bwImportCD = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.tsZoom = new System.Windows.Forms.ToolStrip();
            this.tsbtZoomIn = new System.Windows.Forms.ToolStripButton();
            this.tsbtZoomOut = new System.Windows.Forms.ToolStripButton();
            this.tsbtZoomFitSelection = new System.Windows.Forms.ToolStripButton();
            this.tsbtZoomFitScreen = new System.Windows.Forms.ToolStripButton();
            this.plOverviewLabels = new System.Windows.Forms.Panel();
            this.picPlayRight = new System.Windows.Forms.PictureBox();
            this.picPlayLeft = new System.Windows.Forms.PictureBox();
            this.grpControls = new System.Windows.Forms.Panel();
            this.cmbSpeakers = new System.Windows.Forms.ComboBox();
            this.picMicrophone = new System.Windows.Forms.PictureBox();
            this.tsCommands = new System.Windows.Forms.ToolStrip();
            this.tsbtCut = new System.Windows.Forms.ToolStripButton();
            this.tsbtCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbtPaste = new System.Windows.Forms.ToolStripButton();
            this.tsbtDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtUndo = new System.Windows.Forms.ToolStripButton();
            this.tsbtRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtAddLabel = new System.Windows.Forms.ToolStripButton();
            this.tsbtBookmark = new System.Windows.Forms.ToolStripButton();
            this.tsbtFadeIn = new System.Windows.Forms.ToolStripButton();
            this.tsbtFadeOut = new System.Windows.Forms.ToolStripButton();
            this.tsbtCrossFade = new System.Windows.Forms.ToolStripButton();
            this.tsbtVolume = new System.Windows.Forms.ToolStripButton();
            this.mskStart = new SimpleMP3Cutter.TimeUpDownControl();
            this.fplLabels = new System.Windows.Forms.Panel();
            this.lblVolmR = new System.Windows.Forms.Label();
            this.lblDragDrop = new System.Windows.Forms.Label();
            this.lblVolmL = new System.Windows.Forms.Label();
            this.plControls = new System.Windows.Forms.Panel();
            this.lblPreview = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.mskDuration = new SimpleMP3Cutter.TimeUpDownControl();
            this.volmR = new NAudio.Gui.VolumeMeter();
            this.lblDuration = new System.Windows.Forms.Label();
            this.volmL = new NAudio.Gui.VolumeMeter();
            this.mskEnd = new SimpleMP3Cutter.TimeUpDownControl();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.picWaveFormResize = new System.Windows.Forms.PictureBox();
            this.picHandleRightDown = new System.Windows.Forms.PictureBox();
            this.HScrollBar = new System.Windows.Forms.HScrollBar();
            this.picHandleLeftDown = new System.Windows.Forms.PictureBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tlblFile = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblElapsedTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslDuration = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslAudioFormat = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslSamplingRate = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslChannels = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslBitrate = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsdbOpen = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPlayPreview = new System.Windows.Forms.ToolStripSplitButton();
            this.tsiPlayPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiPlaySelection = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiLoopPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiLoopPlaySelection = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiPlayBackSpeed = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbRecord = new System.Windows.Forms.ToolStripButton();
            this.tsbStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbOutputProfile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbJoin = new System.Windows.Forms.ToolStripButton();
            this.tsbCut = new System.Windows.Forms.ToolStripSplitButton();
            this.tiCutSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem33 = new System.Windows.Forms.ToolStripSeparator();
            this.tiSplitParts = new System.Windows.Forms.ToolStripMenuItem();
            this.tiSplitTime = new System.Windows.Forms.ToolStripMenuItem();
            this.splitByCommentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbSsveWholeClip = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.revertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tiNewWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importAudioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importAudioAndMixWithSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importAudioAtTheStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importAudioAtTheEndToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiImportCD = new System.Windows.Forms.ToolStripMenuItem();
            this.editMetadataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importLabelsFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportLabelsToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tiExportWholeClip = new System.Windows.Forms.ToolStripMenuItem();
            this.tiExportSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsiPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiPrintSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsiCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiClearSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.leftFromEndToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightFromStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trackStartToCursorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trackEndToCursorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tiSelectPreviousLabelEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.tiSelectNextLabelStart = new System.Windows.Forms.ToolStripMenuItem();
            this.moveCursorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toSelectionStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toSelectionEndToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toTrackStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toTrackEndToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiGoTo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiMoveSelectionContents = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsiTrim = new System.Windows.Forms.ToolStripMenuItem();
            this.silenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiSelectionSilence = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiGenerateSilence = new System.Windows.Forms.ToolStripMenuItem();
            this.mixSelectionWithAudioFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiMixSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiSelectionNewWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem28 = new System.Windows.Forms.ToolStripSeparator();
            this.labelsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiAddLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiEditLabels = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiMoveLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiClearLabels = new System.Windows.Forms.ToolStripMenuItem();
            this.tiBookmarks = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiAddRemoveBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.tiClearBookmarks = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem38 = new System.Windows.Forms.ToolStripSeparator();
            this.tiGoToNeztBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.tiGoToPreviousBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.tiSepBookmarksList = new System.Windows.Forms.ToolStripSeparator();
            this.tsiView = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomNormalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomToSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomToolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.fitWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem35 = new System.Windows.Forms.ToolStripSeparator();
            this.expandViewRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.expandViewLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.playSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiStop = new System.Windows.Forms.ToolStripMenuItem();
            this.loopPlayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loopPlaySelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setPlaybackSpeedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem37 = new System.Windows.Forms.ToolStripSeparator();
            this.tiRescanAudioDevices = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tiCutSelection2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tiCutWholeClip2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem34 = new System.Windows.Forms.ToolStripSeparator();
            this.tiSplitParts2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tiSplitTime2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tiCutComments = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiEffects = new System.Windows.Forms.ToolStripMenuItem();
            this.fadeInSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fadeOutSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adjustVolumeOfSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.crossFadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiEffectsSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.joinAudioFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tiDetectSilence = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem36 = new System.Windows.Forms.ToolStripSeparator();
            this.outputSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiLog = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languages1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languages2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buyApplicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enterLicenseKeyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pleaseShareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shareOnFacebookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shareOnTwitterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shareOnGooglePlusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shareOnLinkedinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shareWithEmailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadSoftwareToolStripMenuItem = new com.softpcapps.download_software.DownloadSoftwareToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dotsSoftwarePRODUCTCATALOGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pleaseDonateToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.setUpdateProxyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.followUsOnTwitterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForNewVersionEachWeekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tiHelpFeedback = new System.Windows.Forms.ToolStripMenuItem();
            this.visit4dotsSoftwareWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.picHandleRight = new System.Windows.Forms.PictureBox();
            this.picHandleLeft = new System.Windows.Forms.PictureBox();
            this.fplWaveform = new SimpleMP3Cutter.WaveViewerFlowLayoutPanel();
            this.WaveViewer = new SimpleMP3Cutter.Custom4dotsWaveViewer();
            this.CompleteWaveForm = new SimpleMP3Cutter.CompleteWaveForm();
            this.cmsWaveViewer.SuspendLayout();
            this.tsZoom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlayRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPlayLeft)).BeginInit();
            this.grpControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMicrophone)).BeginInit();
            this.tsCommands.SuspendLayout();
            this.plControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWaveFormResize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHandleRightDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHandleLeftDown)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHandleRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHandleLeft)).BeginInit();
            this.fplWaveform.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WaveViewer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompleteWaveForm)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // bwCut
            // 
            this.bwCut.WorkerReportsProgress = true;
            this.bwCut.WorkerSupportsCancellation = true;
            this.bwCut.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwCut_DoWork);
            this.bwCut.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwCut_ProgressChanged);
            this.bwCut.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwCut_RunWorkerCompleted);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 1000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // chkZoomTool
            // 
            resources.ApplyResources(this.chkZoomTool, "chkZoomTool");
            this.chkZoomTool.Name = "chkZoomTool";
            this.toolTip1.SetToolTip(this.chkZoomTool, resources.GetString("chkZoomTool.ToolTip"));
            this.chkZoomTool.UseVisualStyleBackColor = true;
            // 
            // cmsWaveViewer
            // 
            this.cmsWaveViewer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem29,
            this.toolStripMenuItem30,
            this.toolStripMenuItem31,
            this.toolStripMenuItem32,
            this.toolStripSeparator8,
            this.playToolStripMenuItem2,
            this.selectToolStripMenuItem1,
            this.moveCursorToolStripMenuItem1,
            this.goToToolStripMenuItem,
            this.zoomToolStripMenuItem});
            this.cmsWaveViewer.Name = "cmsWaveViewer";
            resources.ApplyResources(this.cmsWaveViewer, "cmsWaveViewer");
            // 
            // toolStripMenuItem29
            // 
            this.toolStripMenuItem29.Name = "toolStripMenuItem29";
            resources.ApplyResources(this.toolStripMenuItem29, "toolStripMenuItem29");
            this.toolStripMenuItem29.Click += new System.EventHandler(this.tsiCut_Click);
            // 
            // toolStripMenuItem30
            // 
            this.toolStripMenuItem30.Name = "toolStripMenuItem30";
            resources.ApplyResources(this.toolStripMenuItem30, "toolStripMenuItem30");
            this.toolStripMenuItem30.Click += new System.EventHandler(this.tsiCopy_Click);
            // 
            // toolStripMenuItem31
            // 
            this.toolStripMenuItem31.Name = "toolStripMenuItem31";
            resources.ApplyResources(this.toolStripMenuItem31, "toolStripMenuItem31");
            this.toolStripMenuItem31.Click += new System.EventHandler(this.tsiPaste_Click);
            // 
            // toolStripMenuItem32
            // 
            this.toolStripMenuItem32.Name = "toolStripMenuItem32";
            resources.ApplyResources(this.toolStripMenuItem32, "toolStripMenuItem32");
            this.toolStripMenuItem32.Click += new System.EventHandler(this.tsiDelete_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // playToolStripMenuItem2
            // 
            this.playToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem7,
            this.toolStripMenuItem8,
            this.toolStripMenuItem26,
            this.toolStripMenuItem9,
            this.toolStripMenuItem10,
            this.toolStripMenuItem11});
            this.playToolStripMenuItem2.Name = "playToolStripMenuItem2";
            resources.ApplyResources(this.playToolStripMenuItem2, "playToolStripMenuItem2");
            // 
            // toolStripMenuItem7
            // 
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.tsbPlayPreview_Click);
            // 
            // toolStripMenuItem8
            // 
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.tsiPlaySelection_Click);
            // 
            // toolStripMenuItem26
            // 
            resources.ApplyResources(this.toolStripMenuItem26, "toolStripMenuItem26");
            this.toolStripMenuItem26.Name = "toolStripMenuItem26";
            this.toolStripMenuItem26.Click += new System.EventHandler(this.tsbStop_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            this.toolStripMenuItem9.Click += new System.EventHandler(this.tsiLoopPlay_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            this.toolStripMenuItem10.Click += new System.EventHandler(this.tsiLoopPlaySeletion_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
            this.toolStripMenuItem11.Click += new System.EventHandler(this.tsiPlayBackSpeed_Click);
            // 
            // selectToolStripMenuItem1
            // 
            this.selectToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem12,
            this.toolStripMenuItem13,
            this.toolStripMenuItem14,
            this.toolStripMenuItem15,
            this.toolStripMenuItem16,
            this.toolStripMenuItem17});
            this.selectToolStripMenuItem1.Name = "selectToolStripMenuItem1";
            resources.ApplyResources(this.selectToolStripMenuItem1, "selectToolStripMenuItem1");
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            resources.ApplyResources(this.toolStripMenuItem12, "toolStripMenuItem12");
            this.toolStripMenuItem12.Click += new System.EventHandler(this.tsiSelectAll_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            resources.ApplyResources(this.toolStripMenuItem13, "toolStripMenuItem13");
            this.toolStripMenuItem13.Click += new System.EventHandler(this.tsiClearSelection_Click);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            resources.ApplyResources(this.toolStripMenuItem14, "toolStripMenuItem14");
            this.toolStripMenuItem14.Click += new System.EventHandler(this.leftFromEndToolStripMenuItem_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            resources.ApplyResources(this.toolStripMenuItem15, "toolStripMenuItem15");
            this.toolStripMenuItem15.Click += new System.EventHandler(this.rightFromStartToolStripMenuItem_Click);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            resources.ApplyResources(this.toolStripMenuItem16, "toolStripMenuItem16");
            this.toolStripMenuItem16.Click += new System.EventHandler(this.trackStartToCursorToolStripMenuItem_Click);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            resources.ApplyResources(this.toolStripMenuItem17, "toolStripMenuItem17");
            this.toolStripMenuItem17.Click += new System.EventHandler(this.trackEndToCursorToolStripMenuItem_Click);
            // 
            // moveCursorToolStripMenuItem1
            // 
            this.moveCursorToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem18,
            this.toolStripMenuItem19,
            this.toolStripMenuItem20,
            this.toolStripMenuItem21});
            this.moveCursorToolStripMenuItem1.Name = "moveCursorToolStripMenuItem1";
            resources.ApplyResources(this.moveCursorToolStripMenuItem1, "moveCursorToolStripMenuItem1");
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            resources.ApplyResources(this.toolStripMenuItem18, "toolStripMenuItem18");
            this.toolStripMenuItem18.Click += new System.EventHandler(this.toSelectionStartToolStripMenuItem_Click);
            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            resources.ApplyResources(this.toolStripMenuItem19, "toolStripMenuItem19");
            this.toolStripMenuItem19.Click += new System.EventHandler(this.toSelectionEndToolStripMenuItem_Click);
            // 
            // toolStripMenuItem20
            // 
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            resources.ApplyResources(this.toolStripMenuItem20, "toolStripMenuItem20");
            this.toolStripMenuItem20.Click += new System.EventHandler(this.toTrackStartToolStripMenuItem_Click);
            // 
            // toolStripMenuItem21
            // 
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            resources.ApplyResources(this.toolStripMenuItem21, "toolStripMenuItem21");
            this.toolStripMenuItem21.Click += new System.EventHandler(this.toTrackEndToolStripMenuItem_Click);
            // 
            // goToToolStripMenuItem
            // 
            this.goToToolStripMenuItem.Name = "goToToolStripMenuItem";
            resources.ApplyResources(this.goToToolStripMenuItem, "goToToolStripMenuItem");
            this.goToToolStripMenuItem.Click += new System.EventHandler(this.tsiGoTo_Click);
            // 
            // zoomToolStripMenuItem
            // 
            this.zoomToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem22,
            this.toolStripMenuItem23,
            this.toolStripMenuItem24,
            this.toolStripMenuItem25,
            this.toolStripSeparator6,
            this.cmsiZoomTool,
            this.toolStripSeparator7,
            this.toolStripMenuItem27});
            this.zoomToolStripMenuItem.Name = "zoomToolStripMenuItem";
            resources.ApplyResources(this.zoomToolStripMenuItem, "zoomToolStripMenuItem");
            // 
            // toolStripMenuItem22
            // 
            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            resources.ApplyResources(this.toolStripMenuItem22, "toolStripMenuItem22");
            this.toolStripMenuItem22.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // toolStripMenuItem23
            // 
            this.toolStripMenuItem23.Name = "toolStripMenuItem23";
            resources.ApplyResources(this.toolStripMenuItem23, "toolStripMenuItem23");
            this.toolStripMenuItem23.Click += new System.EventHandler(this.btnZoomNormal_Click);
            // 
            // toolStripMenuItem24
            // 
            this.toolStripMenuItem24.Name = "toolStripMenuItem24";
            resources.ApplyResources(this.toolStripMenuItem24, "toolStripMenuItem24");
            this.toolStripMenuItem24.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // toolStripMenuItem25
            // 
            this.toolStripMenuItem25.Name = "toolStripMenuItem25";
            resources.ApplyResources(this.toolStripMenuItem25, "toolStripMenuItem25");
            this.toolStripMenuItem25.Click += new System.EventHandler(this.btnFitSelection_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // cmsiZoomTool
            // 
            this.cmsiZoomTool.Name = "cmsiZoomTool";
            resources.ApplyResources(this.cmsiZoomTool, "cmsiZoomTool");
            this.cmsiZoomTool.Click += new System.EventHandler(this.zoomToolToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // toolStripMenuItem27
            // 
            this.toolStripMenuItem27.Name = "toolStripMenuItem27";
            resources.ApplyResources(this.toolStripMenuItem27, "toolStripMenuItem27");
            this.toolStripMenuItem27.Click += new System.EventHandler(this.btnFitScreen_Click);
            // 
            // bwPostProcess
            // 
            this.bwPostProcess.WorkerReportsProgress = true;
            this.bwPostProcess.WorkerSupportsCancellation = true;
            this.bwPostProcess.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwPostProcess_DoWork);
            this.bwPostProcess.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwCut_ProgressChanged);
            // 
            // bwImportCD
            // 
            this.bwImportCD.WorkerReportsProgress = true;
            this.bwImportCD.WorkerSupportsCancellation = true;
            this.bwImportCD.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwImportCD_DoWork);
            this.bwImportCD.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwImportCD_ProgressChanged);
            this.bwImportCD.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwImportCD_RunWorkerCompleted);
            // 
            // timer1
            // 
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 40000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer3
            // 
            this.timer3.Interval = 30000;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // tsZoom
            // 
            resources.ApplyResources(this.tsZoom, "tsZoom");
            this.tsZoom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtZoomIn,
            this.tsbtZoomOut,
            this.tsbtZoomFitSelection,
            this.tsbtZoomFitScreen});
            this.tsZoom.Name = "tsZoom";
            // 
            // tsbtZoomIn
            // 
            resources.ApplyResources(this.tsbtZoomIn, "tsbtZoomIn");
            this.tsbtZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtZoomIn.Name = "tsbtZoomIn";
            this.tsbtZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // tsbtZoomOut
            // 
            resources.ApplyResources(this.tsbtZoomOut, "tsbtZoomOut");
            this.tsbtZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtZoomOut.Name = "tsbtZoomOut";
            this.tsbtZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // tsbtZoomFitSelection
            // 
            resources.ApplyResources(this.tsbtZoomFitSelection, "tsbtZoomFitSelection");
            this.tsbtZoomFitSelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtZoomFitSelection.Name = "tsbtZoomFitSelection";
            this.tsbtZoomFitSelection.Click += new System.EventHandler(this.btnFitSelection_Click);
            // 
            // tsbtZoomFitScreen
            // 
            resources.ApplyResources(this.tsbtZoomFitScreen, "tsbtZoomFitScreen");
            this.tsbtZoomFitScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtZoomFitScreen.Name = "tsbtZoomFitScreen";
            this.tsbtZoomFitScreen.Click += new System.EventHandler(this.btnFitScreen_Click);
            // 
            // plOverviewLabels
            // 
            this.plOverviewLabels.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(209)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this.plOverviewLabels, "plOverviewLabels");
            this.plOverviewLabels.Name = "plOverviewLabels";
            // 
            // picPlayRight
            // 
            this.picPlayRight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.picPlayRight, "picPlayRight");
            this.picPlayRight.Name = "picPlayRight";
            this.picPlayRight.TabStop = false;
            // 
            // picPlayLeft
            // 
            this.picPlayLeft.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.picPlayLeft, "picPlayLeft");
            this.picPlayLeft.Name = "picPlayLeft";
            this.picPlayLeft.TabStop = false;
            // 
            // grpControls
            // 
            this.grpControls.BackColor = System.Drawing.Color.Transparent;
            this.grpControls.Controls.Add(this.cmbSpeakers);
            this.grpControls.Controls.Add(this.picMicrophone);
            this.grpControls.Controls.Add(this.tsCommands);
            this.grpControls.Controls.Add(this.mskStart);
            this.Controls.Add(this.fplLabels);
            this.grpControls.Controls.Add(this.lblVolmR);
            this.grpControls.Controls.Add(this.lblDragDrop);
            this.grpControls.Controls.Add(this.lblVolmL);
            this.grpControls.Controls.Add(this.plControls);
            this.grpControls.Controls.Add(this.mskDuration);
            this.grpControls.Controls.Add(this.volmR);
            this.grpControls.Controls.Add(this.lblDuration);
            this.grpControls.Controls.Add(this.volmL);
            this.grpControls.Controls.Add(this.mskEnd);
            this.grpControls.Controls.Add(this.lblStartTime);
            this.grpControls.Controls.Add(this.lblEndTime);
            resources.ApplyResources(this.grpControls, "grpControls");
            this.grpControls.Name = "grpControls";
            // 
            // cmbSpeakers
            // 
            resources.ApplyResources(this.cmbSpeakers, "cmbSpeakers");
            this.cmbSpeakers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpeakers.FormattingEnabled = true;
            this.cmbSpeakers.Name = "cmbSpeakers";
            // 
            // picMicrophone
            // 
            resources.ApplyResources(this.picMicrophone, "picMicrophone");
            this.picMicrophone.BackColor = System.Drawing.Color.White;
            this.picMicrophone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picMicrophone.Name = "picMicrophone";
            this.picMicrophone.TabStop = false;
            // 
            // tsCommands
            // 
            resources.ApplyResources(this.tsCommands, "tsCommands");
            this.tsCommands.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtCut,
            this.tsbtCopy,
            this.tsbtPaste,
            this.tsbtDelete,
            this.toolStripSeparator10,
            this.tsbtUndo,
            this.tsbtRedo,
            this.toolStripSeparator11,
            this.tsbtAddLabel,
            this.tsbtBookmark,
            this.tsbtFadeIn,
            this.tsbtFadeOut,
            this.tsbtCrossFade,
            this.tsbtVolume});
            this.tsCommands.Name = "tsCommands";
            // 
            // tsbtCut
            // 
            resources.ApplyResources(this.tsbtCut, "tsbtCut");
            this.tsbtCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtCut.Name = "tsbtCut";
            this.tsbtCut.Click += new System.EventHandler(this.tsiCut_Click);
            // 
            // tsbtCopy
            // 
            resources.ApplyResources(this.tsbtCopy, "tsbtCopy");
            this.tsbtCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtCopy.Name = "tsbtCopy";
            this.tsbtCopy.Click += new System.EventHandler(this.tsiCopy_Click);
            // 
            // tsbtPaste
            // 
            resources.ApplyResources(this.tsbtPaste, "tsbtPaste");
            this.tsbtPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtPaste.Name = "tsbtPaste";
            this.tsbtPaste.Click += new System.EventHandler(this.tsiPaste_Click);
            // 
            // tsbtDelete
            // 
            resources.ApplyResources(this.tsbtDelete, "tsbtDelete");
            this.tsbtDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtDelete.Name = "tsbtDelete";
            this.tsbtDelete.Click += new System.EventHandler(this.tsiDelete_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // tsbtUndo
            // 
            resources.ApplyResources(this.tsbtUndo, "tsbtUndo");
            this.tsbtUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtUndo.Name = "tsbtUndo";
            this.tsbtUndo.Click += new System.EventHandler(this.tsiUndo_Click);
            // 
            // tsbtRedo
            // 
            resources.ApplyResources(this.tsbtRedo, "tsbtRedo");
            this.tsbtRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtRedo.Name = "tsbtRedo";
            this.tsbtRedo.Click += new System.EventHandler(this.tsiRedo_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // tsbtAddLabel
            // 
            resources.ApplyResources(this.tsbtAddLabel, "tsbtAddLabel");
            this.tsbtAddLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtAddLabel.Name = "tsbtAddLabel";
            this.tsbtAddLabel.Click += new System.EventHandler(this.tsiAddLabel_Click);
            // 
            // tsbtBookmark
            // 
            resources.ApplyResources(this.tsbtBookmark, "tsbtBookmark");
            this.tsbtBookmark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtBookmark.Name = "tsbtBookmark";
            this.tsbtBookmark.Click += new System.EventHandler(this.tsbtBookmark_Click);
            // 
            // tsbtFadeIn
            // 
            resources.ApplyResources(this.tsbtFadeIn, "tsbtFadeIn");
            this.tsbtFadeIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtFadeIn.Name = "tsbtFadeIn";
            this.tsbtFadeIn.Click += new System.EventHandler(this.tsbtFadeIn_Click);
            // 
            // tsbtFadeOut
            // 
            resources.ApplyResources(this.tsbtFadeOut, "tsbtFadeOut");
            this.tsbtFadeOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtFadeOut.Name = "tsbtFadeOut";
            this.tsbtFadeOut.Click += new System.EventHandler(this.tsbtFadeOut_Click);
            // 
            // tsbtCrossFade
            // 
            resources.ApplyResources(this.tsbtCrossFade, "tsbtCrossFade");
            this.tsbtCrossFade.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtCrossFade.Name = "tsbtCrossFade";
            this.tsbtCrossFade.Click += new System.EventHandler(this.tsbtCrossFade_Click);
            // 
            // tsbtVolume
            // 
            resources.ApplyResources(this.tsbtVolume, "tsbtVolume");
            this.tsbtVolume.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtVolume.Name = "tsbtVolume";
            this.tsbtVolume.Click += new System.EventHandler(this.tsbtVolume_Click);
            // 
            // mskStart
            // 
            resources.ApplyResources(this.mskStart, "mskStart");
            this.mskStart.BackColor = System.Drawing.Color.Transparent;
            this.mskStart.Name = "mskStart";
            this.mskStart.Time = System.TimeSpan.Parse("00:00:00");
            // 
            // fplLabels
            // 
            this.fplLabels.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.fplLabels, "fplLabels");
            this.fplLabels.Name = "fplLabels";
            this.fplLabels.Click += new System.EventHandler(this.fplLabels_Click);
            this.fplLabels.MouseMove += new System.Windows.Forms.MouseEventHandler(this.fplLabels_MouseMove);
            // 
            // lblVolmR
            // 
            resources.ApplyResources(this.lblVolmR, "lblVolmR");
            this.lblVolmR.BackColor = System.Drawing.Color.Transparent;
            this.lblVolmR.Name = "lblVolmR";
            // 
            // lblDragDrop
            // 
            resources.ApplyResources(this.lblDragDrop, "lblDragDrop");
            this.lblDragDrop.BackColor = System.Drawing.Color.Transparent;
            this.lblDragDrop.Name = "lblDragDrop";
            // 
            // lblVolmL
            // 
            resources.ApplyResources(this.lblVolmL, "lblVolmL");
            this.lblVolmL.BackColor = System.Drawing.Color.Transparent;
            this.lblVolmL.Name = "lblVolmL";
            // 
            // plControls
            // 
            this.plControls.BackColor = System.Drawing.Color.Transparent;
            this.plControls.Controls.Add(this.lblPreview);
            this.plControls.Controls.Add(this.lblTime);
            resources.ApplyResources(this.plControls, "plControls");
            this.plControls.Name = "plControls";
            // 
            // lblPreview
            // 
            resources.ApplyResources(this.lblPreview, "lblPreview");
            this.lblPreview.BackColor = System.Drawing.Color.Transparent;
            this.lblPreview.Name = "lblPreview";
            // 
            // lblTime
            // 
            resources.ApplyResources(this.lblTime, "lblTime");
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTime.ForeColor = System.Drawing.Color.Black;
            this.lblTime.Name = "lblTime";
            // 
            // mskDuration
            // 
            resources.ApplyResources(this.mskDuration, "mskDuration");
            this.mskDuration.BackColor = System.Drawing.Color.Transparent;
            this.mskDuration.Name = "mskDuration";
            this.mskDuration.Time = System.TimeSpan.Parse("00:00:00");
            // 
            // volmR
            // 
            this.volmR.Amplitude = 0F;
            this.volmR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.volmR, "volmR");
            this.volmR.MaxDb = 18F;
            this.volmR.MinDb = -60F;
            this.volmR.Name = "volmR";
            this.volmR.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // lblDuration
            // 
            resources.ApplyResources(this.lblDuration, "lblDuration");
            this.lblDuration.BackColor = System.Drawing.Color.Transparent;
            this.lblDuration.Name = "lblDuration";
            // 
            // volmL
            // 
            this.volmL.Amplitude = 0F;
            this.volmL.BackColor = System.Drawing.SystemColors.Control;
            this.volmL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.volmL, "volmL");
            this.volmL.MaxDb = 18F;
            this.volmL.MinDb = -60F;
            this.volmL.Name = "volmL";
            this.volmL.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mskEnd
            // 
            resources.ApplyResources(this.mskEnd, "mskEnd");
            this.mskEnd.BackColor = System.Drawing.Color.Transparent;
            this.mskEnd.Name = "mskEnd";
            this.mskEnd.Time = System.TimeSpan.Parse("00:00:00");
            // 
            // lblStartTime
            // 
            resources.ApplyResources(this.lblStartTime, "lblStartTime");
            this.lblStartTime.BackColor = System.Drawing.Color.Transparent;
            this.lblStartTime.Name = "lblStartTime";
            // 
            // lblEndTime
            // 
            resources.ApplyResources(this.lblEndTime, "lblEndTime");
            this.lblEndTime.BackColor = System.Drawing.Color.Transparent;
            this.lblEndTime.Name = "lblEndTime";
            // 
            // picWaveFormResize
            // 
            resources.ApplyResources(this.picWaveFormResize, "picWaveFormResize");
            this.picWaveFormResize.BackColor = System.Drawing.Color.Transparent;
            this.picWaveFormResize.Cursor = System.Windows.Forms.Cursors.SizeNS;
            this.picWaveFormResize.Name = "picWaveFormResize";
            this.picWaveFormResize.TabStop = false;
            this.picWaveFormResize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picWaveFormResize_MouseDown);
            this.picWaveFormResize.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picWaveFormResize_MouseMove);
            this.picWaveFormResize.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picWaveFormResize_MouseUp);
            // 
            // picHandleRightDown
            // 
            this.picHandleRightDown.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.picHandleRightDown, "picHandleRightDown");
            this.picHandleRightDown.Name = "picHandleRightDown";
            this.picHandleRightDown.TabStop = false;
            this.picHandleRightDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picHandleRight_MouseDown);
            this.picHandleRightDown.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picHandleRight_MouseMove);
            this.picHandleRightDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picHandleRight_MouseUp);
            // 
            // HScrollBar
            // 
            resources.ApplyResources(this.HScrollBar, "HScrollBar");
            this.HScrollBar.Name = "HScrollBar";
            this.HScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HScrollBar_Scroll);
            // 
            // picHandleLeftDown
            // 
            this.picHandleLeftDown.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.picHandleLeftDown, "picHandleLeftDown");
            this.picHandleLeftDown.Name = "picHandleLeftDown";
            this.picHandleLeftDown.TabStop = false;
            this.picHandleLeftDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picHandleLeft_MouseDown);
            this.picHandleLeftDown.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picHandleLeft_MouseMove);
            this.picHandleLeftDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picHandleLeft_MouseUp);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlblFile,
            this.lblElapsedTime,
            this.tslDuration,
            this.tslAudioFormat,
            this.tslSamplingRate,
            this.tslChannels,
            this.tslBitrate});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // tlblFile
            // 
            this.tlblFile.ForeColor = System.Drawing.Color.DimGray;
            this.tlblFile.Name = "tlblFile";
            resources.ApplyResources(this.tlblFile, "tlblFile");
            this.tlblFile.Spring = true;
            // 
            // lblElapsedTime
            // 
            this.lblElapsedTime.Name = "lblElapsedTime";
            resources.ApplyResources(this.lblElapsedTime, "lblElapsedTime");
            // 
            // tslDuration
            // 
            this.tslDuration.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.tslDuration.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.tslDuration.ForeColor = System.Drawing.Color.Gray;
            this.tslDuration.Name = "tslDuration";
            resources.ApplyResources(this.tslDuration, "tslDuration");
            // 
            // tslAudioFormat
            // 
            this.tslAudioFormat.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.tslAudioFormat.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.tslAudioFormat.Name = "tslAudioFormat";
            resources.ApplyResources(this.tslAudioFormat, "tslAudioFormat");
            // 
            // tslSamplingRate
            // 
            this.tslSamplingRate.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.tslSamplingRate.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.tslSamplingRate.Name = "tslSamplingRate";
            resources.ApplyResources(this.tslSamplingRate, "tslSamplingRate");
            // 
            // tslChannels
            // 
            this.tslChannels.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.tslChannels.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.tslChannels.Name = "tslChannels";
            resources.ApplyResources(this.tslChannels, "tslChannels");
            // 
            // tslBitrate
            // 
            this.tslBitrate.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.tslBitrate.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.tslBitrate.Name = "tslBitrate";
            resources.ApplyResources(this.tslBitrate, "tslBitrate");
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsdbOpen,
            this.toolStripSeparator1,
            this.tsbPlayPreview,
            this.tsbRecord,
            this.tsbStop,
            this.toolStripSeparator2,
            this.tsbOutputProfile,
            this.toolStripSeparator4,
            this.tsbJoin,
            this.tsbCut,
            this.tsbSsveWholeClip});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsdbOpen
            // 
            resources.ApplyResources(this.tsdbOpen, "tsdbOpen");
            this.tsdbOpen.Name = "tsdbOpen";
            this.tsdbOpen.ButtonClick += new System.EventHandler(this.tsdbOpen_ButtonClick);
            this.tsdbOpen.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsdbOpen_DropDownItemClicked);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsbPlayPreview
            // 
            resources.ApplyResources(this.tsbPlayPreview, "tsbPlayPreview");
            this.tsbPlayPreview.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiPlayPreview,
            this.tsiPlaySelection,
            this.tsiLoopPlay,
            this.tsiLoopPlaySelection,
            this.tsiPlayBackSpeed});
            this.tsbPlayPreview.Name = "tsbPlayPreview";
            this.tsbPlayPreview.ButtonClick += new System.EventHandler(this.tsiPlaySelection_Click);
            // 
            // tsiPlayPreview
            // 
            resources.ApplyResources(this.tsiPlayPreview, "tsiPlayPreview");
            this.tsiPlayPreview.Name = "tsiPlayPreview";
            this.tsiPlayPreview.Click += new System.EventHandler(this.tsbPlayPreview_Click);
            // 
            // tsiPlaySelection
            // 
            resources.ApplyResources(this.tsiPlaySelection, "tsiPlaySelection");
            this.tsiPlaySelection.Name = "tsiPlaySelection";
            this.tsiPlaySelection.Click += new System.EventHandler(this.tsiPlaySelection_Click);
            // 
            // tsiLoopPlay
            // 
            this.tsiLoopPlay.Name = "tsiLoopPlay";
            resources.ApplyResources(this.tsiLoopPlay, "tsiLoopPlay");
            this.tsiLoopPlay.Click += new System.EventHandler(this.tsiLoopPlay_Click);
            // 
            // tsiLoopPlaySelection
            // 
            this.tsiLoopPlaySelection.Name = "tsiLoopPlaySelection";
            resources.ApplyResources(this.tsiLoopPlaySelection, "tsiLoopPlaySelection");
            this.tsiLoopPlaySelection.Click += new System.EventHandler(this.tsiLoopPlaySeletion_Click);
            // 
            // tsiPlayBackSpeed
            // 
            this.tsiPlayBackSpeed.Name = "tsiPlayBackSpeed";
            resources.ApplyResources(this.tsiPlayBackSpeed, "tsiPlayBackSpeed");
            this.tsiPlayBackSpeed.Click += new System.EventHandler(this.tsiPlayBackSpeed_Click);
            // 
            // tsbRecord
            // 
            resources.ApplyResources(this.tsbRecord, "tsbRecord");
            this.tsbRecord.Name = "tsbRecord";
            this.tsbRecord.Click += new System.EventHandler(this.tsbRecord_Click);
            // 
            // tsbStop
            // 
            resources.ApplyResources(this.tsbStop, "tsbStop");
            this.tsbStop.Name = "tsbStop";
            this.tsbStop.Click += new System.EventHandler(this.tsbStop_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsbOutputProfile
            // 
            resources.ApplyResources(this.tsbOutputProfile, "tsbOutputProfile");
            this.tsbOutputProfile.Name = "tsbOutputProfile";
            this.tsbOutputProfile.Click += new System.EventHandler(this.tsbOutputProfile_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tsbJoin
            // 
            resources.ApplyResources(this.tsbJoin, "tsbJoin");
            this.tsbJoin.Name = "tsbJoin";
            this.tsbJoin.Click += new System.EventHandler(this.tsbJoin_Click);
            // 
            // tsbCut
            // 
            resources.ApplyResources(this.tsbCut, "tsbCut");
            this.tsbCut.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiCutSelection,
            this.toolStripMenuItem33,
            this.tiSplitParts,
            this.tiSplitTime,
            this.splitByCommentsToolStripMenuItem});
            this.tsbCut.Name = "tsbCut";
            this.tsbCut.ButtonClick += new System.EventHandler(this.tsbCut_Click);
            // 
            // tiCutSelection
            // 
            this.tiCutSelection.Name = "tiCutSelection";
            resources.ApplyResources(this.tiCutSelection, "tiCutSelection");
            this.tiCutSelection.Click += new System.EventHandler(this.tsbCut_Click);
            // 
            // toolStripMenuItem33
            // 
            this.toolStripMenuItem33.Name = "toolStripMenuItem33";
            resources.ApplyResources(this.toolStripMenuItem33, "toolStripMenuItem33");
            // 
            // tiSplitParts
            // 
            this.tiSplitParts.Name = "tiSplitParts";
            resources.ApplyResources(this.tiSplitParts, "tiSplitParts");
            this.tiSplitParts.Click += new System.EventHandler(this.tiSplitParts_Click);
            // 
            // tiSplitTime
            // 
            this.tiSplitTime.Name = "tiSplitTime";
            resources.ApplyResources(this.tiSplitTime, "tiSplitTime");
            this.tiSplitTime.Click += new System.EventHandler(this.tiSplitTime_Click);
            // 
            // splitByCommentsToolStripMenuItem
            // 
            this.splitByCommentsToolStripMenuItem.Name = "splitByCommentsToolStripMenuItem";
            resources.ApplyResources(this.splitByCommentsToolStripMenuItem, "splitByCommentsToolStripMenuItem");
            this.splitByCommentsToolStripMenuItem.Click += new System.EventHandler(this.tiCutLabels_Click);
            // 
            // tsbSsveWholeClip
            // 
            resources.ApplyResources(this.tsbSsveWholeClip, "tsbSsveWholeClip");
            this.tsbSsveWholeClip.Name = "tsbSsveWholeClip";
            this.tsbSsveWholeClip.Click += new System.EventHandler(this.tsbCut_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.tsiEdit,
            this.tsiView,
            this.tsiPlay,
            this.cutToolStripMenuItem,
            this.tsiEffects,
            this.toolsToolStripMenuItem,
            this.languageToolStripMenuItem,
            this.buyToolStripMenuItem,
            this.pleaseShareToolStripMenuItem,
            this.downloadSoftwareToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.revertToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.tiNewWindow,
            this.importToolStripMenuItem,
            this.tsiImportCD,
            this.editMetadataToolStripMenuItem,
            this.labelsToolStripMenuItem,
            this.toolStripSeparator9,
            this.tiExportWholeClip,
            this.tiExportSelection,
            this.toolStripMenuItem2,
            this.tsiPrint,
            this.tsiPrintPreview,
            this.tsiPrintSetup,
            this.toolStripSeparator12,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Click += new System.EventHandler(this.tsdbOpen_ButtonClick);
            // 
            // revertToolStripMenuItem
            // 
            this.revertToolStripMenuItem.Name = "revertToolStripMenuItem";
            resources.ApplyResources(this.revertToolStripMenuItem, "revertToolStripMenuItem");
            this.revertToolStripMenuItem.Click += new System.EventHandler(this.revertToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // tiNewWindow
            // 
            this.tiNewWindow.Name = "tiNewWindow";
            resources.ApplyResources(this.tiNewWindow, "tiNewWindow");
            this.tiNewWindow.Click += new System.EventHandler(this.tiNewWindow_Click);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importAudioToolStripMenuItem,
            this.importAudioAndMixWithSelectionToolStripMenuItem,
            this.importAudioAtTheStartToolStripMenuItem,
            this.importAudioAtTheEndToolStripMenuItem});
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            resources.ApplyResources(this.importToolStripMenuItem, "importToolStripMenuItem");
            // 
            // importAudioToolStripMenuItem
            // 
            this.importAudioToolStripMenuItem.Name = "importAudioToolStripMenuItem";
            resources.ApplyResources(this.importAudioToolStripMenuItem, "importAudioToolStripMenuItem");
            this.importAudioToolStripMenuItem.Click += new System.EventHandler(this.importAudioToolStripMenuItem_Click);
            // 
            // importAudioAndMixWithSelectionToolStripMenuItem
            // 
            this.importAudioAndMixWithSelectionToolStripMenuItem.Name = "importAudioAndMixWithSelectionToolStripMenuItem";
            resources.ApplyResources(this.importAudioAndMixWithSelectionToolStripMenuItem, "importAudioAndMixWithSelectionToolStripMenuItem");
            this.importAudioAndMixWithSelectionToolStripMenuItem.Click += new System.EventHandler(this.importAudioAndMixWithSelectionToolStripMenuItem_Click);
            // 
            // importAudioAtTheStartToolStripMenuItem
            // 
            this.importAudioAtTheStartToolStripMenuItem.Name = "importAudioAtTheStartToolStripMenuItem";
            resources.ApplyResources(this.importAudioAtTheStartToolStripMenuItem, "importAudioAtTheStartToolStripMenuItem");
            this.importAudioAtTheStartToolStripMenuItem.Click += new System.EventHandler(this.importAudioAtTheStartToolStripMenuItem_Click);
            // 
            // importAudioAtTheEndToolStripMenuItem
            // 
            this.importAudioAtTheEndToolStripMenuItem.Name = "importAudioAtTheEndToolStripMenuItem";
            resources.ApplyResources(this.importAudioAtTheEndToolStripMenuItem, "importAudioAtTheEndToolStripMenuItem");
            this.importAudioAtTheEndToolStripMenuItem.Click += new System.EventHandler(this.importAudioAtTheEndToolStripMenuItem_Click);
            // 
            // tsiImportCD
            // 
            this.tsiImportCD.Name = "tsiImportCD";
            resources.ApplyResources(this.tsiImportCD, "tsiImportCD");
            this.tsiImportCD.Click += new System.EventHandler(this.tsiImportCD_Click);
            // 
            // editMetadataToolStripMenuItem
            // 
            this.editMetadataToolStripMenuItem.Name = "editMetadataToolStripMenuItem";
            resources.ApplyResources(this.editMetadataToolStripMenuItem, "editMetadataToolStripMenuItem");
            this.editMetadataToolStripMenuItem.Click += new System.EventHandler(this.editMetadataToolStripMenuItem_Click);
            // 
            // labelsToolStripMenuItem
            // 
            this.labelsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importLabelsFromFileToolStripMenuItem,
            this.exportLabelsToFileToolStripMenuItem});
            this.labelsToolStripMenuItem.Name = "labelsToolStripMenuItem";
            resources.ApplyResources(this.labelsToolStripMenuItem, "labelsToolStripMenuItem");
            // 
            // importLabelsFromFileToolStripMenuItem
            // 
            this.importLabelsFromFileToolStripMenuItem.Name = "importLabelsFromFileToolStripMenuItem";
            resources.ApplyResources(this.importLabelsFromFileToolStripMenuItem, "importLabelsFromFileToolStripMenuItem");
            this.importLabelsFromFileToolStripMenuItem.Click += new System.EventHandler(this.importLabelsFromFileToolStripMenuItem_Click);
            // 
            // exportLabelsToFileToolStripMenuItem
            // 
            this.exportLabelsToFileToolStripMenuItem.Name = "exportLabelsToFileToolStripMenuItem";
            resources.ApplyResources(this.exportLabelsToFileToolStripMenuItem, "exportLabelsToFileToolStripMenuItem");
            this.exportLabelsToFileToolStripMenuItem.Click += new System.EventHandler(this.exportLabelsToFileToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // tiExportWholeClip
            // 
            this.tiExportWholeClip.Name = "tiExportWholeClip";
            resources.ApplyResources(this.tiExportWholeClip, "tiExportWholeClip");
            this.tiExportWholeClip.Click += new System.EventHandler(this.tiExportWholeClip_Click);
            // 
            // tiExportSelection
            // 
            this.tiExportSelection.Name = "tiExportSelection";
            resources.ApplyResources(this.tiExportSelection, "tiExportSelection");
            this.tiExportSelection.Click += new System.EventHandler(this.tiExportSelection_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // tsiPrint
            // 
            this.tsiPrint.Name = "tsiPrint";
            resources.ApplyResources(this.tsiPrint, "tsiPrint");
            this.tsiPrint.Click += new System.EventHandler(this.tsiPrint_Click);
            // 
            // tsiPrintPreview
            // 
            this.tsiPrintPreview.Name = "tsiPrintPreview";
            resources.ApplyResources(this.tsiPrintPreview, "tsiPrintPreview");
            this.tsiPrintPreview.Click += new System.EventHandler(this.tsiPrintPreview_Click);
            // 
            // tsiPrintSetup
            // 
            this.tsiPrintSetup.Name = "tsiPrintSetup";
            resources.ApplyResources(this.tsiPrintSetup, "tsiPrintSetup");
            this.tsiPrintSetup.Click += new System.EventHandler(this.tsiPrintSetup_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // exitToolStripMenuItem
            // 
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // tsiEdit
            // 
            this.tsiEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiUndo,
            this.tsiRedo,
            this.toolStripMenuItem3,
            this.tsiCut,
            this.tsiCopy,
            this.tsiPaste,
            this.tsiDelete,
            this.toolStripMenuItem4,
            this.selectToolStripMenuItem,
            this.moveCursorToolStripMenuItem,
            this.tsiGoTo,
            this.tsiMoveSelectionContents,
            this.toolStripMenuItem5,
            this.tsiTrim,
            this.silenceToolStripMenuItem,
            this.mixSelectionWithAudioFilesToolStripMenuItem,
            this.tsiMixSelection,
            this.tsiSelectionNewWindow,
            this.toolStripMenuItem28,
            this.labelsToolStripMenuItem1,
            this.tiBookmarks});
            this.tsiEdit.Name = "tsiEdit";
            resources.ApplyResources(this.tsiEdit, "tsiEdit");
            // 
            // tsiUndo
            // 
            resources.ApplyResources(this.tsiUndo, "tsiUndo");
            this.tsiUndo.Name = "tsiUndo";
            this.tsiUndo.Click += new System.EventHandler(this.tsiUndo_Click);
            // 
            // tsiRedo
            // 
            resources.ApplyResources(this.tsiRedo, "tsiRedo");
            this.tsiRedo.Name = "tsiRedo";
            this.tsiRedo.Click += new System.EventHandler(this.tsiRedo_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // tsiCut
            // 
            this.tsiCut.Name = "tsiCut";
            resources.ApplyResources(this.tsiCut, "tsiCut");
            this.tsiCut.Click += new System.EventHandler(this.tsiCut_Click);
            // 
            // tsiCopy
            // 
            this.tsiCopy.Name = "tsiCopy";
            resources.ApplyResources(this.tsiCopy, "tsiCopy");
            this.tsiCopy.Click += new System.EventHandler(this.tsiCopy_Click);
            // 
            // tsiPaste
            // 
            resources.ApplyResources(this.tsiPaste, "tsiPaste");
            this.tsiPaste.Name = "tsiPaste";
            this.tsiPaste.Click += new System.EventHandler(this.tsiPaste_Click);
            // 
            // tsiDelete
            // 
            this.tsiDelete.Name = "tsiDelete";
            resources.ApplyResources(this.tsiDelete, "tsiDelete");
            this.tsiDelete.Click += new System.EventHandler(this.tsiDelete_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // selectToolStripMenuItem
            // 
            this.selectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiSelectAll,
            this.tsiClearSelection,
            this.leftFromEndToolStripMenuItem,
            this.rightFromStartToolStripMenuItem,
            this.trackStartToCursorToolStripMenuItem,
            this.trackEndToCursorToolStripMenuItem,
            this.tiSelectPreviousLabelEnd,
            this.tiSelectNextLabelStart});
            this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
            resources.ApplyResources(this.selectToolStripMenuItem, "selectToolStripMenuItem");
            // 
            // tsiSelectAll
            // 
            this.tsiSelectAll.Name = "tsiSelectAll";
            resources.ApplyResources(this.tsiSelectAll, "tsiSelectAll");
            this.tsiSelectAll.Click += new System.EventHandler(this.tsiSelectAll_Click);
            // 
            // tsiClearSelection
            // 
            this.tsiClearSelection.Name = "tsiClearSelection";
            resources.ApplyResources(this.tsiClearSelection, "tsiClearSelection");
            this.tsiClearSelection.Click += new System.EventHandler(this.tsiClearSelection_Click);
            // 
            // leftFromEndToolStripMenuItem
            // 
            this.leftFromEndToolStripMenuItem.Name = "leftFromEndToolStripMenuItem";
            resources.ApplyResources(this.leftFromEndToolStripMenuItem, "leftFromEndToolStripMenuItem");
            this.leftFromEndToolStripMenuItem.Click += new System.EventHandler(this.leftFromEndToolStripMenuItem_Click);
            // 
            // rightFromStartToolStripMenuItem
            // 
            this.rightFromStartToolStripMenuItem.Name = "rightFromStartToolStripMenuItem";
            resources.ApplyResources(this.rightFromStartToolStripMenuItem, "rightFromStartToolStripMenuItem");
            this.rightFromStartToolStripMenuItem.Click += new System.EventHandler(this.rightFromStartToolStripMenuItem_Click);
            // 
            // trackStartToCursorToolStripMenuItem
            // 
            this.trackStartToCursorToolStripMenuItem.Name = "trackStartToCursorToolStripMenuItem";
            resources.ApplyResources(this.trackStartToCursorToolStripMenuItem, "trackStartToCursorToolStripMenuItem");
            this.trackStartToCursorToolStripMenuItem.Click += new System.EventHandler(this.trackStartToCursorToolStripMenuItem_Click);
            // 
            // trackEndToCursorToolStripMenuItem
            // 
            this.trackEndToCursorToolStripMenuItem.Name = "trackEndToCursorToolStripMenuItem";
            resources.ApplyResources(this.trackEndToCursorToolStripMenuItem, "trackEndToCursorToolStripMenuItem");
            this.trackEndToCursorToolStripMenuItem.Click += new System.EventHandler(this.trackEndToCursorToolStripMenuItem_Click);
            // 
            // tiSelectPreviousLabelEnd
            // 
            this.tiSelectPreviousLabelEnd.Name = "tiSelectPreviousLabelEnd";
            resources.ApplyResources(this.tiSelectPreviousLabelEnd, "tiSelectPreviousLabelEnd");
            this.tiSelectPreviousLabelEnd.Click += new System.EventHandler(this.tiSelectPreviousLabelEnd_Click);
            // 
            // tiSelectNextLabelStart
            // 
            this.tiSelectNextLabelStart.Name = "tiSelectNextLabelStart";
            resources.ApplyResources(this.tiSelectNextLabelStart, "tiSelectNextLabelStart");
            this.tiSelectNextLabelStart.Click += new System.EventHandler(this.tiSelectNextLabelStart_Click);
            // 
            // moveCursorToolStripMenuItem
            // 
            this.moveCursorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toSelectionStartToolStripMenuItem,
            this.toSelectionEndToolStripMenuItem,
            this.toTrackStartToolStripMenuItem,
            this.toTrackEndToolStripMenuItem});
            this.moveCursorToolStripMenuItem.Name = "moveCursorToolStripMenuItem";
            resources.ApplyResources(this.moveCursorToolStripMenuItem, "moveCursorToolStripMenuItem");
            // 
            // toSelectionStartToolStripMenuItem
            // 
            this.toSelectionStartToolStripMenuItem.Name = "toSelectionStartToolStripMenuItem";
            resources.ApplyResources(this.toSelectionStartToolStripMenuItem, "toSelectionStartToolStripMenuItem");
            this.toSelectionStartToolStripMenuItem.Click += new System.EventHandler(this.toSelectionStartToolStripMenuItem_Click);
            // 
            // toSelectionEndToolStripMenuItem
            // 
            this.toSelectionEndToolStripMenuItem.Name = "toSelectionEndToolStripMenuItem";
            resources.ApplyResources(this.toSelectionEndToolStripMenuItem, "toSelectionEndToolStripMenuItem");
            this.toSelectionEndToolStripMenuItem.Click += new System.EventHandler(this.toSelectionEndToolStripMenuItem_Click);
            // 
            // toTrackStartToolStripMenuItem
            // 
            this.toTrackStartToolStripMenuItem.Name = "toTrackStartToolStripMenuItem";
            resources.ApplyResources(this.toTrackStartToolStripMenuItem, "toTrackStartToolStripMenuItem");
            this.toTrackStartToolStripMenuItem.Click += new System.EventHandler(this.toTrackStartToolStripMenuItem_Click);
            // 
            // toTrackEndToolStripMenuItem
            // 
            this.toTrackEndToolStripMenuItem.Name = "toTrackEndToolStripMenuItem";
            resources.ApplyResources(this.toTrackEndToolStripMenuItem, "toTrackEndToolStripMenuItem");
            this.toTrackEndToolStripMenuItem.Click += new System.EventHandler(this.toTrackEndToolStripMenuItem_Click);
            // 
            // tsiGoTo
            // 
            this.tsiGoTo.Name = "tsiGoTo";
            resources.ApplyResources(this.tsiGoTo, "tsiGoTo");
            this.tsiGoTo.Click += new System.EventHandler(this.tsiGoTo_Click);
            // 
            // tsiMoveSelectionContents
            // 
            this.tsiMoveSelectionContents.Name = "tsiMoveSelectionContents";
            resources.ApplyResources(this.tsiMoveSelectionContents, "tsiMoveSelectionContents");
            this.tsiMoveSelectionContents.Click += new System.EventHandler(this.tsiMoveSelectionContents_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // tsiTrim
            // 
            this.tsiTrim.Name = "tsiTrim";
            resources.ApplyResources(this.tsiTrim, "tsiTrim");
            this.tsiTrim.Click += new System.EventHandler(this.tsiTrim_Click);
            // 
            // silenceToolStripMenuItem
            // 
            this.silenceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiSelectionSilence,
            this.tsiGenerateSilence});
            this.silenceToolStripMenuItem.Name = "silenceToolStripMenuItem";
            resources.ApplyResources(this.silenceToolStripMenuItem, "silenceToolStripMenuItem");
            // 
            // tsiSelectionSilence
            // 
            this.tsiSelectionSilence.Name = "tsiSelectionSilence";
            resources.ApplyResources(this.tsiSelectionSilence, "tsiSelectionSilence");
            this.tsiSelectionSilence.Click += new System.EventHandler(this.tsiSelectionSilence_Click);
            // 
            // tsiGenerateSilence
            // 
            this.tsiGenerateSilence.Name = "tsiGenerateSilence";
            resources.ApplyResources(this.tsiGenerateSilence, "tsiGenerateSilence");
            this.tsiGenerateSilence.Click += new System.EventHandler(this.tsiGenerateSilence_Click);
            // 
            // mixSelectionWithAudioFilesToolStripMenuItem
            // 
            this.mixSelectionWithAudioFilesToolStripMenuItem.Name = "mixSelectionWithAudioFilesToolStripMenuItem";
            resources.ApplyResources(this.mixSelectionWithAudioFilesToolStripMenuItem, "mixSelectionWithAudioFilesToolStripMenuItem");
            this.mixSelectionWithAudioFilesToolStripMenuItem.Click += new System.EventHandler(this.mixSelectionWithAudioFilesToolStripMenuItem_Click);
            // 
            // tsiMixSelection
            // 
            this.tsiMixSelection.Name = "tsiMixSelection";
            resources.ApplyResources(this.tsiMixSelection, "tsiMixSelection");
            this.tsiMixSelection.Click += new System.EventHandler(this.tsiMixSelection_Click);
            // 
            // tsiSelectionNewWindow
            // 
            this.tsiSelectionNewWindow.Name = "tsiSelectionNewWindow";
            resources.ApplyResources(this.tsiSelectionNewWindow, "tsiSelectionNewWindow");
            this.tsiSelectionNewWindow.Click += new System.EventHandler(this.tsiSelectionNewWindow_Click);
            // 
            // toolStripMenuItem28
            // 
            this.toolStripMenuItem28.Name = "toolStripMenuItem28";
            resources.ApplyResources(this.toolStripMenuItem28, "toolStripMenuItem28");
            // 
            // labelsToolStripMenuItem1
            // 
            this.labelsToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiAddLabel,
            this.tsiEditLabels,
            this.tsiMoveLabel,
            this.tsiClearLabels});
            this.labelsToolStripMenuItem1.Name = "labelsToolStripMenuItem1";
            resources.ApplyResources(this.labelsToolStripMenuItem1, "labelsToolStripMenuItem1");
            this.labelsToolStripMenuItem1.Click += new System.EventHandler(this.labelsToolStripMenuItem1_Click);
            // 
            // tsiAddLabel
            // 
            this.tsiAddLabel.Name = "tsiAddLabel";
            resources.ApplyResources(this.tsiAddLabel, "tsiAddLabel");
            this.tsiAddLabel.Click += new System.EventHandler(this.tsiAddLabel_Click);
            // 
            // tsiEditLabels
            // 
            this.tsiEditLabels.Name = "tsiEditLabels";
            resources.ApplyResources(this.tsiEditLabels, "tsiEditLabels");
            this.tsiEditLabels.Click += new System.EventHandler(this.tsiEditLabels_Click);
            // 
            // tsiMoveLabel
            // 
            this.tsiMoveLabel.Name = "tsiMoveLabel";
            resources.ApplyResources(this.tsiMoveLabel, "tsiMoveLabel");
            this.tsiMoveLabel.Click += new System.EventHandler(this.tsiMoveLabel_Click);
            // 
            // tsiClearLabels
            // 
            this.tsiClearLabels.Name = "tsiClearLabels";
            resources.ApplyResources(this.tsiClearLabels, "tsiClearLabels");
            this.tsiClearLabels.Click += new System.EventHandler(this.tsiClearLabels_Click);
            // 
            // tiBookmarks
            // 
            this.tiBookmarks.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiAddRemoveBookmark,
            this.tiClearBookmarks,
            this.toolStripMenuItem38,
            this.tiGoToNeztBookmark,
            this.tiGoToPreviousBookmark,
            this.tiSepBookmarksList});
            this.tiBookmarks.Name = "tiBookmarks";
            resources.ApplyResources(this.tiBookmarks, "tiBookmarks");
            // 
            // tsiAddRemoveBookmark
            // 
            this.tsiAddRemoveBookmark.Name = "tsiAddRemoveBookmark";
            resources.ApplyResources(this.tsiAddRemoveBookmark, "tsiAddRemoveBookmark");
            this.tsiAddRemoveBookmark.Click += new System.EventHandler(this.tsbtBookmark_Click);
            // 
            // tiClearBookmarks
            // 
            this.tiClearBookmarks.Name = "tiClearBookmarks";
            resources.ApplyResources(this.tiClearBookmarks, "tiClearBookmarks");
            this.tiClearBookmarks.Click += new System.EventHandler(this.tiClearBookmarks_Click);
            // 
            // toolStripMenuItem38
            // 
            this.toolStripMenuItem38.Name = "toolStripMenuItem38";
            resources.ApplyResources(this.toolStripMenuItem38, "toolStripMenuItem38");
            // 
            // tiGoToNeztBookmark
            // 
            this.tiGoToNeztBookmark.Name = "tiGoToNeztBookmark";
            resources.ApplyResources(this.tiGoToNeztBookmark, "tiGoToNeztBookmark");
            this.tiGoToNeztBookmark.Click += new System.EventHandler(this.tiGoToNextBookmark_Click);
            // 
            // tiGoToPreviousBookmark
            // 
            this.tiGoToPreviousBookmark.Name = "tiGoToPreviousBookmark";
            resources.ApplyResources(this.tiGoToPreviousBookmark, "tiGoToPreviousBookmark");
            this.tiGoToPreviousBookmark.Click += new System.EventHandler(this.tiGoToPreviousBookmark_Click);
            // 
            // tiSepBookmarksList
            // 
            this.tiSepBookmarksList.Name = "tiSepBookmarksList";
            resources.ApplyResources(this.tiSepBookmarksList, "tiSepBookmarksList");
            // 
            // tsiView
            // 
            this.tsiView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomInToolStripMenuItem,
            this.zoomNormalToolStripMenuItem,
            this.zoomOutToolStripMenuItem,
            this.zoomToSelectionToolStripMenuItem,
            this.toolStripMenuItem6,
            this.zoomToolToolStripMenuItem,
            this.toolStripSeparator5,
            this.fitWindowToolStripMenuItem,
            this.toolStripMenuItem35,
            this.expandViewRightToolStripMenuItem,
            this.expandViewLeftToolStripMenuItem});
            this.tsiView.Name = "tsiView";
            resources.ApplyResources(this.tsiView, "tsiView");
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            resources.ApplyResources(this.zoomInToolStripMenuItem, "zoomInToolStripMenuItem");
            this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // zoomNormalToolStripMenuItem
            // 
            this.zoomNormalToolStripMenuItem.Name = "zoomNormalToolStripMenuItem";
            resources.ApplyResources(this.zoomNormalToolStripMenuItem, "zoomNormalToolStripMenuItem");
            this.zoomNormalToolStripMenuItem.Click += new System.EventHandler(this.btnZoomNormal_Click);
            // 
            // zoomOutToolStripMenuItem
            // 
            this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            resources.ApplyResources(this.zoomOutToolStripMenuItem, "zoomOutToolStripMenuItem");
            this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // zoomToSelectionToolStripMenuItem
            // 
            this.zoomToSelectionToolStripMenuItem.Name = "zoomToSelectionToolStripMenuItem";
            resources.ApplyResources(this.zoomToSelectionToolStripMenuItem, "zoomToSelectionToolStripMenuItem");
            this.zoomToSelectionToolStripMenuItem.Click += new System.EventHandler(this.btnFitSelection_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // zoomToolToolStripMenuItem
            // 
            this.zoomToolToolStripMenuItem.Name = "zoomToolToolStripMenuItem";
            resources.ApplyResources(this.zoomToolToolStripMenuItem, "zoomToolToolStripMenuItem");
            this.zoomToolToolStripMenuItem.Click += new System.EventHandler(this.zoomToolToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // fitWindowToolStripMenuItem
            // 
            this.fitWindowToolStripMenuItem.Name = "fitWindowToolStripMenuItem";
            resources.ApplyResources(this.fitWindowToolStripMenuItem, "fitWindowToolStripMenuItem");
            this.fitWindowToolStripMenuItem.Click += new System.EventHandler(this.btnFitScreen_Click);
            // 
            // toolStripMenuItem35
            // 
            this.toolStripMenuItem35.Name = "toolStripMenuItem35";
            resources.ApplyResources(this.toolStripMenuItem35, "toolStripMenuItem35");
            // 
            // expandViewRightToolStripMenuItem
            // 
            this.expandViewRightToolStripMenuItem.Name = "expandViewRightToolStripMenuItem";
            resources.ApplyResources(this.expandViewRightToolStripMenuItem, "expandViewRightToolStripMenuItem");
            this.expandViewRightToolStripMenuItem.Click += new System.EventHandler(this.expandViewRightToolStripMenuItem_Click);
            // 
            // expandViewLeftToolStripMenuItem
            // 
            this.expandViewLeftToolStripMenuItem.Name = "expandViewLeftToolStripMenuItem";
            resources.ApplyResources(this.expandViewLeftToolStripMenuItem, "expandViewLeftToolStripMenuItem");
            this.expandViewLeftToolStripMenuItem.Click += new System.EventHandler(this.expandViewLeftToolStripMenuItem_Click);
            // 
            // tsiPlay
            // 
            this.tsiPlay.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playSelectionToolStripMenuItem,
            this.playToolStripMenuItem1,
            this.tsiStop,
            this.loopPlayToolStripMenuItem,
            this.loopPlaySelectionToolStripMenuItem,
            this.setPlaybackSpeedToolStripMenuItem,
            this.toolStripMenuItem37,
            this.tiRescanAudioDevices});
            this.tsiPlay.Name = "tsiPlay";
            resources.ApplyResources(this.tsiPlay, "tsiPlay");
            // 
            // playSelectionToolStripMenuItem
            // 
            resources.ApplyResources(this.playSelectionToolStripMenuItem, "playSelectionToolStripMenuItem");
            this.playSelectionToolStripMenuItem.Name = "playSelectionToolStripMenuItem";
            this.playSelectionToolStripMenuItem.Click += new System.EventHandler(this.tsiPlaySelection_Click);
            // 
            // playToolStripMenuItem1
            // 
            resources.ApplyResources(this.playToolStripMenuItem1, "playToolStripMenuItem1");
            this.playToolStripMenuItem1.Name = "playToolStripMenuItem1";
            this.playToolStripMenuItem1.Click += new System.EventHandler(this.tsbPlayPreview_Click);
            // 
            // tsiStop
            // 
            this.tsiStop.Name = "tsiStop";
            resources.ApplyResources(this.tsiStop, "tsiStop");
            this.tsiStop.Click += new System.EventHandler(this.tsbStop_Click);
            // 
            // loopPlayToolStripMenuItem
            // 
            this.loopPlayToolStripMenuItem.Name = "loopPlayToolStripMenuItem";
            resources.ApplyResources(this.loopPlayToolStripMenuItem, "loopPlayToolStripMenuItem");
            this.loopPlayToolStripMenuItem.Click += new System.EventHandler(this.tsiLoopPlay_Click);
            // 
            // loopPlaySelectionToolStripMenuItem
            // 
            this.loopPlaySelectionToolStripMenuItem.Name = "loopPlaySelectionToolStripMenuItem";
            resources.ApplyResources(this.loopPlaySelectionToolStripMenuItem, "loopPlaySelectionToolStripMenuItem");
            this.loopPlaySelectionToolStripMenuItem.Click += new System.EventHandler(this.tsiLoopPlaySeletion_Click);
            // 
            // setPlaybackSpeedToolStripMenuItem
            // 
            this.setPlaybackSpeedToolStripMenuItem.Name = "setPlaybackSpeedToolStripMenuItem";
            resources.ApplyResources(this.setPlaybackSpeedToolStripMenuItem, "setPlaybackSpeedToolStripMenuItem");
            this.setPlaybackSpeedToolStripMenuItem.Click += new System.EventHandler(this.tsiPlayBackSpeed_Click);
            // 
            // toolStripMenuItem37
            // 
            this.toolStripMenuItem37.Name = "toolStripMenuItem37";
            resources.ApplyResources(this.toolStripMenuItem37, "toolStripMenuItem37");
            // 
            // tiRescanAudioDevices
            // 
            this.tiRescanAudioDevices.Name = "tiRescanAudioDevices";
            resources.ApplyResources(this.tiRescanAudioDevices, "tiRescanAudioDevices");
            this.tiRescanAudioDevices.Click += new System.EventHandler(this.tiRescanAudioDevices_Click);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiCutSelection2,
            this.tiCutWholeClip2,
            this.toolStripMenuItem34,
            this.tiSplitParts2,
            this.tiSplitTime2,
            this.tiCutComments});
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            resources.ApplyResources(this.cutToolStripMenuItem, "cutToolStripMenuItem");
            // 
            // tiCutSelection2
            // 
            this.tiCutSelection2.Name = "tiCutSelection2";
            resources.ApplyResources(this.tiCutSelection2, "tiCutSelection2");
            this.tiCutSelection2.Click += new System.EventHandler(this.tsbCut_Click);
            // 
            // tiCutWholeClip2
            // 
            this.tiCutWholeClip2.Name = "tiCutWholeClip2";
            resources.ApplyResources(this.tiCutWholeClip2, "tiCutWholeClip2");
            this.tiCutWholeClip2.Click += new System.EventHandler(this.tsbCut_Click);
            // 
            // toolStripMenuItem34
            // 
            this.toolStripMenuItem34.Name = "toolStripMenuItem34";
            resources.ApplyResources(this.toolStripMenuItem34, "toolStripMenuItem34");
            // 
            // tiSplitParts2
            // 
            this.tiSplitParts2.Name = "tiSplitParts2";
            resources.ApplyResources(this.tiSplitParts2, "tiSplitParts2");
            this.tiSplitParts2.Click += new System.EventHandler(this.tiSplitParts_Click);
            // 
            // tiSplitTime2
            // 
            this.tiSplitTime2.Name = "tiSplitTime2";
            resources.ApplyResources(this.tiSplitTime2, "tiSplitTime2");
            this.tiSplitTime2.Click += new System.EventHandler(this.tiSplitTime_Click);
            // 
            // tiCutComments
            // 
            this.tiCutComments.Name = "tiCutComments";
            resources.ApplyResources(this.tiCutComments, "tiCutComments");
            this.tiCutComments.Click += new System.EventHandler(this.tiCutLabels_Click);
            // 
            // tsiEffects
            // 
            this.tsiEffects.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fadeInSelectionToolStripMenuItem,
            this.fadeOutSelectionToolStripMenuItem,
            this.adjustVolumeOfSelectionToolStripMenuItem,
            this.crossFadeToolStripMenuItem,
            this.tsiEffectsSeparator});
            this.tsiEffects.Name = "tsiEffects";
            resources.ApplyResources(this.tsiEffects, "tsiEffects");
            // 
            // fadeInSelectionToolStripMenuItem
            // 
            this.fadeInSelectionToolStripMenuItem.Name = "fadeInSelectionToolStripMenuItem";
            resources.ApplyResources(this.fadeInSelectionToolStripMenuItem, "fadeInSelectionToolStripMenuItem");
            this.fadeInSelectionToolStripMenuItem.Click += new System.EventHandler(this.tsbtFadeIn_Click);
            // 
            // fadeOutSelectionToolStripMenuItem
            // 
            this.fadeOutSelectionToolStripMenuItem.Name = "fadeOutSelectionToolStripMenuItem";
            resources.ApplyResources(this.fadeOutSelectionToolStripMenuItem, "fadeOutSelectionToolStripMenuItem");
            this.fadeOutSelectionToolStripMenuItem.Click += new System.EventHandler(this.tsbtFadeOut_Click);
            // 
            // adjustVolumeOfSelectionToolStripMenuItem
            // 
            this.adjustVolumeOfSelectionToolStripMenuItem.Name = "adjustVolumeOfSelectionToolStripMenuItem";
            resources.ApplyResources(this.adjustVolumeOfSelectionToolStripMenuItem, "adjustVolumeOfSelectionToolStripMenuItem");
            this.adjustVolumeOfSelectionToolStripMenuItem.Click += new System.EventHandler(this.tsbtVolume_Click);
            // 
            // crossFadeToolStripMenuItem
            // 
            this.crossFadeToolStripMenuItem.Name = "crossFadeToolStripMenuItem";
            resources.ApplyResources(this.crossFadeToolStripMenuItem, "crossFadeToolStripMenuItem");
            this.crossFadeToolStripMenuItem.Click += new System.EventHandler(this.tsbtCrossFade_Click);
            // 
            // tsiEffectsSeparator
            // 
            this.tsiEffectsSeparator.Name = "tsiEffectsSeparator";
            resources.ApplyResources(this.tsiEffectsSeparator, "tsiEffectsSeparator");
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.recordToolStripMenuItem,
            this.joinAudioFilesToolStripMenuItem,
            this.tiDetectSilence,
            this.toolStripMenuItem36,
            this.outputSettingsToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.tsiLog});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
            // 
            // recordToolStripMenuItem
            // 
            resources.ApplyResources(this.recordToolStripMenuItem, "recordToolStripMenuItem");
            this.recordToolStripMenuItem.Name = "recordToolStripMenuItem";
            this.recordToolStripMenuItem.Click += new System.EventHandler(this.tsbRecord_Click);
            // 
            // joinAudioFilesToolStripMenuItem
            // 
            resources.ApplyResources(this.joinAudioFilesToolStripMenuItem, "joinAudioFilesToolStripMenuItem");
            this.joinAudioFilesToolStripMenuItem.Name = "joinAudioFilesToolStripMenuItem";
            this.joinAudioFilesToolStripMenuItem.Click += new System.EventHandler(this.tsbJoin_Click);
            // 
            // tiDetectSilence
            // 
            this.tiDetectSilence.Name = "tiDetectSilence";
            resources.ApplyResources(this.tiDetectSilence, "tiDetectSilence");
            this.tiDetectSilence.Click += new System.EventHandler(this.tiDetectSilence_Click);
            // 
            // toolStripMenuItem36
            // 
            this.toolStripMenuItem36.Name = "toolStripMenuItem36";
            resources.ApplyResources(this.toolStripMenuItem36, "toolStripMenuItem36");
            // 
            // outputSettingsToolStripMenuItem
            // 
            resources.ApplyResources(this.outputSettingsToolStripMenuItem, "outputSettingsToolStripMenuItem");
            this.outputSettingsToolStripMenuItem.Name = "outputSettingsToolStripMenuItem";
            this.outputSettingsToolStripMenuItem.Click += new System.EventHandler(this.tsbOutputProfile_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            resources.ApplyResources(this.optionsToolStripMenuItem, "optionsToolStripMenuItem");
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // tsiLog
            // 
            this.tsiLog.Name = "tsiLog";
            resources.ApplyResources(this.tsiLog, "tsiLog");
            this.tsiLog.Click += new System.EventHandler(this.tsiLog_Click);
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.languages1ToolStripMenuItem,
            this.languages2ToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            // 
            // languages1ToolStripMenuItem
            // 
            this.languages1ToolStripMenuItem.Name = "languages1ToolStripMenuItem";
            resources.ApplyResources(this.languages1ToolStripMenuItem, "languages1ToolStripMenuItem");
            // 
            // languages2ToolStripMenuItem
            // 
            this.languages2ToolStripMenuItem.Name = "languages2ToolStripMenuItem";
            resources.ApplyResources(this.languages2ToolStripMenuItem, "languages2ToolStripMenuItem");
            // 
            // buyToolStripMenuItem
            // 
            this.buyToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
            this.buyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buyApplicationToolStripMenuItem,
            this.enterLicenseKeyToolStripMenuItem});
            resources.ApplyResources(this.buyToolStripMenuItem, "buyToolStripMenuItem");
            this.buyToolStripMenuItem.Name = "buyToolStripMenuItem";
            // 
            // buyApplicationToolStripMenuItem
            // 
            this.buyApplicationToolStripMenuItem.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.buyApplicationToolStripMenuItem, "buyApplicationToolStripMenuItem");
            this.buyApplicationToolStripMenuItem.Name = "buyApplicationToolStripMenuItem";
            this.buyApplicationToolStripMenuItem.Click += new System.EventHandler(this.buyApplicationToolStripMenuItem_Click);
            // 
            // enterLicenseKeyToolStripMenuItem
            // 
            this.enterLicenseKeyToolStripMenuItem.Name = "enterLicenseKeyToolStripMenuItem";
            resources.ApplyResources(this.enterLicenseKeyToolStripMenuItem, "enterLicenseKeyToolStripMenuItem");
            this.enterLicenseKeyToolStripMenuItem.Click += new System.EventHandler(this.enterLicenseKeyToolStripMenuItem_Click);
            // 
            // pleaseShareToolStripMenuItem
            // 
            this.pleaseShareToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.shareOnFacebookToolStripMenuItem,
            this.shareOnTwitterToolStripMenuItem,
            this.shareOnGooglePlusToolStripMenuItem,
            this.shareOnLinkedinToolStripMenuItem,
            this.shareWithEmailToolStripMenuItem});
            this.pleaseShareToolStripMenuItem.Name = "pleaseShareToolStripMenuItem";
            resources.ApplyResources(this.pleaseShareToolStripMenuItem, "pleaseShareToolStripMenuItem");
            // 
            // shareOnFacebookToolStripMenuItem
            // 
            resources.ApplyResources(this.shareOnFacebookToolStripMenuItem, "shareOnFacebookToolStripMenuItem");
            this.shareOnFacebookToolStripMenuItem.Name = "shareOnFacebookToolStripMenuItem";
            this.shareOnFacebookToolStripMenuItem.Click += new System.EventHandler(this.tsiFacebook_Click);
            // 
            // shareOnTwitterToolStripMenuItem
            // 
            resources.ApplyResources(this.shareOnTwitterToolStripMenuItem, "shareOnTwitterToolStripMenuItem");
            this.shareOnTwitterToolStripMenuItem.Name = "shareOnTwitterToolStripMenuItem";
            this.shareOnTwitterToolStripMenuItem.Click += new System.EventHandler(this.tsiTwitter_Click);
            // 
            // shareOnGooglePlusToolStripMenuItem
            // 
            resources.ApplyResources(this.shareOnGooglePlusToolStripMenuItem, "shareOnGooglePlusToolStripMenuItem");
            this.shareOnGooglePlusToolStripMenuItem.Name = "shareOnGooglePlusToolStripMenuItem";
            this.shareOnGooglePlusToolStripMenuItem.Click += new System.EventHandler(this.tsiGooglePlus_Click);
            // 
            // shareOnLinkedinToolStripMenuItem
            // 
            resources.ApplyResources(this.shareOnLinkedinToolStripMenuItem, "shareOnLinkedinToolStripMenuItem");
            this.shareOnLinkedinToolStripMenuItem.Name = "shareOnLinkedinToolStripMenuItem";
            this.shareOnLinkedinToolStripMenuItem.Click += new System.EventHandler(this.tsiLinkedIn_Click);
            // 
            // shareWithEmailToolStripMenuItem
            // 
            resources.ApplyResources(this.shareWithEmailToolStripMenuItem, "shareWithEmailToolStripMenuItem");
            this.shareWithEmailToolStripMenuItem.Name = "shareWithEmailToolStripMenuItem";
            this.shareWithEmailToolStripMenuItem.Click += new System.EventHandler(this.tsiEmail_Click);
            // 
            // downloadSoftwareToolStripMenuItem
            // 
            this.downloadSoftwareToolStripMenuItem.Name = "downloadSoftwareToolStripMenuItem";
            resources.ApplyResources(this.downloadSoftwareToolStripMenuItem, "downloadSoftwareToolStripMenuItem");
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpGuideToolStripMenuItem,
            this.dotsSoftwarePRODUCTCATALOGToolStripMenuItem,
            this.pleaseDonateToolStripMenuItem1,
            this.setUpdateProxyToolStripMenuItem,
            this.toolStripMenuItem1,
            this.followUsOnTwitterToolStripMenuItem,
            this.checkForNewVersionEachWeekToolStripMenuItem,
            this.tiHelpFeedback,
            this.visit4dotsSoftwareWebsiteToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // helpGuideToolStripMenuItem
            // 
            resources.ApplyResources(this.helpGuideToolStripMenuItem, "helpGuideToolStripMenuItem");
            this.helpGuideToolStripMenuItem.Name = "helpGuideToolStripMenuItem";
            this.helpGuideToolStripMenuItem.Click += new System.EventHandler(this.helpGuideToolStripMenuItem_Click);
            // 
            // dotsSoftwarePRODUCTCATALOGToolStripMenuItem
            // 
            resources.ApplyResources(this.dotsSoftwarePRODUCTCATALOGToolStripMenuItem, "dotsSoftwarePRODUCTCATALOGToolStripMenuItem");
            this.dotsSoftwarePRODUCTCATALOGToolStripMenuItem.ForeColor = System.Drawing.Color.DarkBlue;
            this.dotsSoftwarePRODUCTCATALOGToolStripMenuItem.Name = "dotsSoftwarePRODUCTCATALOGToolStripMenuItem";
            this.dotsSoftwarePRODUCTCATALOGToolStripMenuItem.Click += new System.EventHandler(this.dotsSoftwarePRODUCTCATALOGToolStripMenuItem_Click);
            // 
            // pleaseDonateToolStripMenuItem1
            // 
            this.pleaseDonateToolStripMenuItem1.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.pleaseDonateToolStripMenuItem1, "pleaseDonateToolStripMenuItem1");
            this.pleaseDonateToolStripMenuItem1.Name = "pleaseDonateToolStripMenuItem1";
            this.pleaseDonateToolStripMenuItem1.Click += new System.EventHandler(this.pleaseDonateToolStripMenuItem1_Click);
            // 
            // setUpdateProxyToolStripMenuItem
            // 
            this.setUpdateProxyToolStripMenuItem.Name = "setUpdateProxyToolStripMenuItem";
            resources.ApplyResources(this.setUpdateProxyToolStripMenuItem, "setUpdateProxyToolStripMenuItem");
            this.setUpdateProxyToolStripMenuItem.Click += new System.EventHandler(this.setUpdateProxyToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // followUsOnTwitterToolStripMenuItem
            // 
            resources.ApplyResources(this.followUsOnTwitterToolStripMenuItem, "followUsOnTwitterToolStripMenuItem");
            this.followUsOnTwitterToolStripMenuItem.Name = "followUsOnTwitterToolStripMenuItem";
            this.followUsOnTwitterToolStripMenuItem.Click += new System.EventHandler(this.followUsOnTwitterToolStripMenuItem_Click);
            // 
            // checkForNewVersionEachWeekToolStripMenuItem
            // 
            this.checkForNewVersionEachWeekToolStripMenuItem.CheckOnClick = true;
            this.checkForNewVersionEachWeekToolStripMenuItem.Name = "checkForNewVersionEachWeekToolStripMenuItem";
            resources.ApplyResources(this.checkForNewVersionEachWeekToolStripMenuItem, "checkForNewVersionEachWeekToolStripMenuItem");
            // 
            // tiHelpFeedback
            // 
            resources.ApplyResources(this.tiHelpFeedback, "tiHelpFeedback");
            this.tiHelpFeedback.Name = "tiHelpFeedback";
            this.tiHelpFeedback.Click += new System.EventHandler(this.tiHelpFeedback_Click);
            // 
            // visit4dotsSoftwareWebsiteToolStripMenuItem
            // 
            resources.ApplyResources(this.visit4dotsSoftwareWebsiteToolStripMenuItem, "visit4dotsSoftwareWebsiteToolStripMenuItem");
            this.visit4dotsSoftwareWebsiteToolStripMenuItem.Name = "visit4dotsSoftwareWebsiteToolStripMenuItem";
            this.visit4dotsSoftwareWebsiteToolStripMenuItem.Click += new System.EventHandler(this.visit4dotsSoftwareWebsiteToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // picHandleRight
            // 
            this.picHandleRight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.picHandleRight, "picHandleRight");
            this.picHandleRight.Name = "picHandleRight";
            this.picHandleRight.TabStop = false;
            this.picHandleRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picHandleRight_MouseDown);
            this.picHandleRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picHandleRight_MouseMove);
            this.picHandleRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picHandleRight_MouseUp);
            // 
            // picHandleLeft
            // 
            this.picHandleLeft.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.picHandleLeft, "picHandleLeft");
            this.picHandleLeft.Name = "picHandleLeft";
            this.picHandleLeft.TabStop = false;
            this.picHandleLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picHandleLeft_MouseDown);
            this.picHandleLeft.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picHandleLeft_MouseMove);
            this.picHandleLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picHandleLeft_MouseUp);
            // 
            // fplWaveform
            // 
            resources.ApplyResources(this.fplWaveform, "fplWaveform");
            this.fplWaveform.BackColor = System.Drawing.Color.Silver;
            this.fplWaveform.Controls.Add(this.WaveViewer);
            this.fplWaveform.Name = "fplWaveform";
            this.fplWaveform.MouseLeave += new System.EventHandler(this.fplWaveform_MouseLeave);
            this.fplWaveform.Resize += new System.EventHandler(this.fplWaveform_Resize);
            // 
            // WaveViewer
            // 
            this.WaveViewer.BackColor = System.Drawing.Color.White;
            this.WaveViewer.ContextMenuStrip = this.cmsWaveViewer;
            this.WaveViewer.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.WaveViewer, "WaveViewer");
            this.WaveViewer.MSecsLength = -1;
            this.WaveViewer.Name = "WaveViewer";
            this.WaveViewer.PenColor = System.Drawing.Color.DodgerBlue;
            this.WaveViewer.PenWidth = 1F;
            this.WaveViewer.SamplesPerPixel = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.WaveViewer.StartPosition = ((long)(0));
            this.WaveViewer.TabStop = false;
            this.WaveViewer.WaveFormat = null;
            this.WaveViewer.WaveStream = null;
            this.WaveViewer.WaveWidth = -1;
            // 
            // CompleteWaveForm
            // 
            this.CompleteWaveForm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CompleteWaveForm.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.CompleteWaveForm, "CompleteWaveForm");
            this.CompleteWaveForm.Name = "CompleteWaveForm";
            this.CompleteWaveForm.TabStop = false;
            // 
            // frmMain
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tsZoom);
            this.Controls.Add(this.plOverviewLabels);
            this.Controls.Add(this.picPlayRight);
            this.Controls.Add(this.picPlayLeft);
            this.Controls.Add(this.grpControls);
            this.Controls.Add(this.picWaveFormResize);
            this.Controls.Add(this.picHandleRightDown);
            this.Controls.Add(this.HScrollBar);
            this.Controls.Add(this.picHandleLeftDown);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.picHandleRight);
            this.Controls.Add(this.fplWaveform);
            this.Controls.Add(this.picHandleLeft);
            this.Controls.Add(this.CompleteWaveForm);
            this.Controls.Add(this.chkZoomTool);
            this.DoubleBuffered = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.ShowInTaskbar = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmMain_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmMain_DragEnter);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.frmMain_DragOver);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseMove);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.cmsWaveViewer.ResumeLayout(false);
            this.tsZoom.ResumeLayout(false);
            this.tsZoom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlayRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPlayLeft)).EndInit();
            this.grpControls.ResumeLayout(false);
            this.grpControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMicrophone)).EndInit();
            this.tsCommands.ResumeLayout(false);
            this.tsCommands.PerformLayout();
            this.plControls.ResumeLayout(false);
            this.plControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWaveFormResize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHandleRightDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHandleLeftDown)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHandleRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHandleLeft)).EndInit();
            this.fplWaveform.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WaveViewer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompleteWaveForm)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
