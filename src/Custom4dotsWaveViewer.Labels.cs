using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class Custom4dotsWaveViewer
    {
        /// <summary>
        /// Places every label of lstLabels under its range in fplLabels, for the current zoom and
        /// scroll position. A label out of view is hidden; one partly in view is cut at the edge.
        /// </summary>
        public void UpdateLabels(object sender)
        {
            if (OwnerForm == null) return;

            int w = OwnerForm.fplLabels.Width;
            foreach (WaveFormLabel wfl in lstLabels)
            {
                int x1 = PixelsFromMSecs(wfl.StartMsecs) - OwnerForm.HScrollBar.Value;
                int x2 = PixelsFromMSecs(wfl.EndMsecs) - OwnerForm.HScrollBar.Value;
                wfl.Visible = x2 >= 0 && x1 <= w;
                x1 = Math.Max(x1, -1);
                x2 = Math.Min(x2, w + 1);
                wfl.SetBounds(x1, 0, Math.Max(x2 - x1, 1), OwnerForm.fplLabels.Height);
            }
        }

        /// <summary>
        /// Adds a label over the current selection.
        /// </summary>
        public void AddLabel()
        {
            // End == Start + 1 is a caret, not a selection.
            if (EndMsecs - StartMsecs <= 1)
            {
                Module.ShowMessage("Please make a selection first !");
                return;
            }
            AddLabel(StartMsecs, EndMsecs, "", "");
        }

        /// <summary>
        /// Adds a label numbered after the last one and shows the labels strip.
        /// </summary>
        public void AddLabel(int startMsecs, int endMsecs, string caption, string outputFilename)
        {
            WaveFormLabel wfl = new WaveFormLabel();
            wfl.StartMsecs = startMsecs;
            wfl.EndMsecs = endMsecs;
            wfl.lblID.Text = (++MaxLabelID).ToString();
            wfl.txtLabel.Text = caption;
            wfl.OutputFilenameWithoutExtension = outputFilename ?? "";
            lstLabels.Add(wfl);
            OwnerForm.fplLabels.Controls.Add(wfl);
            OwnerForm.SetupWaveFormHeight();
            UpdateLabels(wfl);
        }

        /// <summary>
        /// Shifts every label start, label end and bookmark at or after msecs by delta. An edit
        /// that removes [s, e] calls it with (e + 1, -(e - s + 1)); one that inserts n msecs at s
        /// with (s, n).
        /// </summary>
        public void AddLabelMsecs(int msecs, int delta)
        {
            foreach (WaveFormLabel wfl in lstLabels)
            {
                if (wfl.StartMsecs >= msecs) wfl.StartMsecs += delta;
                if (wfl.EndMsecs >= msecs) wfl.EndMsecs += delta;
            }
            foreach (Bookmark b in lstBookmarks)
            {
                if (b.Msecs >= msecs) b.Msecs += delta;
            }
            UpdateLabels(null);
        }

        /// <summary>
        /// After an effect changed [startMsecs, oldEndMsecs] to end at newEndMsecs: labels ending
        /// at or after the old end, and those after it, follow the new length.
        /// </summary>
        public void MoveEffectLabelMsecs(int startMsecs, int oldEndMsecs, int newEndMsecs)
        {
            AddLabelMsecs(oldEndMsecs, newEndMsecs - oldEndMsecs);
        }
    }
}
