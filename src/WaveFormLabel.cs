using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// One label in the strip under the waveform (frmMain.fplLabels): a named range with its number
    /// and an editable caption. Clicking it selects its range; dragging its number moves it along
    /// the strip.
    /// </summary>
    public partial class WaveFormLabel : UserControl
    {
        /// <summary>
        /// The label being dragged by its number; fplLabels_MouseMove moves it while HandleMoveDown.
        /// </summary>
        public static WaveFormLabel ActiveMoveLabel = null;
        /// <summary>
        /// The label clicked last, which Move Label acts on.
        /// </summary>
        public static WaveFormLabel ActiveWaveFormLabel = null;
        public int StartMsecs = 0;
        public int EndMsecs = 0;
        public Label lblID = new Label();
        public TextBox txtLabel = new TextBox();
        /// <summary>
        /// Tags of this label's output ("tagname", "tagvalue"); null uses the window's metadata.
        /// </summary>
        public System.Data.DataTable dtMetadata = null;
        public string OutputFilenameWithoutExtension = "";
        public string AlbumArtImageFile = "";
        public bool HandleMoveDown = false;
        private int MoveStartLeft = 0;

        public WaveFormLabel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A new control holding the same range, number, caption and output settings, not shown
        /// anywhere.
        /// </summary>
        public WaveFormLabel Clone()
        {
            WaveFormLabel wfl = new WaveFormLabel();
            wfl.StartMsecs = StartMsecs;
            wfl.EndMsecs = EndMsecs;
            wfl.lblID.Text = lblID.Text;
            wfl.txtLabel.Text = txtLabel.Text;
            wfl.dtMetadata = dtMetadata == null ? null : dtMetadata.Copy();
            wfl.OutputFilenameWithoutExtension = OutputFilenameWithoutExtension;
            wfl.AlbumArtImageFile = AlbumArtImageFile;
            wfl.Size = Size;
            return wfl;
        }

        private Custom4dotsWaveViewer WaveViewer
        {
            get { return (FindForm() as frmMain).WaveViewer; }
        }

        private void WaveFormLabel_Click(object sender, EventArgs e)
        {
            ActiveWaveFormLabel = this;
            WaveViewer.SelectMsecs(StartMsecs, EndMsecs);
        }

        private void lblID_MouseDown(object sender, MouseEventArgs e)
        {
            ActiveMoveLabel = this;
            HandleMoveDown = true;
            MoveStartLeft = Left;
        }

        private void lblID_MouseMove(object sender, MouseEventArgs e)
        {
            // The number keeps the mouse while its button is down, so it moves the label as
            // fplLabels_MouseMove does: centred on the pointer.
            if (HandleMoveDown)
                Left = Parent.PointToClient(Control.MousePosition).X - Width / 2;
        }

        private void lblID_MouseUp(object sender, MouseEventArgs e)
        {
            if (!HandleMoveDown) return;
            HandleMoveDown = false;
            if (Left == MoveStartLeft) return;
            // The range keeps its length and moves by the pixels the control was dragged.
            int len = EndMsecs - StartMsecs;
            int start = WaveViewer.MSecsFromPixels(WaveViewer.PixelsFromMSecs(StartMsecs) + Left - MoveStartLeft);
            StartMsecs = Math.Max(0, Math.Min(start, WaveViewer.MSecsLength - 1 - len));
            EndMsecs = StartMsecs + len;
            WaveViewer.UpdateLabels(this);
            WaveViewer.OwnerForm.CompleteWaveForm.Update();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblID.Width = 24;
            this.lblID.TextAlign = ContentAlignment.MiddleCenter;
            this.lblID.BackColor = Color.LightSkyBlue;
            this.lblID.BorderStyle = BorderStyle.FixedSingle;
            this.lblID.Cursor = Cursors.SizeWE;
            this.lblID.Dock = DockStyle.Left;
            this.lblID.Click += new EventHandler(this.WaveFormLabel_Click);
            this.lblID.MouseDown += new MouseEventHandler(this.lblID_MouseDown);
            this.lblID.MouseMove += new MouseEventHandler(this.lblID_MouseMove);
            this.lblID.MouseUp += new MouseEventHandler(this.lblID_MouseUp);
            this.txtLabel.BorderStyle = BorderStyle.None;
            this.txtLabel.Dock = DockStyle.Fill;
            this.txtLabel.BackColor = Color.FromArgb(255, 192, 128);
            this.txtLabel.Click += new EventHandler(this.WaveFormLabel_Click);
            this.BackColor = Color.FromArgb(255, 192, 128);
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.txtLabel);
            this.Controls.Add(this.lblID);
            this.Click += new EventHandler(this.WaveFormLabel_Click);
            this.Name = "WaveFormLabel";
            this.Size = new Size(137, 20);
            this.ResumeLayout(false);
        }
    }
}
