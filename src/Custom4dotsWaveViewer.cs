using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using NAudio.Wave;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// The waveform editor: shows the working WAV (ActiveFile) and edits it. Every edit writes a
    /// new working WAV and switches ActiveFile to it.
    /// </summary>
    public partial class Custom4dotsWaveViewer : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Pixels of the waveform panel left free below the viewer.
        /// </summary>
        public static int VSHeight = 0;

        private frmMain _OwnerForm = null;

        public frmMain OwnerForm
        {
            get
            {
                if (_OwnerForm == null)
                    _OwnerForm = FindForm() as frmMain;
                return _OwnerForm;
            }
            set { _OwnerForm = value; }
        }

        private UndoManager _UndoManager = null;

        public UndoManager UndoManager
        {
            get
            {
                if (_UndoManager == null)
                    _UndoManager = new UndoManager() { OwnerForm = OwnerForm };
                return _UndoManager;
            }
        }

        private WaveClipboardManager _WaveClipboardManager = null;

        public WaveClipboardManager WaveClipboardManager
        {
            get
            {
                if (_WaveClipboardManager == null)
                    _WaveClipboardManager = new WaveClipboardManager() { OwnerForm = OwnerForm };
                return _WaveClipboardManager;
            }
        }

        public int StartMsecs = 0;
        public int EndMsecs = 0;
        public int MSecsLength = -1;
        public long WaveLength = 0;
        public int _WaveWidth = 0;
        public decimal SamplesPerPixel = 128;
        public decimal ZoomFactor = 1;
        public long StartPosition = 0;
        public int StartPixels = 0;
        public int EndPixels = 0;
        public int LastPositionX = -1;
        public Color PenColor = Color.DodgerBlue;
        public float PenWidth = 1F;
        public int bytesPerSample = 4;
        public WaveFormat WaveFormat = null;
        public WaveStream WaveStream = null;
        public string ActiveFile = "";
        public bool IsDirty = false;
        public bool InUpdateWaveViewer = false;
        public bool DrawPlayPreview = false;
        public int StartMsecsPlay = 0;
        public int EndMsecsPlay = 0;
        public int PrintPage = 1;
        public int PrintLastX = 0;
        public int MaxLabelID = 0;
        public int MaxBookmarkID = 0;
        public List<WaveFormLabel> lstLabels = new List<WaveFormLabel>();
        public List<Bookmark> lstBookmarks = new List<Bookmark>();
        public WaveItems WaveItems;

        public Custom4dotsWaveViewer()
        {
            WaveItems = new WaveItems(this);
            DoubleBuffered = true;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public int WaveWidth
        {
            get { return _WaveWidth; }
            set { _WaveWidth = value; }
        }

        public int PixelsFromMSecs(int msecs) { return 0; }
        public int MSecsFromPixels(int pixels) { return 0; }
        public long BytesIndexFromMsecs(int msecs) { return 0; }

        public void SelectMsecs(int startMsecs, int endMsecs) { }
        public void SelectAll() { }
        public void ClearSelection() { }
        public void GoTo(int msecs) { }
        public void FitSelection() { }
        public void FitToScreen() { }
        public void ZoomIn(int x) { }
        public void ZoomOut(int x) { }
        public void ZoomNormal() { }
        public void ZoomIncreaseLeftRight(bool right) { }
        public void UpdatePixelPos() { }
        public void UpdateWaveViewer() { }
        public void UpdateWaveStream(string filepath) { }

        public void WaveViewer_MouseDown(Point p) { }
        public void WaveViewer_MouseMove(Point p, MouseEventArgs e) { }
        public void WaveViewer_MouseUp(MouseEventArgs e) { }

        public void ReadWaveBytes(string originalFilepath) { }
        public int ImportReadWaveBytes(string originalFilepath, string wavFilepath, bool for_effects, int startmsecs, int new_startmsecs, bool no_undo, int effects_index) { return 0; }
        public int[] ImportReadWaveBytes(string[] originalFilepaths, string[] wavFilepaths, bool for_effects, int startmsecs, int new_startmsecs, bool no_undo, int effects_index, List<string> labels) { return new int[originalFilepaths.Length]; }
        public void Delete(bool cut) { }
        public void Delete(bool cut, bool no_undo) { }
        public void Delete(bool cut, bool no_undo, bool select, bool for_effects, int startMsecs, int endMsecs) { }
        public void Copy() { }
        public void Cut() { }
        public void Paste(WaveClipboard clip) { }
        public void Trim() { }
        public void SelectionToSilence() { }
        public void GenerateSilence(int msecs) { }
        public void MoveMsecs(int startMsecs, int endMsecs, int destMsecs) { }
        public void WriteToFile(int startMsecs, int endMsecs, string filepath) { }
        public void WriteSelectionToFile(string filepath) { }
        public void EditSelectionInNewWindow(Custom4dotsWaveViewer sourceViewer) { }
        public void DeleteNotImportantGeneratedFiles() { }

    }
}
