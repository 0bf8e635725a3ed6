/*
 * Draws an overview of the whole loaded wave in a picture box, marks the part the main viewer
 * shows, and lets the user jump to or select a range of the wave. Update stops any running render
 * and starts the background worker, which draws one vertical min/max line per pixel column into a
 * bitmap and hands it to the UI thread. The worker then rebuilds the label strips in the main
 * form's overview panel. OnPaint draws the bitmap, then an orange rectangle for the visible range,
 * then the drag selection. Clicks and drags are turned into milliseconds and sent back to the main
 * viewer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public class CompleteWaveForm : PictureBox
    {
        /// <summary>
        /// The main viewer this overview summarises; it must be set before Update, or the worker
        /// returns at once and the owner form stays null.
        /// </summary>
        public Custom4dotsWaveViewer WaveFormControl;
        /// <summary>
        /// Rendered overview, also shown as Image; UpdateRectangle draws nothing until it exists.
        /// </summary>
        public Bitmap bmp;
        private frmMain _frmMainOwner;
        /// <summary>
        /// Lazily fetched from WaveFormControl.OwnerForm and cached once found.
        /// </summary>
        private frmMain frmMainOwner
        {
            get
            {
                if (_frmMainOwner == null)
                {
                    if (this.WaveFormControl != null)
                    {
                        this._frmMainOwner = this.WaveFormControl.OwnerForm;
                        return this._frmMainOwner;
                    }
                    else return null;
                }
                else return this._frmMainOwner;
            }
        }

        public BackgroundWorker bwUpdate = new BackgroundWorker();
        /// <summary>
        /// Joins file, size and pen colour into one string, so a change in any of them forces a
        /// redraw.
        /// </summary>
        private string PaintKey { get { return this.WaveFormControl.ActiveFile + this.Size + this.WaveFormControl.PenColor; } }
        /// <summary>
        /// Holds the last PaintKey fully drawn, not just a file name.
        /// </summary>
        public string PaintActiveFile = "";
        /// <summary>
        /// True from mouse down until mouse up; OnPaint shades the selection only while it is set.
        /// </summary>
        public bool SelectingWaveForm;
        private int SelectionStartX;
        private int SelectionEndX;

        public CompleteWaveForm()
        {
            this.bwUpdate.DoWork += new DoWorkEventHandler(bwUpdate_DoWork);
            this.bwUpdate.WorkerSupportsCancellation = true;
        }

        private void CompleteWaveForm_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void bwUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            if (this.WaveFormControl == null) return;
            if (this.WaveFormControl.OwnerForm == null) return;
            if (this.WaveFormControl.OwnerForm.WaveViewer == null) return;

            if (this.WaveFormControl.WaveStream == null) return;
            // Returns while the main viewer is rebuilding; the same check inside the loop stops a
            // render already under way.
            if (this.WaveFormControl.InUpdateWaveViewer) return;

            try
            {
                // The bitmap is only rebuilt when the file, the size or the colour changes. Labels
                // below are refreshed on every run.
                if (this.PaintKey != this.PaintActiveFile)
                {
                    // The control is changed on its own thread. BeginInvoke does not wait, so the
                    // worker never holds the stream's lock while waiting for the UI thread.
                    this.BeginInvoke(new MethodInvoker(delegate { this.Image = null; }));
                    // Anything else that locks the stream cannot move its position between the
                    // seek and the read below.
                    lock (this.WaveFormControl.WaveStream)
                    {
                        this.bmp = new Bitmap(this.Width, this.Height);

                        // Samples per pixel column, by integer division: 1,000,000 samples over a
                        // 500-pixel width gives 2000 samples, so each column reads 2000 ×
                        // bytesPerSample bytes.
                        int iSkip = (int)(WaveFormControl.WaveLength / WaveFormControl.bytesPerSample) / this.Width;

                        using (Graphics g2 = Graphics.FromImage(this.bmp))
                        {
                            byte[] buffer = new byte[iSkip * WaveFormControl.bytesPerSample];
                            long len = iSkip * WaveFormControl.bytesPerSample;
                            long streamlength = this.WaveFormControl.WaveStream.Length;
                            int StartIndex = 0;
                            long pos = StartIndex * len;

                            using (System.Drawing.Pen pen = new System.Drawing.Pen(this.WaveFormControl.PenColor, this.WaveFormControl.PenWidth))
                            {
                                //draw a marker for the middle = 0
                                g2.DrawLine(pen, new Point(0, this.Height / 2), new Point(this.Width, this.Height / 2));

                                // pos advances by len each column, so column x covers bytes x·len
                                // up to (x+1)·len.
                                for (float i = StartIndex; i < StartIndex + this.Width; i++)
                                {
                                    if (bwUpdate.CancellationPending)
                                    {
                                        // Leaves PaintActiveFile unchanged, so the next run
                                        // redraws from the start; the labels are not refreshed on
                                        // this path.
                                        return;
                                    }
                                    if (this.WaveFormControl.InUpdateWaveViewer) return;

                                    long intSampleEnd = (pos + len);
                                    // The last column may read fewer bytes than len; a column
                                    // starting past the end stops the loop.
                                    if (intSampleEnd > streamlength) intSampleEnd = streamlength;
                                    if (intSampleEnd < pos) break;

                                    long cnt = intSampleEnd - pos;

                                    this.WaveFormControl.WaveStream.Position = pos;
                                    this.WaveFormControl.WaveStream.Read(buffer, 0, (int)cnt);

                                    // Low and high (16 or 32 bit samples, -1..1) start at 0, so
                                    // every column's line reaches the middle.
                                    float lw, hw;
                                    Custom4dotsWaveViewer.MinMax(buffer, (int)cnt, this.WaveFormControl.WaveFormat.BitsPerSample, out lw, out hw);
                                    // Maps -1..1 onto 0..1 of the height: -1 gives 0, 0 gives 0.5.
                                    lw = (lw + 1) / 2;
                                    hw = (hw + 1) / 2;

                                    // Screen y grows downward, so a low of -1 lands on the top row
                                    // and a high of 1 on the bottom row.
                                    g2.DrawLine(pen, i - StartIndex, this.Height * lw, i - StartIndex, this.Height * hw);
                                    pos = pos + len;
                                }
                            }
                        }

                        // The bitmap is passed as an argument and shown on the UI thread, followed
                        // by a repaint.
                        this.BeginInvoke(new Action<Bitmap>(b => { this.Image = b; this.Invalidate(); }), this.bmp);
                    }

                    // Set only after the whole width is drawn, so a cancelled or early-ended run
                    // is retried.
                    this.PaintActiveFile = this.PaintKey;
                }

                SetOverviewLabels();
            }
            catch (Exception)
            {
            }

        }

        public void SetOverviewLabels()
        {
            // Invoke waits for the UI thread, so the worker returns only once the labels are
            // rebuilt.
            if (this.frmMainOwner.plOverviewLabels.InvokeRequired)
            {
                delSetOverviewLabels d = new delSetOverviewLabels(SetOverviewLabelsAction);
                this.frmMainOwner.plOverviewLabels.Invoke(d);
            }
            else
            {
                SetOverviewLabelsAction();
            }
        }

        public void SetOverviewLabelsAction()
        {
            this.frmMainOwner.plOverviewLabels.SuspendLayout();
            // The panel is emptied and refilled from the main viewer's label list on every call.
            this.frmMainOwner.plOverviewLabels.Controls.Clear();
            for (int i = 0; i < this.frmMainOwner.WaveViewer.lstLabels.Count; i++)
            {
                WaveFormLabel wfl = this.frmMainOwner.WaveViewer.lstLabels[i];
                OverviewLabel ol = new OverviewLabel(wfl, this.frmMainOwner);
                ol.lblID.Text = wfl.lblID.Text;
                // Width follows the label's duration: 30,000 ms of a 120,000 ms wave on a
                // 600-pixel overview gives 150 pixels.
                ol.Width = GetRelativePixelsFromMsecs(wfl.EndMsecs - wfl.StartMsecs);
                ol.Left = GetRelativePixelsFromMsecs(wfl.StartMsecs);
                ol.TooltipText = wfl.txtLabel.Text;
                this.frmMainOwner.plOverviewLabels.Controls.Add(ol);
            }
            this.frmMainOwner.plOverviewLabels.ResumeLayout();
        }

        private delegate void delSetOverviewLabels();

        /// <summary>
        /// Computes Width × msecs ÷ MSecsLength in decimal; a zero length or a missing owner throws
        /// and yields 0.
        /// </summary>
        public int GetRelativePixelsFromMsecs(int msecs)
        {
            try
            {
                decimal w = this.Width;
                decimal wf = msecs;
                decimal wl = this.frmMainOwner.WaveViewer.MSecsLength;
                return (int)(w * wf / wl);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Inverse of GetRelativePixelsFromMsecs: 150 pixels on a 600-pixel overview of 120,000 ms
        /// gives 30,000 ms; a zero width yields 0.
        /// </summary>
        public int GetMsecsFromRelativePixels(int pixels)
        {
            try
            {
                decimal w = this.Width;
                decimal x = pixels;
                return (int)(this.frmMainOwner.WaveViewer.MSecsLength * x / w);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Messages are pumped while waiting because the worker's Invoke and BeginInvoke calls need
        /// the UI thread; a plain wait would block both. RunWorkerAsync throws while the worker is
        /// busy, hence the wait.
        /// </summary>
        public new void Update()
        {
            this.bwUpdate.CancelAsync();
            while (this.bwUpdate.IsBusy)
            {
                Application.DoEvents();
            }
            this.bwUpdate.RunWorkerAsync();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            UpdateRectangle(pe.Graphics);
            if (this.SelectingWaveForm)
            {
                // Alpha 150 keeps the waveform visible under the selection colour.
                SolidBrush sb = new SolidBrush(Color.FromArgb(150, SimpleMP3Cutter.Properties.Settings.Default.SelectionColor));
                int x = Math.Min(this.SelectionStartX, this.SelectionEndX);
                int x2 = Math.Max(this.SelectionStartX, this.SelectionEndX);
                pe.Graphics.FillRectangle(sb, x, 0, x2 - x, this.Height);
                sb.Dispose();
            }
        }

        public void UpdateRectangle(Graphics g)
        {
            if (this.bmp == null) return;

            // The main viewer's visible span runs from the scroll value to the scroll value plus
            // the panel width, in its own pixels; both ends go through milliseconds to overview
            // pixels.
            int startXMsecs = this.frmMainOwner.WaveViewer.MSecsFromPixels(this.frmMainOwner.HScrollBar.Value);
            int endXMsecs = this.frmMainOwner.WaveViewer.MSecsFromPixels(this.frmMainOwner.fplWaveform.Width + this.frmMainOwner.HScrollBar.Value);

            int startX = GetRelativePixelsFromMsecs(startXMsecs);
            int endX = GetRelativePixelsFromMsecs(endXMsecs);
            // Pulled in so the right edge of the 2-pixel outline stays inside the control, as the
            // height is with Height − 3.
            if (endX > this.Width - 3) endX = this.Width - 3;

            Pen pRect = new Pen(Color.Orange, 2f);
            g.DrawRectangle(pRect, new Rectangle(startX, 0, endX - startX, this.Height - 3));
            pRect.Dispose();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.SelectingWaveForm = true;
            // SelectionEndX keeps its old value until the mouse moves.
            this.SelectionStartX = e.Location.X;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.SelectingWaveForm)
            {
                this.SelectionEndX = e.Location.X;
                this.Invalidate();
            }
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (this.SelectingWaveForm)
            {
                this.SelectingWaveForm = false;
                // An unchanged X counts as a click and moves the main viewer; anything else is a
                // range selection.
                if (this.SelectionStartX == e.Location.X)
                {
                    decimal px = e.X;
                    decimal waveWidth = this.WaveFormControl.WaveWidth;
                    decimal width = this.Width;
                    // Scales the click to the main viewer's width: x 100 on a 600-pixel overview
                    // of a 6000-pixel wave gives 1000.
                    int wavePixels = (int)(px * waveWidth / width); //pixels relative to waveform width

                    //set relative position from new position in overview form
                    int msecs = this.WaveFormControl.MSecsFromPixels(wavePixels);
                    this.WaveFormControl.GoTo(msecs);
                }
                else
                {
                    int s = Math.Min(this.SelectionStartX, this.SelectionEndX);
                    int e2 = Math.Max(this.SelectionStartX, this.SelectionEndX);
                    int sm = GetMsecsFromRelativePixels(s);
                    int em = GetMsecsFromRelativePixels(e2);

                    // Equal ends would make an empty selection, so nothing is selected or fitted
                    // then.
                    if (sm != em)
                    {
                        this.frmMainOwner.WaveViewer.SelectMsecs(sm, em);
                        this.frmMainOwner.WaveViewer.FitSelection();
                    }
                }
            }
        }
    }
}
