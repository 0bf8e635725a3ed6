/*
 * Mixes audio into the open clip with one ffmpeg amix run over temporary WAV files, recorded as a
 * single undo step. The dialog only validates a position. The first static MixAudio writes the
 * selection to a temp file and passes it, with the target range, to the second. The second cuts
 * that range to another temp file, mixes the two and passes the result to the owner's
 * ExecuteCutWithArguments. Every temp path is added to Module.GeneratedTemporaryFiles as it is
 * made.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SimpleMP3Cutter.Properties;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Asks where the selection is mixed into the clip. The position must lie outside the
    /// selection.
    /// </summary>
    public partial class frmMixAudio : CustomForm
    {
        private Custom4dotsWaveViewer WaveViewer;
        public TimeUpDownControl tudMixPosition = new TimeUpDownControl();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        public frmMixAudio(Custom4dotsWaveViewer waveViewer)
        {
            WaveViewer = waveViewer;
            InitializeComponent();
            // Defaults to just after the selection, clamped to the last millisecond. For example,
            // a selection ending at 5000 in a 60000 ms clip gives 5001. A selection ending at
            // 59999 gives 59999, which lies inside the selection, so OK would reject it.
            tudMixPosition.Text = TimeUpDownControl.MsecsToString(Math.Min(WaveViewer.EndMsecs + 1, WaveViewer.MSecsLength - 1));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int pos = tudMixPosition.MSecsValue;
            // Both ends are inclusive: with a selection of 2000–5000, a position of 5000 is
            // refused and 5001 is accepted.
            if (pos >= WaveViewer.StartMsecs && pos <= WaveViewer.EndMsecs)
            {
                Module.ShowMessage("You should select the Mix Position outside the current Selection !");
                return;
            }
            if (pos > WaveViewer.MSecsLength - 1)
            {
                Module.ShowMessage("The Value exceeds Audio File Duration !");
                return;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Mixes the selection into the clip from the chosen position, for the selection's length
        /// or up to the end of the clip.
        /// </summary>
        public static void MixAudio(Custom4dotsWaveViewer waveViewer, frmMain owner, frmMixAudio frm)
        {
            string selected_cut = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            Module.GeneratedTemporaryFiles.Add(selected_cut);
            waveViewer.WriteSelectionToFile(selected_cut);
            int pos = frm.tudMixPosition.MSecsValue;
            // The range ends one selection length after pos, clamped to the clip. For example,
            // with a selection of 2000–5000, pos 8000 and a clip length of 9000, the end is
            // min(11000, 8999) = 8999, so only 999 ms of the selection is mixed in.
            MixAudio(waveViewer, owner, selected_cut, pos, Math.Min(pos + waveViewer.EndMsecs - waveViewer.StartMsecs, waveViewer.MSecsLength - 1));
        }

        /// <summary>
        /// Mixes the file into [startMsecs, endMsecs] at full level: the range keeps its length
        /// and the file is cut at its end. One MixAudio undo step restores the range.
        /// </summary>
        public static void MixAudio(Custom4dotsWaveViewer waveViewer, frmMain owner, string filepath, int startMsecs, int endMsecs)
        {
            frmLog.WriteToLog("Mix Audio", true);
            // The undo entry is registered and the list snapshotted before anything is written.
            // The snapshot is passed back only after a successful run.
            waveViewer.UndoManager.AddUndoAction(UndoActionType.MixAudio);
            List<UndoAction> lstClones = waveViewer.UndoManager.CloneUndoActions();

            string selected_cut = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            string output_file = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            Module.GeneratedTemporaryFiles.Add(selected_cut);
            Module.GeneratedTemporaryFiles.Add(output_file);

            // The output keeps the clip's rate, channels and bits, so it can replace the range as
            // it is.
            NAudio.Wave.WaveFormat wf = waveViewer.WaveFormat;
            // The first input is the clip's own range, so duration=first ties the output length to
            // it. normalize=0 stops amix from scaling the two inputs down.
            string mix_arg = " -y -i \"" + selected_cut + "\" -i \"" + filepath + "\" -filter_complex \"amix=inputs=2:duration=first:normalize=0\"";
            // For example, 16-bit, 44100 Hz stereo gives "-c:a pcm_s16le -ar 44100 -ac 2".
            mix_arg += " -c:a pcm_s" + wf.BitsPerSample + "le -ar " + wf.SampleRate + " -ac " + wf.Channels;
            mix_arg += " \"" + output_file + "\"";

            try
            {
                owner.Cursor = Cursors.WaitCursor;
                // Runs inside the try, so the wait cursor is reset even if writing the range
                // throws.
                waveViewer.WriteToFile(startMsecs, endMsecs, selected_cut);

                CutArguments Args = new CutArguments();
                Args.IsEffectsArgument = true;
                Args.ProcessWhenFinished = false;
                Args.DoNotShowProgressBar = true;
                Args.CutArgs.Add(mix_arg);
                Args.TotalMsecs = endMsecs - startMsecs;
                Args.StartMsecs = startMsecs;
                Args.EndMsecs = endMsecs;
                Args.InputFilename = selected_cut;
                Args.OutputFilenames.Add(output_file);

                // On failure the undo list is not updated, and finally still resets the cursor.
                if (owner.ExecuteCutWithArguments(Args) == false) return;
                waveViewer.UndoManager.UpdateUndoActionsForMultipleActions(lstClones);
                waveViewer.UndoManager.SetupUndoMenuItems();
            }
            finally
            {
                owner.Cursor = null;
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            Label lblPosition = new Label() { Text = TranslateHelper.Translate("Mix Position") + " :", AutoSize = true };
            lblPosition.Location = new Point(12, 18);
            this.tudMixPosition.SetBounds(120, 12, 150, 26);
            this.btnOK.Text = TranslateHelper.Translate("OK");
            this.btnOK.SetBounds(100, 55, 80, 25);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = TranslateHelper.Translate("Cancel");
            this.btnCancel.SetBounds(190, 55, 80, 25);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { lblPosition, this.tudMixPosition, this.btnOK, this.btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(285, 92);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = TranslateHelper.Translate("Mix Audio");
            this.ResumeLayout(false);
        }
    }
}
