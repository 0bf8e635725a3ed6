/*
 * Displays one working WAV as a zoomable, scrollable waveform and edits it by writing new
 * temporary WAVs. UpdateWaveStream opens the file, and ReadWaveValues derives the frame size, byte
 * length and millisecond length from it. Positions move between milliseconds, absolute pixels and
 * byte offsets through SampleRate, SamplesPerPixel and bytesPerSample. Each edit follows the same
 * path: it adds an undo entry first, then turns the selection into byte ranges and builds the new
 * file through NewWave from CopyBytes, WriteSilence and AppendWave. It then updates WaveItems and
 * the label and bookmark times, and finishes with ShowEdit, which swaps the new file in. Painting,
 * printing and copying all read the shared WaveStream by seeking it, and each holds a lock on it
 * while doing so.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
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

        /// <summary>
        /// Cached owner form. The getter fills it from FindForm on first use.
        /// </summary>
        private frmMain _OwnerForm = null;

        public frmMain OwnerForm
        {
            get
            {
                // The cast gives null when the control is not yet on a frmMain. A null result is
                // not kept as found, so a later call looks again.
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
                // Created on first use with the OwnerForm value current at that moment.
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
                // Created on first use like UndoManager, taking the OwnerForm current at that
                // moment.
                if (_WaveClipboardManager == null)
                    _WaveClipboardManager = new WaveClipboardManager() { OwnerForm = OwnerForm };
                return _WaveClipboardManager;
            }
        }

        /// <summary>
        /// The selection is inclusive, StartMsecs..EndMsecs. EndMsecs == StartMsecs + 1 means a
        /// caret, not a selection.
        /// </summary>
        public int StartMsecs = 0;
        public int EndMsecs = 0;
        /// <summary>
        /// -1 until a WAV has been read. SelectMsecs then clamps everything to 0.
        /// </summary>
        public int MSecsLength = -1;
        /// <summary>
        /// Length of the audio data in bytes, read from the stream.
        /// </summary>
        public long WaveLength = 0;
        public int _WaveWidth = 0;
        /// <summary>
        /// Sample frames per pixel column. 128 is normal zoom, since ZoomFactor = 128 /
        /// SamplesPerPixel; 64 gives a ZoomFactor of 2.
        /// </summary>
        public decimal SamplesPerPixel = 128;
        public decimal ZoomFactor = 1;
        /// <summary>
        /// Byte offset of the first frame in view, recomputed by UpdateWaveViewer.
        /// </summary>
        public long StartPosition = 0;
        /// <summary>
        /// Absolute pixels of the selection edges, set by UpdatePixelPos and compared exactly by
        /// the mouse handlers.
        /// </summary>
        public int StartPixels = 0;
        public int EndPixels = 0;
        /// <summary>
        /// Client x of the red position line, or -1 when none is drawn.
        /// </summary>
        public int LastPositionX = -1;
        public Color PenColor = Color.DodgerBlue;
        public float PenWidth = 1F;
        /// <summary>
        /// Bytes per frame over all channels (the format's BlockAlign), not per single sample. It
        /// stays 4 until a format is read.
        /// </summary>
        public int bytesPerSample = 4;
        public WaveFormat WaveFormat = null;
        public WaveStream WaveStream = null;
        public string ActiveFile = "";
        public bool IsDirty = false;
        /// <summary>
        /// True while UpdateWaveViewer or UpdateWaveStream runs; both reset it in a finally block.
        /// </summary>
        public bool InUpdateWaveViewer = false;
        public bool DrawPlayPreview = false;
        public int StartMsecsPlay = 0;
        public int EndMsecsPlay = 0;
        /// <summary>
        /// Print state for the current print job: the page number in the header and the first
        /// waveform pixel not yet printed. Each printed page advances both.
        /// </summary>
        public int PrintPage = 1;
        public int PrintLastX = 0;
        /// <summary>
        /// AddLabel increments this before using it, so the first label gets 1.
        /// </summary>
        public int MaxLabelID = 0;
        public int MaxBookmarkID = 0;
        public List<WaveFormLabel> lstLabels = new List<WaveFormLabel>();
        public List<Bookmark> lstBookmarks = new List<Bookmark>();
        /// <summary>
        /// Pieces that map ranges of the clip to ranges of source files; the editing methods keep
        /// it in step with the audio.
        /// </summary>
        public WaveItems WaveItems;


        /// <summary>
        /// Selection drag in progress: the other edge stays at MouseAnchorMsecs.
        /// </summary>
        private bool MouseSelecting = false;
        /// <summary>
        /// The millisecond that stays fixed while the mouse drags the other selection edge.
        /// </summary>
        private int MouseAnchorMsecs = 0;
        /// <summary>
        /// Zoom-tool drag from ZoomStartX to ZoomEndX (absolute pixels), -1 when none.
        /// </summary>
        private int ZoomStartX = -1;
        /// <summary>
        /// Both are reset to -1 on mouse up; ZoomStartX &gt;= 0 marks a zoom drag.
        /// </summary>
        private int ZoomEndX = -1;
        /// <summary>
        /// Converted WAVs of imported files; the pieces point at the original files, so these are
        /// not needed once read.
        /// </summary>
        private List<string> NotImportantFiles = new List<string>();

        /// <summary>
        /// Double buffering keeps the column-by-column drawing in OnPaint from flickering. Mouse
        /// events are routed to the handlers below.
        /// </summary>
        public Custom4dotsWaveViewer()
        {
            WaveItems = new WaveItems(this);
            DoubleBuffered = true;
            MouseDown += new MouseEventHandler(Custom4dotsWaveViewer_MouseDown);
            MouseMove += new MouseEventHandler(Custom4dotsWaveViewer_MouseMove);
            MouseUp += new MouseEventHandler(Custom4dotsWaveViewer_MouseUp);
        }

        /// <summary>
        /// Both ISupportInitialize members are empty.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Width of the whole waveform in pixels. Setting it (also to itself, after a resize) sets
        /// the scroll bar's range to it.
        /// </summary>
        public int WaveWidth
        {
            get { return _WaveWidth; }
            set
            {
                _WaveWidth = value;
                // The width is stored even without an owner form; only the scroll bar update needs
                // one.
                if (OwnerForm == null) return;
                HScrollBar sb = OwnerForm.HScrollBar;
                // One page click scrolls one visible panel width, and one arrow click a tenth of
                // it.
                sb.LargeChange = Math.Max(1, OwnerForm.fplWaveform.Width);
                sb.SmallChange = Math.Max(1, OwnerForm.fplWaveform.Width / 10);
                // Furthest scroll value that still fills the view. With a 2000-pixel wave and a
                // 500-pixel panel it is 1500.
                int last = Math.Max(0, _WaveWidth - OwnerForm.fplWaveform.Width);
                // The value is pulled back before Maximum changes, so after a zoom out the view
                // does not sit past the new end.
                if (sb.Value > last) sb.Value = last;
                // A user can scroll to at most Maximum - LargeChange + 1. That is 1999 - 500 + 1 =
                // 1500 here, the same as last.
                sb.Maximum = Math.Max(0, _WaveWidth - 1);
            }
        }

        private int ScrollX
        {
            // 0 while there is no owner form. Otherwise it is the absolute pixel at the left edge
            // of the view.
            get { return OwnerForm == null ? 0 : OwnerForm.HScrollBar.Value; }
        }

        private long Frames
        {
            // Whole sample frames in the data, e.g. 192000 bytes at 4 bytes per frame give 48000.
            // It is 0 before a format is known.
            get { return WaveFormat == null ? 0 : WaveLength / bytesPerSample; }
        }

        /// <summary>
        /// The pixel where msecs is drawn: 1000 ms at 48000 Hz and 128 samples per pixel give 375.
        /// </summary>
        public int PixelsFromMSecs(int msecs)
        {
            if (WaveFormat == null) return 0;
            // The cast truncates, so a millisecond maps to the pixel it falls in: 1 ms at 48000 Hz
            // and 128 samples per pixel gives 0.375, so pixel 0.
            return (int)((decimal)msecs * WaveFormat.SampleRate / 1000m / SamplesPerPixel);
        }

        /// <summary>
        /// The first millisecond drawn at pixel pixels, so PixelsFromMSecs gives the pixel back
        /// while a pixel holds at least a millisecond.
        /// </summary>
        public int MSecsFromPixels(int pixels)
        {
            if (WaveFormat == null) return 0;
            // Ceiling gives the first whole millisecond inside the pixel. At 48000 Hz and 128
            // samples per pixel, pixel 1 gives 2.67, so 3, and PixelsFromMSecs(3) = 1.125
            // truncates back to 1.
            return (int)Math.Ceiling(pixels * SamplesPerPixel * 1000m / WaveFormat.SampleRate);
        }

        /// <summary>
        /// Byte offset of the sample frame at msecs, kept within 0..WaveLength.
        /// </summary>
        public long BytesIndexFromMsecs(int msecs)
        {
            if (WaveFormat == null) return 0;
            // Frames are truncated before multiplying by the frame size, so the offset lies on a
            // frame boundary. 1 ms at 44100 Hz gives 44 frames, so 176 bytes at 4 bytes per frame.
            long b = (long)msecs * WaveFormat.SampleRate / 1000 * bytesPerSample;
            return Math.Max(0, Math.Min(b, WaveLength));
        }

        /// <summary>
        /// Byte offset just after msecs (ranges include their end); the last millisecond takes the
        /// rest of the data.
        /// </summary>
        private long EndBytesIndex(int msecs)
        {
            // Exclusive end offset for an inclusive millisecond range. The last millisecond also
            // takes any frames past the last whole millisecond, which MSecsLength drops by
            // truncating.
            return msecs >= MSecsLength - 1 ? WaveLength : BytesIndexFromMsecs(msecs + 1);
        }

        /// <summary>
        /// Selects startMsecs..endMsecs, clamped to the clip (a caret, End == Start+1, may end at
        /// MSecsLength), and shows it in the Start/End boxes.
        /// </summary>
        public void SelectMsecs(int startMsecs, int endMsecs)
        {
            // With no clip loaded, MSecsLength is -1, so the start becomes 0.
            startMsecs = Math.Max(0, Math.Min(startMsecs, MSecsLength - 1));
            // A caret keeps End = Start + 1 even at the last millisecond. A real end is clamped
            // into the clip.
            if (endMsecs != startMsecs + 1)
                endMsecs = Math.Max(0, Math.Min(endMsecs, MSecsLength - 1));
            StartMsecs = startMsecs;
            EndMsecs = endMsecs;
            if (OwnerForm != null)
            {
                // Keeps the form's Start and End time boxes in step with the selection.
                OwnerForm.UpdateStartTime(StartMsecs);
                OwnerForm.UpdateEndTime(EndMsecs);
            }
            // The handles are moved before the repaint, so both show the same selection.
            UpdatePixelPos();
            Invalidate();
        }

        public void SelectAll()
        {
            // The whole clip as an inclusive range, ending at its last millisecond.
            SelectMsecs(0, MSecsLength - 1);
        }

        public void ClearSelection()
        {
            // Turns any selection into a caret at its start.
            SelectMsecs(StartMsecs, StartMsecs + 1);
        }

        /// <summary>
        /// Puts the caret at msecs and scrolls it into the middle of the view when it is not shown.
        /// </summary>
        public void GoTo(int msecs)
        {
            SelectMsecs(msecs, msecs + 1);
            // Uses the clamped StartMsecs, not msecs, so a time past the end scrolls to the clip's
            // last millisecond.
            int x = PixelsFromMSecs(StartMsecs);
            // The caret is only scrolled when it is outside the view. ScrollTo clamps the result,
            // so near either end it is not centered.
            if (x < ScrollX || x > ScrollX + Width)
                ScrollTo(x - Width / 2);
            UpdateWaveViewer();
        }

        private void ScrollTo(int x)
        {
            if (OwnerForm == null) return;
            // Clamped to 0..min(WaveWidth - Width, Maximum). With a 3000-pixel wave, an 800-pixel
            // view and Maximum 2999 that is 0..2200, and a wave narrower than the view stays at 0.
            OwnerForm.HScrollBar.Value = Math.Max(0, Math.Min(x, Math.Max(0, Math.Min(WaveWidth - Width, OwnerForm.HScrollBar.Maximum))));
        }

        private void SetSamplesPerPixel(decimal samplesPerPixel)
        {
            // The floor of 0.05 frames per pixel stops repeated ZoomIn halving at 20 pixels per
            // frame.
            SamplesPerPixel = Math.Max(0.05m, samplesPerPixel);
            ZoomFactor = 128m / SamplesPerPixel;
            // Setting WaveWidth also updates the scroll bar. For example, 48000 frames at 128 give
            // 375 pixels.
            WaveWidth = (int)(Frames / SamplesPerPixel);
        }

        /// <summary>
        /// Shows startMsecs..endMsecs across the whole width.
        /// </summary>
        private void FitMsecs(int startMsecs, int endMsecs)
        {
            // Without audio or a visible width there is nothing to fit.
            if (WaveStream == null || Width <= 0) return;
            startMsecs = Math.Max(0, startMsecs);
            // Frames in the inclusive range. At 48000 Hz, 0..999 gives 48000 frames, and a
            // 750-pixel view then gets 64 frames per pixel; Math.Max keeps the zoom above 0.
            long frames = (EndBytesIndex(endMsecs) - BytesIndexFromMsecs(startMsecs)) / bytesPerSample;
            SetSamplesPerPixel((decimal)Math.Max(1, frames) / Width);
            ScrollTo(PixelsFromMSecs(startMsecs));
            UpdateWaveViewer();
        }

        public void FitSelection()
        {
            FitMsecs(StartMsecs, EndMsecs);
        }

        public void FitToScreen()
        {
            FitMsecs(0, MSecsLength - 1);
        }

        /// <summary>
        /// Zooms keeping the time at absolute pixel x (0: the middle of the view) in place.
        /// </summary>
        private void Zoom(decimal samplesPerPixel, int x)
        {
            if (WaveStream == null) return;
            // An x of 0 or less picks the middle of the view, in absolute pixels.
            if (x <= 0) x = ScrollX + Width / 2;
            // Takes the time under x at the old zoom and turns x into an offset within the view.
            // After the zoom, the scroll puts that time back at the same offset.
            int msecs = MSecsFromPixels(x);
            x -= ScrollX;
            SetSamplesPerPixel(samplesPerPixel);
            // E.g. going from 128 to 64 samples per pixel with 1000 ms under view offset 100 at
            // 48000 Hz: the time moves to pixel 750 and the scroll becomes 650.
            ScrollTo(PixelsFromMSecs(msecs) - x);
            UpdateWaveViewer();
        }

        public void ZoomIn(int x)
        {
            Zoom(SamplesPerPixel / 2, x);
        }

        public void ZoomOut(int x)
        {
            // Doubles the samples per pixel but stops at the larger of 128 and the value that fits
            // the clip in the view. With 480000 frames and 1000 pixels, 256 becomes 480, not 512.
            Zoom(Math.Min(SamplesPerPixel * 2, Math.Max(128, (decimal)Frames / Math.Max(1, Width))), x);
        }

        public void ZoomNormal()
        {
            Zoom(128, 0);
        }

        /// <summary>
        /// Widens the view by the IncreaseViewByTime setting on its right or left side.
        /// </summary>
        public void ZoomIncreaseLeftRight(bool right)
        {
            // Times at the left edge and just before the right edge of the view.
            int start = MSecsFromPixels(ScrollX);
            int end = MSecsFromPixels(ScrollX + Width) - 1;
            int inc = Properties.Settings.Default.IncreaseViewByTime;
            // The right side is clamped to the last millisecond here. The left side may go below
            // 0, because FitMsecs clamps the start.
            if (right)
                FitMsecs(start, Math.Min(end + inc, MSecsLength - 1));
            else
                FitMsecs(start - inc, end);
        }

        /// <summary>
        /// Places the selection handles at the selection edges, on screen when they are in view.
        /// </summary>
        public void UpdatePixelPos()
        {
            // Absolute pixels, also used for the selection fill and the mouse hit tests.
            StartPixels = PixelsFromMSecs(StartMsecs);
            EndPixels = PixelsFromMSecs(EndMsecs);
            if (OwnerForm == null) return;
            // Offset from absolute pixels to the handles' x, taken from the waveform panel's left
            // edge and the current scroll.
            int left = OwnerForm.fplWaveform.Left + 3 - ScrollX;
            PlaceHandle(OwnerForm.picHandleLeft, StartPixels, left);
            PlaceHandle(OwnerForm.picHandleLeftDown, StartPixels, left);
            PlaceHandle(OwnerForm.picHandleRight, EndPixels, left);
            PlaceHandle(OwnerForm.picHandleRightDown, EndPixels, left);
        }

        private void PlaceHandle(PictureBox pic, int x, int left)
        {
            // Centers the handle picture on the edge.
            pic.Left = x + left - pic.Width / 2;
            // Hidden while the waveform panel is hidden or the edge is outside the view.
            pic.Visible = OwnerForm.fplWaveform.Visible && x >= ScrollX && x <= ScrollX + Width;
        }

        /// <summary>
        /// Redraws the view at the scroll position with its handles, bookmarks and labels.
        /// </summary>
        public void UpdateWaveViewer()
        {
            InUpdateWaveViewer = true;
            try
            {
                // The product is truncated to whole frames before the frame size is applied, so
                // the offset is frame-aligned.
                StartPosition = (long)(ScrollX * SamplesPerPixel) * bytesPerSample;
                UpdatePixelPos();
                if (OwnerForm != null)
                {
                    // Bookmarks, labels and the overview waveform belong to the owner form, so
                    // they are only refreshed when there is one.
                    Bookmark.ShowCurrentBookmarks(this);
                    UpdateLabels(null);
                    OwnerForm.CompleteWaveForm.Invalidate();
                }
                Invalidate();
            }
            finally
            {
                InUpdateWaveViewer = false;
            }
        }

        /// <summary>
        /// Shows the WAV at filepath (ActiveFile is set by the caller) and takes its sizes.
        /// </summary>
        public void UpdateWaveStream(string filepath)
        {
            InUpdateWaveViewer = true;
            try
            {
                WaveStream old = WaveStream;
                // The new reader opens first. If opening throws, the old stream stays shown.
                WaveStream = new WaveFileReader(filepath);
                if (old != null)
                {
                    // OnPaint, PrintPixels and CopyBytes lock the stream object while they seek
                    // and read. Disposing the old one under the same lock waits for any such read,
                    // and the field already points at the new stream.
                    lock (old)
                    {
                        old.Dispose();
                    }
                }
                ReadWaveValues();
            }
            finally
            {
                InUpdateWaveViewer = false;
            }
        }

        private void ReadWaveValues()
        {
            WaveFormat = WaveStream.WaveFormat;
            // BlockAlign covers all channels, so 16-bit stereo gives 4.
            bytesPerSample = WaveFormat.BlockAlign;
            WaveLength = WaveStream.Length;
            // Truncated to whole milliseconds: 1000 frames at 44100 Hz give 22 ms.
            MSecsLength = (int)(Frames * 1000 / WaveFormat.SampleRate);
            if (OwnerForm != null)
            {
                OwnerForm.DurationMsecs = MSecsLength;
                OwnerForm.DurationStr = TimeUpDownControl.MsecsToString(MSecsLength);
            }
        }

        /// <summary>
        /// Takes the sizes of the newly opened WaveStream; the whole clip is one piece of
        /// originalFilepath.
        /// </summary>
        public void ReadWaveBytes(string originalFilepath)
        {
            // WaveStream must already be open here, since the sizes are read from it.
            ReadWaveValues();
            WaveItems.Clear();
            // One piece covers the clip, with the same millisecond range in the clip and in the
            // file.
            WaveItems.Add(new WaveItem() { Filepath = originalFilepath, StartMsecs = 0, EndMsecs = MSecsLength - 1, FileStartMsecs = 0, FileEndMsecs = MSecsLength - 1 });
            StartMsecs = 0;
            // Starts with a caret at 0 and marks the clip as not dirty.
            EndMsecs = 1;
            IsDirty = false;
        }

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws in this order, each on top of the one before: selection, zoom-tool range, play
            // preview, waveform, time text, position line.
            base.OnPaint(e);
            // DisposeWave closes the stream and empties ActiveFile.
            if (WaveStream == null || string.IsNullOrEmpty(ActiveFile)) return;
            Graphics g = e.Graphics;
            // Only the columns of the invalidated area are drawn. x is a client column, and adding
            // the scroll gives its absolute pixel.
            int x0 = e.ClipRectangle.Left;
            int x1 = e.ClipRectangle.Right;
            int sx = ScrollX;

            using (SolidBrush sb = new SolidBrush(Properties.Settings.Default.SelectionColor))
            {
                // No fill for a caret; a selection narrower than a pixel still gets 1 pixel.
                if (EndMsecs != StartMsecs + 1)
                    g.FillRectangle(sb, StartPixels - sx, 0, Math.Max(1, EndPixels - StartPixels), Height);
            }
            if (ZoomStartX >= 0 && ZoomEndX >= 0)
            {
                // Alpha 150 lets the selection show through the zoom range.
                using (SolidBrush zb = new SolidBrush(Color.FromArgb(150, Properties.Settings.Default.ZoomColor)))
                {
                    g.FillRectangle(zb, Math.Min(ZoomStartX, ZoomEndX) - sx, 0, Math.Abs(ZoomEndX - ZoomStartX), Height);
                }
            }
            if (DrawPlayPreview)
            {
                using (Pen pp = new Pen(Color.Green, 2))
                {
                    g.DrawRectangle(pp, PixelsFromMSecs(StartMsecsPlay) - sx, 1, PixelsFromMSecs(EndMsecsPlay) - PixelsFromMSecs(StartMsecsPlay), Height - 3);
                }
            }

            using (Pen pen = new Pen(PenColor, PenWidth))
            {
                g.DrawLine(pen, x0, Height / 2, x1, Height / 2);
                // Held for the whole loop, because each column seeks the shared stream before
                // reading.
                lock (WaveStream)
                {
                    byte[] buffer = new byte[0];
                    for (int x = x0; x < x1; x++)
                    {
                        // f1 is at least f0 + 1, so when a frame is wider than a pixel every
                        // column still reads a frame. At 0.5 frames per pixel, absolute column 3
                        // reads frame 1; at 128, column 2 reads frames 256..383.
                        long f0 = (long)((x + sx) * SamplesPerPixel);
                        long f1 = Math.Max(f0 + 1, (long)((x + sx + 1) * SamplesPerPixel));
                        // Columns past the last frame are left empty.
                        if (f0 >= Frames) break;
                        int cnt = (int)((Math.Min(f1, Frames) - f0) * bytesPerSample);
                        // The buffer only grows, so most columns reuse it.
                        if (buffer.Length < cnt) buffer = new byte[cnt];
                        WaveStream.Position = f0 * bytesPerSample;
                        // Read may return fewer bytes than asked; only those are measured.
                        cnt = WaveStream.Read(buffer, 0, cnt);
                        float low, high;
                        MinMax(buffer, cnt, WaveFormat.BitsPerSample, out low, out high);
                        // A value of 1 reaches the top and -1 the bottom. The +1 keeps a flat
                        // column one pixel tall.
                        g.DrawLine(pen, x, Height / 2 - high * Height / 2, x, Height / 2 - low * Height / 2 + 1);
                    }
                }
            }

            // Only shown for a real selection. When both settings are on, the duration wins over
            // the time range.
            if (EndMsecs != StartMsecs + 1 && (Properties.Settings.Default.DrawDuration || Properties.Settings.Default.DrawTimeSelection))
            {
                string txt = Properties.Settings.Default.DrawDuration ? TimeUpDownControl.MsecsToString(EndMsecs - StartMsecs)
                    : TimeUpDownControl.MsecsToString(StartMsecs) + " - " + TimeUpDownControl.MsecsToString(EndMsecs);
                g.DrawString(txt, Font, Brushes.Black, StartPixels - sx + 2, 2);
            }
            if (LastPositionX >= 0)
            {
                // A client x, so it is not shifted by the scroll.
                g.DrawLine(Pens.Red, LastPositionX, 0, LastPositionX, Height);
            }
        }

        /// <summary>
        /// Lowest and highest sample of the PCM bytes (16 or 32 bit), from -1 to 1; both start at 0
        /// so the column always reaches the middle.
        /// </summary>
        public static void MinMax(byte[] buffer, int count, int bitsPerSample, out float low, out float high)
        {
            low = 0;
            high = 0;
            // Steps one sample at a time over all interleaved channels and stops before a partial
            // sample. 16-bit values are scaled by 32768, any other width is read as 32-bit
            // integers scaled by 2^31.
            for (int n = 0; n + bitsPerSample / 8 <= count; n += bitsPerSample / 8)
            {
                float v = bitsPerSample == 16 ? BitConverter.ToInt16(buffer, n) / 32768f : BitConverter.ToInt32(buffer, n) / 2147483648f;
                if (v < low) low = v;
                if (v > high) high = v;
            }
        }

        #endregion

        #region Mouse

        private void Custom4dotsWaveViewer_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a selection or zoom drag. Adding the scroll makes the
            // point absolute.
            if (e.Button == MouseButtons.Left)
                WaveViewer_MouseDown(new Point(e.X + ScrollX, e.Y));
        }

        private void Custom4dotsWaveViewer_MouseMove(object sender, MouseEventArgs e)
        {
            // Forwarded for every button; the drag state fields decide what a move does.
            WaveViewer_MouseMove(new Point(e.X + ScrollX, e.Y), e);
        }

        private void Custom4dotsWaveViewer_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                WaveViewer_MouseUp(e);
        }

        /// <summary>
        /// p.X is absolute. Pressing exactly on a selection edge grabs that edge; elsewhere a new
        /// selection starts. With the zoom tool on, a zoom range starts instead.
        /// </summary>
        public void WaveViewer_MouseDown(Point p)
        {
            if (WaveStream == null) return;
            // With the zoom tool on, the press only marks where the zoom range starts.
            if (OwnerForm != null && OwnerForm.chkZoomTool.Checked)
            {
                ZoomStartX = p.X;
                ZoomEndX = p.X;
                return;
            }
            MouseSelecting = true;
            // Exact pixel matches only. On the start edge of a caret, the anchor is the caret
            // itself.
            if (p.X == StartPixels)
                MouseAnchorMsecs = EndMsecs == StartMsecs + 1 ? StartMsecs : EndMsecs;
            else if (p.X == EndPixels)
                MouseAnchorMsecs = StartMsecs;
            else
            {
                // Elsewhere a caret is placed and becomes the anchor.
                MouseAnchorMsecs = MSecsFromPixels(p.X);
                SelectMsecs(MouseAnchorMsecs, MouseAnchorMsecs + 1);
            }
        }

        public void WaveViewer_MouseMove(Point p, MouseEventArgs e)
        {
            // A zoom drag comes before selecting and only repaints the range.
            if (ZoomStartX >= 0)
            {
                ZoomEndX = p.X;
                Invalidate();
            }
            else if (MouseSelecting)
            {
                int msecs = MSecsFromPixels(p.X);
                // A move within the anchor's millisecond keeps the caret. Min and max order the
                // edges, so dragging left of the anchor works.
                if (msecs != MouseAnchorMsecs)
                    SelectMsecs(Math.Min(msecs, MouseAnchorMsecs), Math.Max(msecs, MouseAnchorMsecs));
            }
        }

        public void WaveViewer_MouseUp(MouseEventArgs e)
        {
            // Ends any selection drag. The rest only runs after a zoom drag.
            MouseSelecting = false;
            if (ZoomStartX < 0) return;
            int x0 = Math.Min(ZoomStartX, ZoomEndX);
            int x1 = Math.Max(ZoomStartX, ZoomEndX);
            ZoomStartX = -1;
            ZoomEndX = -1;
            // A drag of more than 2 pixels fits the dragged range. A click zooms in, keeping the
            // time at the press point in place.
            if (x1 - x0 > 2)
                FitMsecs(MSecsFromPixels(x0), MSecsFromPixels(x1));
            else
                ZoomIn(x0);
        }

        #endregion

        #region Editing

        /// <summary>
        /// False, with the program's message, when nothing is selected (a caret is no selection).
        /// </summary>
        private bool HasSelection()
        {
            // A caret, or a single millisecond after it, counts as no selection.
            if (WaveStream == null || EndMsecs - StartMsecs <= 1)
            {
                Module.ShowMessage("Please make a selection first !");
                return false;
            }
            return true;
        }

        /// <summary>
        /// A new working WAV in TempPath in the working format, filled by write.
        /// </summary>
        private string NewWave(Action<WaveFileWriter> write)
        {
            // TempPath is joined without a separator, so the setting must end with one. A GUID
            // name keeps working files apart, and each is registered in the program's list of
            // generated temporary files.
            string path = Properties.Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            Module.GeneratedTemporaryFiles.Add(path);
            // The writer is disposed before the path is returned, so its header holds the final
            // sizes when the file is opened again.
            using (WaveFileWriter w = new WaveFileWriter(path, WaveFormat))
            {
                write(w);
            }
            return path;
        }

        /// <summary>
        /// Copies bytes from..to of the shown WAV.
        /// </summary>
        private void CopyBytes(WaveFileWriter w, long from, long to)
        {
            if (WaveStream == null) return;
            // Just under 64 KiB and a whole number of frames: 65532 bytes for 6-byte frames.
            byte[] buffer = new byte[65536 - 65536 % bytesPerSample];
            lock (WaveStream)
            {
                // from..to is a byte range with an exclusive end. The loop stops early if the
                // stream ends.
                WaveStream.Position = from;
                while (from < to)
                {
                    int n = WaveStream.Read(buffer, 0, (int)Math.Min(buffer.Length, to - from));
                    if (n <= 0) break;
                    w.Write(buffer, 0, n);
                    from += n;
                }
            }
        }

        private void WriteSilence(WaveFileWriter w, long bytes)
        {
            // Zero bytes are silence for signed PCM. The byte count comes from the caller.
            byte[] buffer = new byte[65536 - 65536 % bytesPerSample];
            for (long done = 0; done < bytes; done += buffer.Length)
                w.Write(buffer, 0, (int)Math.Min(buffer.Length, bytes - done));
        }

        /// <summary>
        /// Appends the audio of a WAV file, converted to the working format when it differs (bits,
        /// channels, rate); returns the milliseconds written.
        /// </summary>
        private int AppendWave(WaveFileWriter w, string wavFilepath)
        {
            // The length before writing gives the bytes this call adds.
            long before = w.Length;
            using (WaveFileReader r = new WaveFileReader(wavFilepath))
            {
                WaveFormat f = r.WaveFormat;
                byte[] buffer = new byte[65536 - 65536 % f.BlockAlign];
                int n;
                // A file with the same rate, channels and bit depth, stored as integers, is copied
                // unchanged.
                if (f.SampleRate == WaveFormat.SampleRate && f.Channels == WaveFormat.Channels && f.BitsPerSample == WaveFormat.BitsPerSample && f.Encoding != WaveFormatEncoding.IeeeFloat)
                {
                    while ((n = r.Read(buffer, 0, buffer.Length)) > 0)
                        w.Write(buffer, 0, n);
                }
                else
                {
                    // Plain conversion: nearest frame for the rate, missing channels repeat the
                    // last one.
                    List<float[]> frames = new List<float[]>();
                    // Bytes per sample of one channel.
                    int size = f.BitsPerSample / 8;
                    while ((n = r.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        for (int i = 0; i + f.BlockAlign <= n; i += f.BlockAlign)
                        {
                            float[] fr = new float[f.Channels];
                            for (int c = 0; c < f.Channels; c++)
                            {
                                int o = i + c * size;
                                // 8-bit samples are unsigned around 128. 24-bit samples are placed
                                // in the top three bytes of an int, and an arithmetic shift
                                // extends their sign.
                                fr[c] = f.Encoding == WaveFormatEncoding.IeeeFloat ? BitConverter.ToSingle(buffer, o)
                                    : size == 1 ? (buffer[o] - 128) / 128f
                                    : size == 2 ? BitConverter.ToInt16(buffer, o) / 32768f
                                    : size == 3 ? ((buffer[o] << 8 | buffer[o + 1] << 16 | buffer[o + 2] << 24) >> 8) / 8388608f
                                    : BitConverter.ToInt32(buffer, o) / 2147483648f;
                            }
                            frames.Add(fr);
                        }
                    }
                    // Output frame count scaled by the rate ratio: 44100 frames at 44100 Hz become
                    // 48000 at 48000 Hz.
                    long count = (long)frames.Count * WaveFormat.SampleRate / f.SampleRate;
                    for (long i = 0; i < count; i++)
                    {
                        // Source frame index truncated from the rate ratio and kept within the
                        // decoded frames.
                        float[] fr = frames[(int)Math.Min(frames.Count - 1, i * f.SampleRate / WaveFormat.SampleRate)];
                        for (int c = 0; c < WaveFormat.Channels; c++)
                        {
                            // Clamped to -1..1. Math.Min repeats the last source channel for extra
                            // output channels and drops surplus ones.
                            double v = Math.Max(-1.0, Math.Min(1.0, fr[Math.Min(c, fr.Length - 1)]));
                            // Written as 16-bit when the working format is 16-bit, otherwise as
                            // 32-bit integers.
                            if (WaveFormat.BitsPerSample == 16)
                                w.Write(BitConverter.GetBytes((short)(v * short.MaxValue)), 0, 2);
                            else
                                w.Write(BitConverter.GetBytes((int)(v * int.MaxValue)), 0, 4);
                        }
                    }
                }
            }
            // Whole milliseconds of the frames written, truncated.
            return (int)((w.Length - before) / WaveFormat.BlockAlign * 1000 / WaveFormat.SampleRate);
        }

        /// <summary>
        /// Shows the newly written working WAV and selects startMsecs..endMsecs; the first audio
        /// in an empty window is fitted to it.
        /// </summary>
        private void ShowEdit(string path, int startMsecs, int endMsecs)
        {
            // Checked before UpdateWaveStream opens the new file.
            bool first = WaveStream == null;
            ActiveFile = path;
            UpdateWaveStream(path);
            IsDirty = true;
            // The first audio is fitted to the view. Later edits keep the zoom and recompute
            // WaveWidth for the new length.
            if (first)
                FitToScreen();
            else
                SetSamplesPerPixel(SamplesPerPixel);
            // Selected after the new stream is read, so the clamps use the new MSecsLength.
            SelectMsecs(startMsecs, endMsecs);
            UpdateWaveViewer();
            if (OwnerForm != null)
            {
                // Update repaints the overview at once rather than waiting for the next paint.
                OwnerForm.CompleteWaveForm.Update();
                UpdateLabels(null);
            }
        }

        public void Delete(bool cut)
        {
            Delete(cut, false);
        }

        /// <summary>
        /// Deletes the selection. Without its own undo entry it is a step of an effect, which
        /// keeps the labels where they are.
        /// </summary>
        public void Delete(bool cut, bool no_undo)
        {
            // Only an undoable delete checks for a selection and shows the message.
            if (!no_undo && !HasSelection()) return;
            // no_undo doubles as for_effects, and the caret goes to where the range was.
            Delete(cut, no_undo, true, no_undo, StartMsecs, EndMsecs);
        }

        /// <summary>
        /// Deletes startMsecs..endMsecs; select puts the caret where they were; for_effects keeps
        /// labels and bookmarks unmoved.
        /// </summary>
        public void Delete(bool cut, bool no_undo, bool select, bool for_effects, int startMsecs, int endMsecs)
        {
            // The undo entry is added before the new file replaces the current one.
            if (!no_undo)
                UndoManager.AddUndoAction(cut ? UndoActionType.Cut : UndoActionType.Delete);
            long b0 = BytesIndexFromMsecs(startMsecs);
            long b1 = EndBytesIndex(endMsecs);
            // Writes everything before the range, then everything after it.
            string path = NewWave(w => { CopyBytes(w, 0, b0); CopyBytes(w, b1, WaveLength); });
            // An empty list with length 0 removes the range from the pieces.
            WaveItems.Replace(startMsecs, endMsecs, new List<WaveItem>(), 0);
            if (!for_effects)
                AddLabelMsecs(endMsecs + 1, startMsecs - endMsecs - 1);
            if (select)
                ShowEdit(path, startMsecs, startMsecs + 1);
            else
                ShowEdit(path, StartMsecs, EndMsecs);
        }

        public void Copy()
        {
            if (!HasSelection()) return;
            // The clip keeps its range, a temp WAV of the selected bytes, and the pieces that the
            // range covers.
            WaveClipboard clip = new WaveClipboard() { StartMsecs = StartMsecs, EndMsecs = EndMsecs };
            long b0 = BytesIndexFromMsecs(StartMsecs);
            long b1 = EndBytesIndex(EndMsecs);
            clip.TempFile = NewWave(w => CopyBytes(w, b0, b1));
            clip.WaveItems = new WaveItems(this);
            clip.WaveItems.AddRange(WaveItems.GetItems(StartMsecs, EndMsecs, 0));
            WaveClipboardManager.AddToClipboard(clip);
        }

        public void Cut()
        {
            if (!HasSelection()) return;
            // Copy runs first, while the selection still exists. Delete(true) then records the
            // undo entry as a cut.
            Copy();
            Delete(true);
        }

        /// <summary>
        /// Inserts the clip at the caret (the selection start) and selects it.
        /// </summary>
        public void Paste(WaveClipboard clip)
        {
            // There is no selection check: the clip goes in at the caret or selection start, and
            // MSecsLength means the end.
            UndoManager.AddUndoAction(UndoActionType.Paste);
            int pos = Math.Max(0, Math.Min(StartMsecs, MSecsLength));
            long at = pos >= MSecsLength ? WaveLength : BytesIndexFromMsecs(pos);
            int len = 0;
            // NewWave runs the writer at once, so len holds the inserted length before the next
            // line uses it.
            string path = NewWave(w => { CopyBytes(w, 0, at); len = AppendWave(w, clip.TempFile); CopyBytes(w, at, WaveLength); });
            // An empty range (pos..pos - 1) with a length inserts the clip's pieces at pos.
            WaveItems.Replace(pos, pos - 1, clip.WaveItems.GetItems(0, int.MaxValue, 0), len);
            AddLabelMsecs(pos, len);
            // Selects what was pasted: 2000 ms at 500 gives 500..2499.
            ShowEdit(path, pos, pos + len - 1);
        }

        /// <summary>
        /// Keeps only the selection.
        /// </summary>
        public void Trim()
        {
            if (!HasSelection()) return;
            UndoManager.AddUndoAction(UndoActionType.Trim);
            // Copied first, because ShowEdit changes the selection.
            int s = StartMsecs;
            int e = EndMsecs;
            long b0 = BytesIndexFromMsecs(s);
            long b1 = EndBytesIndex(e);
            string path = NewWave(w => CopyBytes(w, b0, b1));
            List<WaveItem> items = WaveItems.GetItems(s, e, 0);
            WaveItems.Clear();
            WaveItems.AddRange(items);
            // Shifts labels and bookmarks so that s becomes 0.
            AddLabelMsecs(0, -s);
            // e - s is the last millisecond of the new clip, so all of it is selected.
            ShowEdit(path, 0, e - s);
        }

        public void SelectionToSilence()
        {
            if (!HasSelection()) return;
            UndoManager.AddUndoAction(UndoActionType.SelectionToSilence);
            long b0 = BytesIndexFromMsecs(StartMsecs);
            long b1 = EndBytesIndex(EndMsecs);
            // Silence of the same byte length, so the clip length and label times stay the same.
            string path = NewWave(w => { CopyBytes(w, 0, b0); WriteSilence(w, b1 - b0); CopyBytes(w, b1, WaveLength); });
            // Inclusive count: 1000..1999 gives 1000.
            int len = EndMsecs - StartMsecs + 1;
            WaveItems.Replace(StartMsecs, EndMsecs, WaveItems.Silence(len), len);
            ShowEdit(path, StartMsecs, EndMsecs);
        }

        /// <summary>
        /// Inserts msecs of silence at the caret and selects it.
        /// </summary>
        public void GenerateSilence(int msecs)
        {
            // Zero or negative lengths, or no audio format yet, do nothing.
            if (msecs <= 0 || WaveFormat == null) return;
            UndoManager.AddUndoAction(UndoActionType.GenerateSilence);
            int pos = Math.Max(0, Math.Min(StartMsecs, MSecsLength));
            long at = pos >= MSecsLength ? WaveLength : BytesIndexFromMsecs(pos);
            // Frames are truncated before the frame size is applied: 250 ms at 44100 Hz gives
            // 11025 frames, so 44100 bytes at 4 bytes per frame.
            string path = NewWave(w => { CopyBytes(w, 0, at); WriteSilence(w, (long)msecs * WaveFormat.SampleRate / 1000 * WaveFormat.BlockAlign); CopyBytes(w, at, WaveLength); });
            WaveItems.Replace(pos, pos - 1, WaveItems.Silence(msecs), msecs);
            AddLabelMsecs(pos, msecs);
            ShowEdit(path, pos, pos + msecs - 1);
        }

        /// <summary>
        /// Moves the audio of startMsecs..endMsecs so that it starts at destMsecs of the clip that
        /// results; labels and bookmarks inside the range go with it.
        /// </summary>
        public void MoveMsecs(int startMsecs, int endMsecs, int destMsecs)
        {
            // Inclusive length. An empty or reversed range, or no audio, does nothing.
            int len = endMsecs - startMsecs + 1;
            if (WaveStream == null || len <= 0) return;
            UndoManager.AddUndoAction(UndoActionType.Move);
            // destMsecs is a time in the result, clamped so the moved block fits inside the clip.
            destMsecs = Math.Max(0, Math.Min(destMsecs, MSecsLength - len));
            long b0 = BytesIndexFromMsecs(startMsecs);
            long b1 = EndBytesIndex(endMsecs);
            long d = BytesIndexFromMsecs(destMsecs);
            string path = NewWave(w =>
            {
                // Moving back writes the prefix up to d, then the block, then the gap d..b0. With
                // block 100..200 and d 50 that is 0..50, 100..200, 50..100, and then 200 to the
                // end.
                if (d <= b0)
                {
                    CopyBytes(w, 0, d); CopyBytes(w, b0, b1); CopyBytes(w, d, b0);
                }
                else
                {
                    // Moving forward fills the gap with the bytes after the block before writing
                    // the block. With block 100..200 and d 300 that is 0..100, 200..400, 100..200,
                    // and then 400 to the end.
                    CopyBytes(w, 0, b0); CopyBytes(w, b1, d + b1 - b0); CopyBytes(w, b0, b1);
                }
                CopyBytes(w, Math.Max(b1, d + b1 - b0), WaveLength);
            });
            // The pieces are taken before removal and put back at destMsecs with the block's
            // length.
            List<WaveItem> items = WaveItems.GetItems(startMsecs, endMsecs, 0);
            WaveItems.Replace(startMsecs, endMsecs, new List<WaveItem>(), 0);
            WaveItems.Replace(destMsecs, destMsecs - 1, items, len);
            // Labels wholly inside the range and bookmarks inside it are captured with their
            // offsets before any shift.
            List<WaveFormLabel> inside = lstLabels.FindAll(l => l.StartMsecs >= startMsecs && l.EndMsecs <= endMsecs);
            List<Bookmark> insideB = lstBookmarks.FindAll(b => b.Msecs >= startMsecs && b.Msecs <= endMsecs);
            List<int> offsets = inside.ConvertAll(l => l.StartMsecs - startMsecs);
            List<int> offsetsB = insideB.ConvertAll(b => b.Msecs - startMsecs);
            // These two shifts also move the captured items, but the loops below overwrite their
            // times.
            AddLabelMsecs(endMsecs + 1, -len);
            AddLabelMsecs(destMsecs, len);
            for (int i = 0; i < inside.Count; i++)
            {
                // The label keeps its length and its offset from the block's start.
                int l = inside[i].EndMsecs - inside[i].StartMsecs;
                inside[i].StartMsecs = destMsecs + offsets[i];
                inside[i].EndMsecs = inside[i].StartMsecs + l;
            }
            for (int i = 0; i < insideB.Count; i++)
                insideB[i].Msecs = destMsecs + offsetsB[i];
            // Selects the moved block at its new place.
            ShowEdit(path, destMsecs, destMsecs + len - 1);
        }

        /// <summary>
        /// Inserts the audio of wavFilepath (converted from originalFilepath) at new_startmsecs, or
        /// at startmsecs when that is -1, and returns its length in msecs. Into an empty window it
        /// uses the WaveFormat set by InitializeBlank. for_effects keeps labels and the selection.
        /// </summary>
        public int ImportReadWaveBytes(string originalFilepath, string wavFilepath, bool for_effects, int startmsecs, int new_startmsecs, bool no_undo, int effects_index)
        {
            if (!no_undo)
                UndoManager.AddUndoAction(UndoActionType.Import_Audio);
            // An empty window takes its working format from the file, so no conversion happens for
            // it.
            if (WaveFormat == null)
            {
                using (WaveFileReader r = new WaveFileReader(wavFilepath))
                {
                    WaveFormat = r.WaveFormat;
                    bytesPerSample = WaveFormat.BlockAlign;
                }
            }
            // With no audio shown, the insert goes at 0. Otherwise new_startmsecs wins when it is
            // 0 or more, clamped to 0..MSecsLength.
            int pos = WaveStream == null ? 0 : Math.Max(0, Math.Min(new_startmsecs >= 0 ? new_startmsecs : startmsecs, MSecsLength));
            long at = pos >= MSecsLength ? WaveLength : BytesIndexFromMsecs(pos);
            int len = 0;
            string path = NewWave(w => { CopyBytes(w, 0, at); len = AppendWave(w, wavFilepath); CopyBytes(w, at, WaveLength); });
            // A converted copy is recorded for DeleteNotImportantGeneratedFiles; the pieces point
            // at the original file.
            if (wavFilepath != originalFilepath)
                NotImportantFiles.Add(wavFilepath);
            // One piece spans the whole inserted length of the original file.
            WaveItems.Replace(pos, pos - 1, new List<WaveItem>() { new WaveItem() { Filepath = originalFilepath, StartMsecs = 0, EndMsecs = len - 1, FileStartMsecs = 0, FileEndMsecs = len - 1 } }, len);
            if (for_effects)
            {
                // ShowEdit clamps the kept selection to the new length.
                ShowEdit(path, StartMsecs, EndMsecs);
            }
            else
            {
                AddLabelMsecs(pos, len);
                ShowEdit(path, pos, pos + len - 1);
            }
            return len;
        }

        /// <summary>
        /// Inserts the files one after the other with one undo entry; the lengths come back in
        /// order. Labels are the caller's.
        /// </summary>
        public int[] ImportReadWaveBytes(string[] originalFilepaths, string[] wavFilepaths, bool for_effects, int startmsecs, int new_startmsecs, bool no_undo, int effects_index, List<string> labels)
        {
            // Each length goes to its file's index; a null WAV path is skipped and its length
            // stays 0.
            int[] lens = new int[originalFilepaths.Length];
            if (!no_undo)
                UndoManager.AddUndoAction(UndoActionType.Import_Audio);
            int pos = new_startmsecs >= 0 ? new_startmsecs : startmsecs;
            for (int i = 0; i < originalFilepaths.Length; i++)
            {
                if (wavFilepaths[i] == null) continue;
                // Each insert runs without its own undo entry, at pos, with -1 so that pos is
                // used.
                lens[i] = ImportReadWaveBytes(originalFilepaths[i], wavFilepaths[i], for_effects, pos, -1, true, effects_index);
                // The next file follows this one: at pos 1000 with 3000 ms, the next starts at
                // 4000. A negative pos counts as 0, matching the clamp in the single-file call.
                pos = Math.Max(0, pos) + lens[i];
            }
            return lens;
        }

        public void WriteToFile(int startMsecs, int endMsecs, string filepath)
        {
            // Writes the inclusive range in the working format.
            long b0 = BytesIndexFromMsecs(startMsecs);
            long b1 = EndBytesIndex(endMsecs);
            using (WaveFileWriter w = new WaveFileWriter(filepath, WaveFormat))
            {
                CopyBytes(w, b0, b1);
            }
        }

        public void WriteSelectionToFile(string filepath)
        {
            WriteToFile(StartMsecs, EndMsecs, filepath);
        }

        /// <summary>
        /// This viewer (of a new window) takes the selection of sourceViewer as its whole clip.
        /// </summary>
        public void EditSelectionInNewWindow(Custom4dotsWaveViewer sourceViewer)
        {
            // The temp file is registered like the other working files before the source viewer
            // writes its selection into it.
            string path = Properties.Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            Module.GeneratedTemporaryFiles.Add(path);
            sourceViewer.WriteSelectionToFile(path);
            ActiveFile = path;
            // UpdateWaveStream also reads the sizes, so only the pieces, the caret and the width
            // are set below.
            UpdateWaveStream(path);
            WaveItems.Clear();
            WaveItems.AddRange(sourceViewer.WaveItems.GetItems(sourceViewer.StartMsecs, sourceViewer.EndMsecs, 0));
            StartMsecs = 0;
            EndMsecs = 1;
            // Recomputes WaveWidth for the new length at the current zoom.
            SetSamplesPerPixel(SamplesPerPixel);
        }

        /// <summary>
        /// Deletes the converted WAVs of imported files, which nothing needs once read.
        /// </summary>
        public void DeleteNotImportantGeneratedFiles()
        {
            foreach (string f in NotImportantFiles)
            {
                try
                {
                    // The shown file is skipped, and a failed delete is ignored so the rest still
                    // go.
                    if (f != ActiveFile && File.Exists(f)) File.Delete(f);
                }
                catch
                {
                }
            }
            // Cleared afterwards, so skipped or failed files are not tried again.
            NotImportantFiles.Clear();
        }

        #endregion
    }
}
