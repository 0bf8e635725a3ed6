/*
 * Runs the main editing window of an audio cutter: the fields hold the open file's paths,
 * durations, FFmpeg conversion progress, playback and recording state, and the helper objects this
 * form owns. The constructor builds the controls, attaches one handler to the shared MicroTimer
 * (the MicroTimerSet flag keeps it from being attached twice), gives each helper a back-reference
 * to this form, adds the form to OpenedfrmMainForms and makes it Instance. During playback,
 * IncrementMsPosition runs against PlayMainForm on the UI thread. Each call advances a decimal
 * position by the playback speed, pushes whole milliseconds into msPosition, and at intervals
 * refreshes the time label, the volume meters and a red play line. At the end it either stops or
 * rewinds. UpdatePlayLine is a second way to mark the position, through WaveViewer.LastPositionX.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using NAudio.Gui;
using NAudio.Wave;
using System.Diagnostics;
using System.IO;
using System.Timers;
using System.Threading;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using NAudio.CoreAudioApi;
using NAudio.Wave.Compression;
using System.Resources;
using System.Xml.XPath;
using System.Data;

namespace SimpleMP3Cutter
{
    public partial class frmMain : CustomForm
    {
        public int DurationMsecs = 0;
        public int ClipMsecs = 0;
        public string DurationStr = "";
        public string errstr = "";
        public string CurrentErrstr = "";
        public string OutFilepath = "";
        public string Filepath = "";
        public string PlayFilepath = "";
        public string OriginalFilepath = "";
        public string ConvertedFilepath = "";
        public bool ID2Version3Tags = true;
        public bool KeepAlbumArt = true;
        public Process psFFMpeg = null;
        bool time_str_found = false;
        public int CompletedSecs = 0;
        // CompletedSecs when the running FFmpeg call started; its "time=" counts from there.
        int RunStartSecs = 0;
        public int TotalSecs = 0;
        public bool ConversionStopped = false;
        /// <summary>
        /// Rewind target in milliseconds when looped playback passes the end: IncrementMsPosition
        /// copies it into NewMsPos, msPosition and the wave reader's byte position.
        /// </summary>
        public int PlayStartMsecs = -1;
        public int PlayEndMsecs = -1;
        /// <summary>
        /// Read by IncrementMsPosition once NewMsPos passes msPosition.Maximum: false calls
        /// tsbStop_Click, true rewinds to PlayStartMsecs and plays on.
        /// </summary>
        private bool LoopPlay = false;
        /// <summary>
        /// Decimal, so fractional playback speeds add up exactly, and only whole values reach
        /// msPosition. At speed 0.5 the sequence is 0.5, 1.0, 1.5, 2.0, so msPosition changes on
        /// every second call.
        /// </summary>
        public decimal NewMsPos = 0;
        public bool Converting = false;
        /// <summary>
        /// Each helper from here down to GetOutputFilepathsHelper gets this form as frmMainOwner in
        /// the constructor, so it can read and change the form's state.
        /// </summary>
        public RecentFilesHelper RecentFilesHelper = new RecentFilesHelper();
        public CutArgsHelper CutArgsHelper = new CutArgsHelper();
        public FFMpegNormalizer FFMpegNormalizer = new FFMpegNormalizer();
        public FFMpegAlbumArtHelper FFMpegAlbumArtHelper = new FFMpegAlbumArtHelper();
        public GetOutputFilepathsHelper GetOutputFilepathsHelper = new GetOutputFilepathsHelper();
        public frmProgress frmProgressForm = null;
        public MicrophoneHelper MicrophoneHelper = null;
        public bool Recording = false;
        /// <summary>
        /// Playback position control: its Maximum is the end bound IncrementMsPosition tests
        /// against, and its Value is the current whole millisecond.
        /// </summary>
        public MsPositionControl msPosition = new MsPositionControl();
        /// <summary>
        /// Last whole-millisecond position copied from msPosition.Value. -1 means there is no
        /// position, and UpdatePlayLine then returns without drawing.
        /// </summary>
        private int MPos = -1;
        /// <summary>
        /// Number of IncrementMsPosition calls since the red play line was last moved. It is
        /// checked against 250 and reset to 0 there.
        /// </summary>
        public int SetMsPosCount = 0;
        public System.Windows.Forms.Label lblPlayPosition = new System.Windows.Forms.Label();
        /// <summary>
        /// One-pixel red line created on first use by IncrementMsPosition. Its parent is the form,
        /// not the waveform panel, so its Left is given in form coordinates with the panel's offset
        /// added.
        /// </summary>
        private System.Windows.Forms.PictureBox picPlayLine = null;
        private WaveFileReader waveFileReader = null;
        private Mp3FileReader mp3FileReader = null;
        public FFMPEGInfo finfo = null;
        private Mp3FileReader SoundOutputMP3FileReader;
        /// <summary>
        /// Audio source for wave playback: looping moves its Position back to the byte index of
        /// PlayStartMsecs, so the sound restarts along with the display.
        /// </summary>
        public WaveFileReader SoundOutputWaveFileReader;
        public WaveOut SoundOutput;
        bool msPositionMouseDown = false;
        bool HandleLeft_Mousedown = false;
        bool HandleRight_Mousedown = false;
        bool IsDragging = true;
        public string CurrentOutputFile = "";
        /// <summary>
        /// Names the type through its namespace, so the static SameAsInputFile value is read from
        /// the class and not through the instance field declared above with the same name.
        /// </summary>
        public string AlbumArtImageFile = SimpleMP3Cutter.FFMpegAlbumArtHelper.SameAsInputFile;
        public string SameAsInputAlbumArtImageFile = "";
        public bool KeepSameMetadata = false;
        public DataTable dtMetadata = null;
        /// <summary>
        /// The PlayLineTimer handler redraws only while this is Playing, so a stopped or paused
        /// player leaves the line where it is.
        /// </summary>
        public PlayerStateEnum PlayerState = PlayerStateEnum.Stopped;
        private frmRecordAudio ActivefrmRecordAudio = null;

        /// <summary>
        /// Starts as an empty list, so code reading it never has to handle null before a detection
        /// has run.
        /// </summary>
        public List<Silence> SilenceDetectResult = new List<Silence>();

        
        private StreamWriter sw = null;
        private string[] lek;

        public DateTime dtCreated = DateTime.Now;
        public DateTime dtLastModified = DateTime.Now;

        private bool InChangeLanguage = false;
        private bool FreeForPersonalUse = true;

        private bool picWaveFormResizeDragging = false;
        private int picWaveFormResizeLastY = 0;

        public string FirstJoinFile = "";

        public List<string> ImportCDFiles = null;

        private List<string> lstA = new List<string>();

        private List<string> lstenum = new List<string>();
	
        private bool FreeForPersonalAndCommercialUse = true;

        private string silence_start = "";
        private string silence_duration = "";

        private System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument();

        /// <summary>
        /// Designer container that collects the components built by InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpGuideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tiHelpFeedback;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem followUsOnTwitterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visit4dotsSoftwareWebsiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        public System.Windows.Forms.ToolStripSplitButton tsdbOpen;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.Label lblEndTime;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblElapsedTime;
        public System.ComponentModel.BackgroundWorker bwCut;
        private System.Windows.Forms.Label lblDuration;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.ToolStripButton tsbStop;
        private System.Windows.Forms.Label lblPreview;
        private System.Windows.Forms.ToolStripButton tsbOutputProfile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        public TimeUpDownControl mskStart;
        public TimeUpDownControl mskEnd;
        public TimeUpDownControl mskDuration;
        private System.Windows.Forms.Panel plControls;
        public WaveViewerFlowLayoutPanel fplWaveform;
        public Custom4dotsWaveViewer WaveViewer;
        public System.Windows.Forms.HScrollBar HScrollBar;
        public System.Windows.Forms.PictureBox picHandleLeft;
        public System.Windows.Forms.PictureBox picHandleRight;
        private System.Windows.Forms.ToolStripMenuItem tsiPrint;
        private System.Windows.Forms.ToolStripMenuItem tsiPrintPreview;
        private System.Windows.Forms.ToolStripMenuItem tsiPrintSetup;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        public System.Windows.Forms.PictureBox picHandleRightDown;
        public System.Windows.Forms.PictureBox picHandleLeftDown;
        private System.Windows.Forms.ToolStripMenuItem tsiEdit;
        private System.Windows.Forms.ToolStripSplitButton tsbPlayPreview;
        private System.Windows.Forms.ToolStripMenuItem tsiPlayPreview;
        private System.Windows.Forms.ToolStripMenuItem tsiPlaySelection;
        private System.Windows.Forms.ToolStripMenuItem tsiLoopPlay;
        private System.Windows.Forms.ToolStripMenuItem tsiLoopPlaySelection;
        private System.Windows.Forms.ToolStripMenuItem tsiPlayBackSpeed;
        private System.Windows.Forms.ToolStripMenuItem languages1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languages2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem tsiCut;
        private System.Windows.Forms.ToolStripMenuItem tsiCopy;
        private System.Windows.Forms.ToolStripMenuItem tsiDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem tsiGoTo;
        public System.Windows.Forms.ToolStripMenuItem tsiUndo;
        public System.Windows.Forms.ToolStripMenuItem tsiPaste;
        public System.Windows.Forms.ToolStripMenuItem tsiRedo;
        private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsiSelectAll;
        private System.Windows.Forms.ToolStripMenuItem tsiClearSelection;
        private System.Windows.Forms.ToolStripMenuItem leftFromEndToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rightFromStartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem trackStartToCursorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem trackEndToCursorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveCursorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toSelectionStartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toSelectionEndToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toTrackStartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toTrackEndToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsiView;
        private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomNormalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomToSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem fitWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsiPlay;
        private System.Windows.Forms.ToolStripMenuItem playToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem playSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loopPlayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loopPlaySelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setPlaybackSpeedToolStripMenuItem;
        public System.Windows.Forms.CheckBox chkZoomTool;
        private System.Windows.Forms.ToolStripMenuItem zoomToolToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ContextMenuStrip cmsWaveViewer;
        private System.Windows.Forms.ToolStripMenuItem playToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem16;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem17;
        private System.Windows.Forms.ToolStripMenuItem moveCursorToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem18;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem19;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem20;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem21;
        private System.Windows.Forms.ToolStripMenuItem goToToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem22;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem23;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem24;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem25;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem cmsiZoomTool;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem27;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem29;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem30;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuItem31;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem32;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem tsiStop;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem26;
        private System.Windows.Forms.Label lblDragDrop;
        private System.Windows.Forms.ToolStripMenuItem silenceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsiSelectionSilence;
        private System.Windows.Forms.ToolStripMenuItem tsiGenerateSilence;
        private System.Windows.Forms.ToolStripMenuItem tsiSelectionNewWindow;
        public System.Windows.Forms.PictureBox picPlayLeft;
        public System.Windows.Forms.PictureBox picPlayRight;
        private System.Windows.Forms.ToolStripMenuItem editMetadataToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripSplitButton tsbCut;
        private System.Windows.Forms.ToolStripMenuItem tiCutSelection;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tiCutWholeClip2;
        private System.Windows.Forms.ToolStripMenuItem tiCutSelection2;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outputSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        public CompleteWaveForm CompleteWaveForm;
        public System.Windows.Forms.Panel grpControls;
        public System.Windows.Forms.Panel fplLabels;
        public System.Windows.Forms.PictureBox picWaveFormResize;
        public System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem labelsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importLabelsFromFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportLabelsToFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem28;
        private System.Windows.Forms.ToolStripMenuItem tsiEffects;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem33;
        private System.Windows.Forms.ToolStripMenuItem tiSplitParts;
        private System.Windows.Forms.ToolStripMenuItem tiSplitTime;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem34;
        private System.Windows.Forms.ToolStripMenuItem tiSplitParts2;
        private System.Windows.Forms.ToolStripMenuItem tiSplitTime2;
        private System.Windows.Forms.ToolStripButton tsbRecord;
        public System.Windows.Forms.ToolStripStatusLabel tlblFile;
        public System.Windows.Forms.ToolStripStatusLabel tslAudioFormat;
        public System.Windows.Forms.ToolStripStatusLabel tslSamplingRate;
        public System.Windows.Forms.ToolStripStatusLabel tslChannels;
        public System.Windows.Forms.ToolStripStatusLabel tslBitrate;
        public System.Windows.Forms.ToolStripStatusLabel tslDuration;
        private System.Windows.Forms.ToolStripMenuItem splitByCommentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tiCutComments;
        public NAudio.Gui.VolumeMeter volmL;
        public NAudio.Gui.VolumeMeter volmR;
        private System.Windows.Forms.Label lblVolmL;
        private System.Windows.Forms.Label lblVolmR;
        private System.Windows.Forms.ToolStrip tsCommands;
        private System.Windows.Forms.ToolStripButton tsbtCopy;
        private System.Windows.Forms.ToolStripButton tsbtCut;
        private System.Windows.Forms.ToolStripButton tsbtDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        public System.Windows.Forms.ToolStripButton tsbtPaste;
        public System.Windows.Forms.ToolStripButton tsbtUndo;
        public System.Windows.Forms.ToolStripButton tsbtRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton tsbtAddLabel;
        private System.Windows.Forms.ToolStrip tsZoom;
        private System.Windows.Forms.ToolStripButton tsbtZoomIn;
        private System.Windows.Forms.ToolStripButton tsbtZoomOut;
        public System.Windows.Forms.ToolStripButton tsbtZoomFitSelection;
        private System.Windows.Forms.ToolStripButton tsbtZoomFitScreen;
        private System.Windows.Forms.ToolStripButton tsbtFadeIn;
        private System.Windows.Forms.ToolStripButton tsbtFadeOut;
        private System.Windows.Forms.ToolStripMenuItem fadeInSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fadeOutSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem adjustVolumeOfSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator tsiEffectsSeparator;
        private System.Windows.Forms.ToolStripMenuItem tsiTrim;
        public System.Windows.Forms.Panel plOverviewLabels;
        public System.ComponentModel.BackgroundWorker bwPostProcess;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem35;
        private System.Windows.Forms.ToolStripMenuItem expandViewRightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem expandViewLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsbtCrossFade;
        private System.Windows.Forms.ToolStripMenuItem crossFadeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsiMoveSelectionContents;
        private System.Windows.Forms.ToolStripMenuItem tsiMixSelection;
        public System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem tsiLog;
        private System.Windows.Forms.ToolStripMenuItem tsiImportCD;
        private System.ComponentModel.BackgroundWorker bwImportCD;
        private System.Windows.Forms.ToolStripMenuItem tiSelectPreviousLabelEnd;
        private System.Windows.Forms.ToolStripMenuItem tiSelectNextLabelStart;
        private System.Windows.Forms.ToolStripMenuItem tiDetectSilence;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem36;
        private System.Windows.Forms.ToolStripMenuItem recordToolStripMenuItem;
        public System.Windows.Forms.ComboBox cmbSpeakers;
        public System.Windows.Forms.PictureBox picMicrophone;
        private System.Windows.Forms.ToolStripMenuItem tiExportWholeClip;
        private System.Windows.Forms.ToolStripMenuItem tiExportSelection;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem37;
        private System.Windows.Forms.ToolStripMenuItem tiRescanAudioDevices;
        private System.Windows.Forms.ToolStripMenuItem tiNewWindow;
        private System.Windows.Forms.ToolStripButton tsbtBookmark;
        private System.Windows.Forms.ToolStripMenuItem labelsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsiAddLabel;
        private System.Windows.Forms.ToolStripMenuItem tsiEditLabels;
        private System.Windows.Forms.ToolStripMenuItem tsiMoveLabel;
        private System.Windows.Forms.ToolStripMenuItem tsiAddRemoveBookmark;
        private System.Windows.Forms.ToolStripMenuItem tiClearBookmarks;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem38;
        private System.Windows.Forms.ToolStripMenuItem tiGoToNeztBookmark;
        private System.Windows.Forms.ToolStripMenuItem tiGoToPreviousBookmark;
        public System.Windows.Forms.ToolStripMenuItem tiBookmarks;
        public System.Windows.Forms.ToolStripSeparator tiSepBookmarksList;
        private System.Windows.Forms.ToolStripMenuItem tsiClearLabels;
        private System.Windows.Forms.ToolStripButton tsbJoin;
        private System.Windows.Forms.ToolStripMenuItem dotsSoftwarePRODUCTCATALOGToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem joinAudioFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setUpdateProxyToolStripMenuItem;
        public System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Timer timer2;
        public System.Windows.Forms.Timer timer3;
        public System.Windows.Forms.ToolStripButton tsbtVolume;
        private System.Windows.Forms.ToolStripMenuItem buyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buyApplicationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enterLicenseKeyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pleaseDonateToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem pleaseShareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shareOnFacebookToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shareOnTwitterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shareOnGooglePlusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shareOnLinkedinToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shareWithEmailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importAudioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importAudioAndMixWithSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importAudioAtTheStartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importAudioAtTheEndToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsbSsveWholeClip;
        private System.Windows.Forms.ToolStripMenuItem revertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mixSelectionWithAudioFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkForNewVersionEachWeekToolStripMenuItem;
        private com.softpcapps.download_software.DownloadSoftwareToolStripMenuItem downloadSoftwareToolStripMenuItem;


        public frmMain()
        {
            // Builds the designer controls first, so later steps of the constructor find them
            // created.
            InitializeComponent();

            // Attaching the handler a second time would make MicroTimer_MicroTimerElapsed run once
            // more per tick. The flag lets the handler be attached and the timer started only
            // once.
            if(!MicroTimerSet)
            {
                MicroTimer.MicroTimerElapsed += new MicroTimer.MicroTimerElapsedEventHandler(MicroTimer_MicroTimerElapsed);
                MicroTimer.Enabled = true;
                MicroTimer.Start();
                MicroTimerSet = true;
            }

            // Back-references are set before the form is shown, so any helper call made from it
            // can already reach this form's fields.
            RecentFilesHelper.frmMainOwner = this;
            CutArgsHelper.frmMainOwner = this;
            FFMpegAlbumArtHelper.frmMainOwner = this;
            FFMpegNormalizer.frmMainOwner = this;
            GetOutputFilepathsHelper.frmMainOwner = this;

            // Adds the form to the OpenedfrmMainForms collection of open main windows, alongside
            // any others already listed.
            OpenedfrmMainForms.Add(this);

            // No file is loaded yet (Filepath is empty), so the form starts with EnableDisable
            // called with false.
            EnableDisable(false);

            // Set last, so Instance refers to the most recently built window and replaces any
            // earlier one.
            Instance = this;
        }

        
        string LastFFMpegOutput = "";
        string last_line = "";

        /// <summary>
        /// Lets UpdatePlayLine re-queue itself on the UI thread with BeginInvoke.
        /// </summary>
        private delegate void delUpdatePlayLine();

        /// <summary>
        /// Marks the play position on the waveform by setting WaveViewer.LastPositionX and
        /// repainting. Called from a timer thread, it posts itself to the UI thread and returns at
        /// once; the caller does not wait for the redraw.
        /// </summary>
        private void UpdatePlayLine()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delUpdatePlayLine(UpdatePlayLine));
                return;
            }
            else
            {
                // With no position (MPos -1) there is nothing to draw, so the viewer is left as it
                // is.
                if (MPos == -1) return;

                try
                {
                    // Converts MPos to waveform pixels, then subtracts the scroll offset to get
                    // the x inside the visible panel. For example, a position at pixel 1250 with
                    // the scroll bar at 400 gives x 850.
                    WaveViewer.LastPositionX = WaveViewer.PixelsFromMSecs(MPos) - HScrollBar.Value;

                    // When the position has moved past the right edge, the view pages right by one
                    // panel width, capped at HScrollBar.Maximum. With a width of 800, x 850 moves
                    // the scroll from 400 to 1200, and the line restarts at x 0.
                    if (WaveViewer.LastPositionX > fplWaveform.Width)
                    {
                        HScrollBar.Value = Math.Min(HScrollBar.Value + fplWaveform.Width, HScrollBar.Maximum);
                        WaveViewer.LastPositionX = 0;
                    }
                    // Invalidate only queues a repaint, so the viewer draws the new LastPositionX
                    // on its next paint.
                    WaveViewer.Invalidate();
                }
                catch (Exception ex)
                {
                    // A failed update is only written to the console, so one bad redraw leaves
                    // playback and later updates running.
                    Console.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// Timer callback that only redraws while playing. It can run off the UI thread because
        /// UpdatePlayLine moves itself onto the UI thread.
        /// </summary>
        private void PlayLineTimer_MicroTimerElapsed(object sender, MicroTimerEventArgs timerEventArgs)
        {
            if(PlayerState == PlayerStateEnum.Playing)
                UpdatePlayLine();
        }

        private delegate void delIncrementMsPosition();

        /// <summary>
        /// Static, so every step works on PlayMainForm, not on any particular instance. Each call
        /// advances playback by frmPlayBackSpeed.PlayBackSpeed milliseconds. Whole-millisecond
        /// results update msPosition and MPos. Every 100 ms of position it refreshes the time label
        /// and the level meters, and after about 250 calls it moves the red play line, paging the
        /// view when needed. Past msPosition.Maximum it stops or loops.
        /// </summary>
        static void IncrementMsPosition()
        {
            string sMsecs = "";

            // Off the UI thread, the call posts itself to PlayMainForm and returns; the real work
            // runs on the next pass of the UI message loop.
            if (PlayMainForm.InvokeRequired)
            {
                PlayMainForm.BeginInvoke(new delIncrementMsPosition(IncrementMsPosition));
                return;
            }
            else
            {
                try
                {
                    // NewMsPos and the call counter advance on every call, even when the sum is
                    // fractional and nothing else changes.
                    PlayMainForm.NewMsPos += frmPlayBackSpeed.PlayBackSpeed;
                    PlayMainForm.SetMsPosCount++;

                    decimal MaxMsecs = PlayMainForm.msPosition.Maximum;

                    // Uses <=, so a position exactly equal to Maximum is still shown. Only the
                    // first value past Maximum takes the stop or loop branch.
                    if (PlayMainForm.NewMsPos <= MaxMsecs)
                    {
                        // Only whole-millisecond sums reach the integer control. At speed 1.5 the
                        // sums are 1.5, 3.0, 4.5, 6.0, so msPosition is set at 3 and 6.
                        if (decimal.Truncate(PlayMainForm.NewMsPos) == PlayMainForm.NewMsPos)
                        {
                            PlayMainForm.msPosition.Value = (int)PlayMainForm.NewMsPos;

                            PlayMainForm.MPos = PlayMainForm.msPosition.Value;

                            // Limits text and meter updates to positions on a 100 ms boundary. At
                            // speed 1.5, position 300 is reached after 200 calls and is a whole
                            // number, so it updates.
                            if (PlayMainForm.MPos % 100 == 0)
                            {
                                sMsecs = TimeUpDownControl.MsecsToString(PlayMainForm.msPosition.Value);
                                string sEndMsecs = PlayMainForm.mskEnd.Text;
                                PlayMainForm.lblTime.Text = sMsecs + " / " + sEndMsecs;

                                SetPlayPositionLabel(sMsecs);

                                // left, right volume meter

                                try
                                {
                                    // PeakValues index 0 feeds the left meter and index 1 the
                                    // right. Each read has its own try, so a failure on one
                                    // channel still lets the other meter update.
                                    if (devEnum != null && defaultDevice != null)
                                    {
                                        try
                                        {
                                            PlayMainForm.volmL.Amplitude = defaultDevice.AudioMeterInformation.PeakValues[0];
                                        }
                                        catch { }

                                        try
                                        {
                                            PlayMainForm.volmR.Amplitude = defaultDevice.AudioMeterInformation.PeakValues[1];
                                        }
                                        catch { }
                                    }
                                }
                                catch { }
                            }

                            // The 250-call check runs only on whole-millisecond calls. At speed
                            // 0.5 the count reaches 250 at position 125, which is whole, so the
                            // line moves there.
                            if (PlayMainForm.SetMsPosCount >= 250)
                            {
                                PlayMainForm.SetMsPosCount = 0;

                                // şimdi çizgiyi başka bir şekilde çiz.
                                if (PlayMainForm.picPlayLine == null)
                                {
                                    // The line is created only once, sized to the waveform panel's
                                    // height and aligned with its top. BringToFront keeps it above
                                    // the waveform controls.
                                    PlayMainForm.picPlayLine = new System.Windows.Forms.PictureBox();
                                    PlayMainForm.picPlayLine.Width = 1;
                                    PlayMainForm.picPlayLine.Height = PlayMainForm.fplWaveform.Height;
                                    PlayMainForm.picPlayLine.BackColor = System.Drawing.Color.Red;
                                    PlayMainForm.picPlayLine.Parent = PlayMainForm;
                                    PlayMainForm.picPlayLine.Top = PlayMainForm.fplWaveform.Top;
                                    PlayMainForm.picPlayLine.BringToFront();
                                }

                                // Turns panel-relative pixels into form coordinates, because
                                // picPlayLine is a child of the form: the panel's Left plus 3
                                // pixels.
                                int addx = PlayMainForm.fplWaveform.Left + 3;

                                // Waveform pixel minus scroll offset plus the offset above. For
                                // example, pixel 900 with scroll 0 and panel Left 10 gives Left
                                // 913.
                                PlayMainForm.picPlayLine.Left = PlayMainForm.WaveViewer.PixelsFromMSecs(PlayMainForm.MPos) - PlayMainForm.HScrollBar.Value + addx;
                                PlayMainForm.picPlayLine.BringToFront();

                                // Past the panel width, the view pages right by one panel width,
                                // capped at Maximum, and the line's Left is recomputed against the
                                // new scroll. UpdateWaveViewer then redraws the waveform for the
                                // new range.
                                if (PlayMainForm.picPlayLine.Left > PlayMainForm.fplWaveform.Width)
                                {
                                    PlayMainForm.HScrollBar.Value = Math.Min(PlayMainForm.HScrollBar.Value + PlayMainForm.fplWaveform.Width, PlayMainForm.HScrollBar.Maximum);
                                    PlayMainForm.picPlayLine.Left = PlayMainForm.WaveViewer.PixelsFromMSecs(PlayMainForm.MPos) - PlayMainForm.HScrollBar.Value + addx;

                                    PlayMainForm.WaveViewer.UpdateWaveViewer();
                                }

                                SetPlayPositionLabel(sMsecs);
                            }
                        }
                    }
                    else
                    {
                        // Playback has passed the end. Without looping, it stops through the same
                        // handler as the Stop button, called with null sender and arguments.
                        if (!PlayMainForm.LoopPlay)
                        {
                            PlayMainForm.tsbStop_Click(null, null);
                        }
                        else
                        {
                            // The counters, the position control and the audio reader's byte
                            // Position all go back to PlayStartMsecs, so the sound and the display
                            // restart together. SetMsPosCount is not reset here.
                            PlayMainForm.NewMsPos = PlayMainForm.PlayStartMsecs;
                            PlayMainForm.msPosition.Value = PlayMainForm.PlayStartMsecs;

                            PlayMainForm.SoundOutputWaveFileReader.Position = PlayMainForm.WaveViewer.BytesIndexFromMsecs(PlayMainForm.PlayStartMsecs);

                            PlayMainForm.MPos = PlayMainForm.msPosition.Value;

                            // The time label is refreshed at once on a rewind, without waiting for
                            // a 100 ms boundary.
                            sMsecs = TimeUpDownControl.MsecsToString(PlayMainForm.msPosition.Value);
                            string sEndMsecs = PlayMainForm.mskEnd.Text;
                            PlayMainForm.lblTime.Text = sMsecs + " / " + sEndMsecs;

                            // Same lazy creation as in the forward branch, since a loop can wrap
                            // before the line was ever made.
                            if (PlayMainForm.picPlayLine == null)
                            {
                                PlayMainForm.picPlayLine = new System.Windows.Forms.PictureBox();
                                PlayMainForm.picPlayLine.Width = 1;
                                PlayMainForm.picPlayLine.Height = PlayMainForm.fplWaveform.Height;
                                PlayMainForm.picPlayLine.BackColor = System.Drawing.Color.Red;
                                PlayMainForm.picPlayLine.Parent = PlayMainForm;
                                PlayMainForm.picPlayLine.Top = PlayMainForm.fplWaveform.Top;
                                PlayMainForm.picPlayLine.BringToFront();
                            }

                            // Same placement and paging as in the forward branch, applied to the
                            // rewound position, so the line jumps back to the loop start.
                            int addx = PlayMainForm.fplWaveform.Left + 3;

                            PlayMainForm.picPlayLine.Left = PlayMainForm.WaveViewer.PixelsFromMSecs(PlayMainForm.MPos) - PlayMainForm.HScrollBar.Value + addx;
                            PlayMainForm.picPlayLine.BringToFront();

                            if (PlayMainForm.picPlayLine.Left > PlayMainForm.fplWaveform.Width)
                            {
                                PlayMainForm.HScrollBar.Value = Math.Min(PlayMainForm.HScrollBar.Value + PlayMainForm.fplWaveform.Width, PlayMainForm.HScrollBar.Maximum);
                                PlayMainForm.picPlayLine.Left = PlayMainForm.WaveViewer.PixelsFromMSecs(PlayMainForm.MPos) - PlayMainForm.HScrollBar.Value + addx;

                                PlayMainForm.WaveViewer.UpdateWaveViewer();
                            }

                            SetPlayPositionLabel(sMsecs);
                        }
                    }
                }
                catch { }
            }
        }
    }
}
