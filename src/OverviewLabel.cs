/*
 * Draws one clickable, draggable bar for a waveform segment, tied to a WaveFormLabel whose
 * StartMsecs and EndMsecs it uses. Hovering highlights the bar and shows a tooltip. Clicking
 * selects the segment in the main form's WaveViewer and zooms to it. Dragging one bar onto another
 * asks the WaveViewer to move the dragged segment before or after the target, after which both
 * wave views are refreshed. Click and hover events on the inner lblID go to the same handlers as
 * the bar's own.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace SimpleMP3Cutter
{
    public class OverviewLabel : System.Windows.Forms.UserControl
    {
        public WaveFormLabel OwnerWaveFormLabel;
        private frmMain frmMainOwner;

        /// <summary>
        /// Text shown by MouseEnter; empty until a caller sets it.
        /// </summary>
        public string TooltipText = "";

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Label lblID;

        public bool OverviewMouseDown;

        public OverviewLabel(WaveFormLabel wlbl, frmMain _frmMainOwner)
		{
            this.InitializeComponent();

            OwnerWaveFormLabel = wlbl;
            frmMainOwner = _frmMainOwner;
		}

        private void OverviewLabel_MouseEnter(object sender, EventArgs e)
        {
            // The tooltip is shown and the bar turned yellow only when it is not yellow already.
            // The tooltip sits 12 pixels right of and below the bar's bottom-left corner inside
            // plOverviewLabels and hides after 1500 ms.
            if (this.BackColor.ToArgb() != System.Drawing.Color.Yellow.ToArgb())
            {
                frmMainOwner.toolTip1.Show(TooltipText, frmMainOwner.plOverviewLabels, this.Left + 12, this.Bottom + 12, 1500);
                this.BackColor = Color.Yellow;
            }
        }

        private void OverviewLabel_Resize(object sender, EventArgs e)
        {
            // Keeps lblID horizontally centred: on a 137-pixel bar a 21-pixel label gets Left = 68
            // - 10 = 58.
            lblID.Left = this.Width / 2 - lblID.Width / 2;
        }

        private void OverviewLabel_Click(object sender, EventArgs e)
        {
            // Ignored while CompleteWaveForm reports a selection in progress; otherwise the
            // segment's range is selected, the view is fitted to it and the range is applied again
            // afterwards.
            if (!frmMainOwner.CompleteWaveForm.SelectingWaveForm)
            {
                frmMainOwner.WaveViewer.SelectMsecs(OwnerWaveFormLabel.StartMsecs, OwnerWaveFormLabel.EndMsecs);
                frmMainOwner.WaveViewer.SelectMsecs(OwnerWaveFormLabel.StartMsecs, OwnerWaveFormLabel.EndMsecs);
                frmMainOwner.WaveViewer.FitSelection();
                frmMainOwner.WaveViewer.SelectMsecs(OwnerWaveFormLabel.StartMsecs, OwnerWaveFormLabel.EndMsecs);
            }
        }

        private void OverviewLabel_MouseLeave(object sender, EventArgs e)
        {
            // Restores the resting colour that InitializeComponent sets.
            this.BackColor = Color.FromArgb(255, 192, 128);
        }

        private void OverviewLabel_DragEnter(object sender, DragEventArgs e)
        {
            // Only another OverviewLabel is accepted as a drop, and only as a copy.
            if (e.Data.GetDataPresent(typeof(OverviewLabel)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void OverviewLabel_DragDrop(object sender, DragEventArgs e)
        {
            OverviewLabel owl = (OverviewLabel)(e.Data.GetData(typeof(OverviewLabel)));

            // Segment ranges are inclusive, so adjacency means End + 1 == Start. With Ctrl the
            // dropped segment goes right after this one; without Ctrl right before it. MoveMsecs
            // takes the start in the clip after the move, where a segment from before this is gone.
            int len = owl.OwnerWaveFormLabel.StartMsecs < OwnerWaveFormLabel.StartMsecs ? owl.OwnerWaveFormLabel.EndMsecs - owl.OwnerWaveFormLabel.StartMsecs + 1 : 0;
            // Example: dragging segment 0 to 999 onto target 2000 to 2999 gives len 1000. With
            // Ctrl it moves to start 3000 - 1000 = 2000, right after the target; without Ctrl it
            // moves to 2000 - 1000 = 1000, right before it. A dragged segment that lies after the
            // target gives len 0.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (OwnerWaveFormLabel.EndMsecs != owl.OwnerWaveFormLabel.StartMsecs - 1)
                {
                    frmMainOwner.WaveViewer.MoveMsecs(owl.OwnerWaveFormLabel.StartMsecs, owl.OwnerWaveFormLabel.EndMsecs, OwnerWaveFormLabel.EndMsecs + 1 - len);
                }
                else
                {
                    // An already adjacent drop only shows a message and returns before the refresh
                    // below.
                    Module.ShowMessage("The label is already after this position !");
                    return;
                }
            }
            else
            {
                if (OwnerWaveFormLabel.StartMsecs != owl.OwnerWaveFormLabel.EndMsecs + 1)
                {
                    frmMainOwner.WaveViewer.MoveMsecs(owl.OwnerWaveFormLabel.StartMsecs, owl.OwnerWaveFormLabel.EndMsecs, OwnerWaveFormLabel.StartMsecs - len);
                }
                else
                {
                    Module.ShowMessage("The label is already before this position !");
                    return;
                }
            }

            // Both views are redrawn only after a move has been requested.
            frmMainOwner.WaveViewer.UpdateWaveViewer();
            frmMainOwner.CompleteWaveForm.Update();
        }

        private void OverviewLabel_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void OverviewLabel_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void OverviewLabel_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Any move with the left button held starts a drag that carries this bar as data;
                // lblID has no MouseMove handler, so a drag starts only on the bar's own surface.
                this.DoDragDrop(this, DragDropEffects.Copy | DragDropEffects.Move);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

		/// <summary>
		/// Builds the bar as a 137 by 14 peach panel holding the lblID badge, enables it as a drop
		/// target and wires the handlers above; lblID forwards only Click, MouseEnter and
		/// MouseLeave.
		/// </summary>
		private void InitializeComponent()
        {
            this.lblID = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            //	lblID
            //	
            this.lblID.AutoSize = true;
            this.lblID.BackColor = System.Drawing.Color.LightSkyBlue;
            this.lblID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblID.Location = new System.Drawing.Point(36, -1);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(21, 15);
            this.lblID.TabIndex = 0;
            this.lblID.Text = "12";
            this.lblID.Click += new System.EventHandler(this.OverviewLabel_Click);
            this.lblID.MouseEnter += new System.EventHandler(this.OverviewLabel_MouseEnter);
            this.lblID.MouseLeave += new System.EventHandler(this.OverviewLabel_MouseLeave);
            //
            //	OverviewLabel
            //
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lblID);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "OverviewLabel";
            this.Size = new System.Drawing.Size(137, 14);
            this.Click += new System.EventHandler(this.OverviewLabel_Click);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OverviewLabel_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.OverviewLabel_DragEnter);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OverviewLabel_MouseDown);
            this.MouseEnter += new System.EventHandler(this.OverviewLabel_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.OverviewLabel_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OverviewLabel_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OverviewLabel_MouseUp);
            this.Resize += new System.EventHandler(this.OverviewLabel_Resize);

            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
