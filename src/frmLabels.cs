/*
 * Fills a grid with one row per label of the owner's wave viewer, and tags each row with its
 * WaveFormLabel so edits and ticks map back to the label objects even after rows are deleted. The
 * tick column is visible only in select mode, where every other column is read-only; in edit mode
 * only the ID column is. In edit mode, OK writes the rows back, removes dropped labels from the
 * flow panel and from lstLabels, and redraws the wave views.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Lists the labels of a window. In edit mode their caption, start, end and output file name
    /// can be changed and labels removed, all applied on OK. In select mode labels are ticked, and
    /// OK gives their indexes in lstLabels in SelectedLabels.
    /// </summary>
    public partial class frmLabels : CustomForm
    {
        public List<int> SelectedLabels = new List<int>();
        private frmMain frmMainOwner;
        private bool SelectMode;
        internal DataGridView dgLabels = new DataGridView();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();
        private Button btnDelete = new Button();

        public frmLabels(frmMain owner, bool selectMode, List<int> preselected)
        {
            frmMainOwner = owner;
            SelectMode = selectMode;
            InitializeComponent();

            for (int i = 0; i < owner.WaveViewer.lstLabels.Count; i++)
            {
                WaveFormLabel wfl = owner.WaveViewer.lstLabels[i];
                // This cell order fixes the indexes btnOK_Click reads: 0 tick, 2 start, 3 end, 4
                // text, 5 output name.
                int r = dgLabels.Rows.Add(preselected.Contains(i), wfl.lblID.Text, TimeUpDownControl.MsecsToString(wfl.StartMsecs),
                    TimeUpDownControl.MsecsToString(wfl.EndMsecs), wfl.txtLabel.Text, wfl.OutputFilenameWithoutExtension);
                dgLabels.Rows[r].Tag = wfl;
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Deleting only removes the grid row; the label leaves the viewer on OK, and Cancel
            // keeps it.
            if (dgLabels.CurrentRow == null) return;
            if (Module.ShowQuestionDialog(TranslateHelper.Translate("Delete Label. Are you sure ?"), TranslateHelper.Translate("Delete Label")) == DialogResult.Yes)
            {
                dgLabels.Rows.Remove(dgLabels.CurrentRow);
            }
        }

        /// <summary>
        /// Select mode keeps the ticked indexes. Edit mode checks every row's times first and
        /// changes nothing while one is wrong; then it applies the rows and drops removed labels.
        /// </summary>
        internal void btnOK_Click(object sender, EventArgs e)
        {
            if (SelectMode)
            {
                SelectedLabels.Clear();
                foreach (DataGridViewRow row in dgLabels.Rows)
                {
                    // Each index is looked up in lstLabels from the row's tag, not taken from the
                    // row's position, since deleted rows shift positions.
                    if ((bool)row.Cells[0].Value) SelectedLabels.Add(frmMainOwner.WaveViewer.lstLabels.IndexOf((WaveFormLabel)row.Tag));
                }
                DialogResult = DialogResult.OK;
                return;
            }

            List<int[]> times = new List<int[]>();
            foreach (DataGridViewRow row in dgLabels.Rows)
            {
                int s, en;
                try
                {
                    // Any value StringToMsecs rejects, or an empty cell, stops the whole OK before
                    // any label is changed.
                    s = TimeUpDownControl.StringToMsecs(row.Cells[2].Value.ToString());
                    en = TimeUpDownControl.StringToMsecs(row.Cells[3].Value.ToString());
                }
                catch
                {
                    Module.ShowMessage("Please insert valid Start and End Time Values !");
                    return;
                }
                // For example, a start and an end of 5000 ms are both refused; the end must exceed
                // the start by at least 1 ms.
                if (s >= en)
                {
                    Module.ShowMessage("Start Time should be less than End Time !");
                    return;
                }
                times.Add(new int[] { s, en });
            }

            List<WaveFormLabel> kept = new List<WaveFormLabel>();
            for (int i = 0; i < dgLabels.Rows.Count; i++)
            {
                WaveFormLabel wfl = (WaveFormLabel)dgLabels.Rows[i].Tag;
                // times[i] belongs to row i, because both loops walk the same rows in the same
                // order and no row is removed between them.
                wfl.StartMsecs = times[i][0];
                wfl.EndMsecs = times[i][1];
                wfl.txtLabel.Text = Convert.ToString(dgLabels.Rows[i].Cells[4].Value);
                wfl.OutputFilenameWithoutExtension = Convert.ToString(dgLabels.Rows[i].Cells[5].Value);
                kept.Add(wfl);
            }
            foreach (WaveFormLabel wfl in frmMainOwner.WaveViewer.lstLabels)
            {
                // Removed labels are taken off the flow panel before lstLabels drops them, since
                // this loop finds them through lstLabels.
                if (!kept.Contains(wfl)) frmMainOwner.fplLabels.Controls.Remove(wfl);
            }
            frmMainOwner.WaveViewer.lstLabels.RemoveAll(w => !kept.Contains(w));

            frmMainOwner.SetupWaveFormHeight();
            frmMainOwner.WaveViewer.UpdateLabels(null);
            frmMainOwner.WaveViewer.UpdateWaveViewer();
            frmMainOwner.CompleteWaveForm.Update();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.dgLabels.AllowUserToAddRows = false;
            this.dgLabels.AllowUserToDeleteRows = false;
            this.dgLabels.RowHeadersVisible = false;
            this.dgLabels.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgLabels.Dock = DockStyle.Fill;
            this.dgLabels.Columns.Add(new DataGridViewCheckBoxColumn() { HeaderText = "", Visible = SelectMode, FillWeight = 20 });
            this.dgLabels.Columns.Add("ID", TranslateHelper.Translate("ID"));
            this.dgLabels.Columns.Add("Start", TranslateHelper.Translate("Start"));
            this.dgLabels.Columns.Add("End", TranslateHelper.Translate("End"));
            this.dgLabels.Columns.Add("Text", TranslateHelper.Translate("Text"));
            this.dgLabels.Columns.Add("Output", TranslateHelper.Translate("Output Filename (without Extension)"));
            this.dgLabels.Columns[1].FillWeight = 20;
            for (int i = 1; i < this.dgLabels.Columns.Count; i++)
            {
                this.dgLabels.Columns[i].ReadOnly = SelectMode || i == 1;
            }

            Panel plButtons = new Panel() { Dock = DockStyle.Bottom, Size = new Size(600, 40) };
            this.btnOK.Text = TranslateHelper.Translate("OK");
            this.btnOK.SetBounds(420, 8, 80, 25);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = TranslateHelper.Translate("Cancel");
            this.btnCancel.SetBounds(510, 8, 80, 25);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnDelete.Text = TranslateHelper.Translate("Delete Label");
            this.btnDelete.SetBounds(8, 8, 120, 25);
            this.btnDelete.Visible = !SelectMode;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            plButtons.Controls.AddRange(new Control[] { this.btnOK, this.btnCancel, this.btnDelete });
            this.btnOK.Anchor = this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            this.Controls.Add(this.dgLabels);
            this.Controls.Add(plButtons);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(600, 320);
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = TranslateHelper.Translate("Labels");
            this.ResumeLayout(false);
        }
    }
}
