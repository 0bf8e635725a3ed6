/*
 * Shows a time dialog prefilled with the start of the selection, or of the active label, and hands
 * the typed time back through NewMsecs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Asks where the selection's audio (or the active label's, with moveLabel) is to start.
    /// </summary>
    public partial class frmMoveSelection : CustomForm
    {
        public int NewMsecs = 0;
        private TimeUpDownControl mskNewStart = new TimeUpDownControl();

        public frmMoveSelection(Custom4dotsWaveViewer waveViewer, bool moveLabel)
        {
            Text = TranslateHelper.Translate(moveLabel ? "Move Label to" : "Move");
            // With moveLabel, WaveFormLabel.ActiveWaveFormLabel must be set, or this line throws.
            mskNewStart.Text = TimeUpDownControl.MsecsToString(moveLabel ? WaveFormLabel.ActiveWaveFormLabel.StartMsecs : waveViewer.StartMsecs);
            frmGoToMsec.InitializeDialog(this, mskNewStart);
            FormClosing += new FormClosingEventHandler(frmMoveSelection_FormClosing);
        }

        private void frmMoveSelection_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Read on every close, Cancel included, so callers must check DialogResult before
            // using NewMsecs.
            NewMsecs = mskNewStart.MSecsValue;
        }
    }
}
