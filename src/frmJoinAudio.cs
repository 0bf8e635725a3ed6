/*
 * Collects audio files in a DataTable bound to a read-only grid. A toolbar adds files, a folder or
 * a playlist, removes rows and moves the current row, and a panel sorts by file or metadata
 * fields. Besides the shown strings, each row keeps its FFMPEGInfo2 and metadata objects. The
 * totals label is recomputed from the stored durations after every add or removal. OK builds the
 * file and label lists from the rows in their current order and then acts by mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// A list of audio files in dt, one row per file, kept in the order they are joined. Normal
    /// mode only fills the list and labels for the caller; JoinExplicit opens the first file as
    /// the window's document and appends the others; ImportMix mixes each file into the
    /// selection. The last two do the whole job on OK.
    /// </summary>
    public partial class frmJoinAudio : CustomForm
    {
        public enum JoinAudioModeEnum { Normal, JoinExplicit, ImportMix }
        /// <summary>
        /// The columns are added in the constructor before InitializeComponent binds the grid, and
        /// their order matches the values AddFile passes to Rows.Add.
        /// </summary>
        public System.Data.DataTable dt = new System.Data.DataTable();
        /// <summary>
        /// Filled by OK with one name per row; in Normal mode it is set to null when the labels box
        /// is unticked.
        /// </summary>
        public List<string> labels = new List<string>();

        private Custom4dotsWaveViewer WaveViewer;
        private JoinAudioModeEnum Mode;
        internal DataGridView dgFiles = new DataGridView();
        internal ComboBox cmbSort = new ComboBox();
        internal CheckBox chkSortDescending = new CheckBox();
        internal CheckBox chkAddLabels = new CheckBox();
        internal Label lblTotal = new Label();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        /// <summary>
        /// AudioSorter's modes, in cmbSort's order.
        /// </summary>
        private static string[] SortModes = { "f:filename", "f:filepath", "f:duration", "f:size", "f:bitrate", "f:rate", "f:channels", "f:encoder", "f:cdate", "f:lmdate", "m:title", "m:artist", "m:album", "m:track", "m:genre", "m:date" };
        /// <summary>
        /// Must stay parallel to SortModes: cmbSort is filled from this array, and btnSort_Click
        /// uses its selected index to pick the mode.
        /// </summary>
        private static string[] SortTexts = { "Filename", "Filepath", "Duration", "Size", "Bitrate", "Sampling Rate", "Channels", "Encoder", "Creation Date", "Last Modification Date", "Title", "Artist", "Album", "Track", "Genre", "Date" };

        public frmJoinAudio(Custom4dotsWaveViewer waveViewer, JoinAudioModeEnum mode)
        {
            WaveViewer = waveViewer;
            Mode = mode;
            dt.Columns.Add("fullpath");
            dt.Columns.Add("filename");
            dt.Columns.Add("duration");
            dt.Columns.Add("format");
            dt.Columns.Add("rate");
            dt.Columns.Add("channels");
            dt.Columns.Add("bitrate");
            dt.Columns.Add("videoinfo", typeof(object));
            dt.Columns.Add("metadata", typeof(object));
            // Mode must be set before this call, because InitializeComponent reads it for the
            // title and for showing the labels check box.
            InitializeComponent();
        }

        /// <summary>
        /// Adds a row for the file. A file with no duration is not audio: FFMPEGInfo has already
        /// said so, and the file is left out.
        /// </summary>
        public void AddFile(string filepath)
        {
            FFMPEGInfo2 fi = new FFMPEGInfo2(filepath);
            if (fi.DurationMsecs == 0) return;
            List<Metadata> metadata = new FFMpegMetadata(filepath, WaveViewer.OwnerForm).Metadata;
            dt.Rows.Add(filepath, Path.GetFileName(filepath), fi.DurationStr, fi.AudioEncoder, fi.AudioSamplingRate, fi.AudioChannels, fi.AudioBitRate, fi, metadata);
            UpdateTotals();
        }

        private void UpdateTotals()
        {
            int msecs = 0;
            // Sums the durations kept in each row's FFMPEGInfo2, not the shown text; with no rows
            // the total is 0.
            foreach (DataRow dr in dt.Rows) msecs += ((FFMPEGInfo2)dr["videoinfo"]).DurationMsecs;
            lblTotal.Text = TranslateHelper.Translate("Total Files") + " : " + dt.Rows.Count + "     " + TranslateHelper.Translate("Total Length") + " : " + TimeUpDownControl.MsecsToString(msecs);
        }

        private void tsbAddFiles_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog() { Filter = Module.OpenFilesFilter, Multiselect = true };
            if (ofd.ShowDialog(this) != DialogResult.OK) return;
            foreach (string f in ofd.FileNames) AddFile(f);
        }

        /// <summary>
        /// Adds the folder's media files, without its subfolders, in name order.
        /// </summary>
        internal void AddFolder(string folder)
        {
            string[] files = Directory.GetFiles(folder);
            Array.Sort(files);
            foreach (string f in files)
            {
                // The extension is looked up as "*.ext;" inside the accepted pattern, so a pattern
                // entry only matches when it is followed by a semicolon.
                if (Module.AcceptableMediaInputPattern.IndexOf("*" + Path.GetExtension(f).ToLower() + ";") >= 0) AddFile(f);
            }
        }

        private void tsbAddFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog(this) == DialogResult.OK) AddFolder(fbd.SelectedPath);
        }

        private void tsbImportList_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog() { Filter = "Playlists (*.m3u;*.m3u8;*.pls;*.xspf;*.asx)|*.m3u;*.m3u8;*.pls;*.xspf;*.asx|" + TranslateHelper.Translate("All Files") + " (*.*)|*.*" };
            if (ofd.ShowDialog(this) == DialogResult.OK) ImportListHelper.ImportList(ofd.FileName, this);
        }

        private void tsbRemove_Click(object sender, EventArgs e)
        {
            List<DataRow> rows = new List<DataRow>();
            // The rows are gathered before any is removed, so removing from dt cannot shift the
            // selected grid indexes that are still to be read.
            foreach (DataGridViewRow r in dgFiles.SelectedRows) rows.Add(dt.Rows[r.Index]);
            foreach (DataRow dr in rows) dt.Rows.Remove(dr);
            UpdateTotals();
        }

        /// <summary>
        /// Swaps the current row with its neighbour (-1 up, +1 down) and follows it.
        /// </summary>
        internal void MoveRow(int index, int step)
        {
            // For example, index 2 with step -1 swaps rows 2 and 1; at index 0 with step -1, other
            // is -1 and nothing happens.
            int other = index + step;
            if (index < 0 || other < 0 || other >= dt.Rows.Count) return;
            // Swapping ItemArray swaps the values, so both DataRow objects keep their places in
            // dt.
            object[] items = dt.Rows[index].ItemArray;
            dt.Rows[index].ItemArray = dt.Rows[other].ItemArray;
            dt.Rows[other].ItemArray = items;
            if (dgFiles.Rows.Count > other) dgFiles.CurrentCell = dgFiles.Rows[other].Cells[0];
        }

        internal void btnSort_Click(object sender, EventArgs e)
        {
            // Sorting returns a new table, so the grid is rebound to it; later adds and OK use the
            // sorted table.
            dt = AudioSorter.SortAudioDataTable(dt, SortModes[cmbSort.SelectedIndex], chkSortDescending.Checked);
            dgFiles.DataSource = dt;
        }

        /// <summary>
        /// An empty list joins nothing. Labels are named after the files.
        /// </summary>
        internal void btnOK_Click(object sender, EventArgs e)
        {
            if (dt.Rows.Count == 0)
            {
                Module.ShowMessage("Please open a Media File first !");
                return;
            }
            List<string> files = new List<string>();
            labels.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                files.Add(dr["fullpath"].ToString());
                labels.Add(Path.GetFileNameWithoutExtension(dr["fullpath"].ToString()));
            }
            frmMain owner = WaveViewer.OwnerForm;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // In Normal mode the rows themselves are the result, and only the label choice is
                // applied here.
                if (Mode == JoinAudioModeEnum.Normal)
                {
                    if (!chkAddLabels.Checked) labels = null;
                }
                else if (Mode == JoinAudioModeEnum.JoinExplicit)
                {
                    // The first file becomes the document, so right after it opens the window's
                    // length is that file's length, and its label spans 0 to that length.
                    owner.AddFile(files[0]);
                    int firstMsecs = WaveViewer.MSecsLength;
                    WaveViewer.AddLabel(0, firstMsecs, labels[0], "");
                    if (files.Count > 1)
                    {
                        // The other files are passed with the current length as both positions,
                        // and with labels[1] onward as their labels.
                        owner.ImportFiles(files.GetRange(1, files.Count - 1).ToArray(), false, WaveViewer.MSecsLength, WaveViewer.MSecsLength, -1, true, labels.GetRange(1, labels.Count - 1));
                        // The import moves the end of a label that ends where it inserts: the first
                        // file's label keeps that file alone, as the imported files' labels do.
                        WaveViewer.lstLabels[0].EndMsecs = firstMsecs;
                        WaveViewer.UpdateLabels(null);
                    }
                    WaveViewer.SelectMsecs(0, 1);
                }
                else
                {
                    // With only a caret each file is mixed from it for its own length, as Import
                    // and Mix with Selection does.
                    int start = WaveViewer.StartMsecs;
                    // The selection is read once, so every file is mixed over the same start even
                    // though each mix changes the wave.
                    int end = WaveViewer.EndMsecs;
                    WaveViewer.UndoManager.AddUndoAction(UndoActionType.MixAudio);
                    // The undo actions are cloned after the MixAudio action is added and before
                    // any mix, and the clones are handed to UpdateUndoActionsForMultipleActions
                    // once all mixes are done.
                    List<UndoAction> lstClones = WaveViewer.UndoManager.CloneUndoActions();
                    foreach (DataRow dr in dt.Rows)
                    {
                        // A selection wider than 1 ms is used as it is. With only a caret at 10000
                        // in a 60000 ms wave, a 30000 ms file mixes to 40000 and an 80000 ms file
                        // to 59999.
                        int mixend = end - start > 1 ? end : Math.Min(start + ((FFMPEGInfo2)dr["videoinfo"]).DurationMsecs, WaveViewer.MSecsLength - 1);
                        frmMixAudio.MixAudio(WaveViewer, owner, dr["fullpath"].ToString(), start, mixend);
                    }
                    WaveViewer.UndoManager.UpdateUndoActionsForMultipleActions(lstClones);
                    WaveViewer.UndoManager.SetupUndoMenuItems();
                }
            }
            finally
            {
                // The cursor is reset even when a step throws; in that case DialogResult is never
                // set and the dialog stays open.
                this.Cursor = null;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Builds the toolbar, grid and bottom panel in code. The grid shows only the text columns,
        /// so the object columns stay hidden, and Move Up and Move Down act only when there is a
        /// current row.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            ToolStrip toolStrip1 = new ToolStrip() { ImageScalingSize = new Size(24, 24) };
            toolStrip1.Items.Add(new ToolStripButton(TranslateHelper.Translate("Add Files"), Properties.Resources.add1, tsbAddFiles_Click));
            toolStrip1.Items.Add(new ToolStripButton(TranslateHelper.Translate("Add Folder"), Properties.Resources.folder_add, tsbAddFolder_Click));
            toolStrip1.Items.Add(new ToolStripButton(TranslateHelper.Translate("Import List"), Properties.Resources.import1, tsbImportList_Click));
            toolStrip1.Items.Add(new ToolStripButton(TranslateHelper.Translate("Remove"), Properties.Resources.delete1, tsbRemove_Click));
            toolStrip1.Items.Add(new ToolStripButton(TranslateHelper.Translate("Move Up"), Properties.Resources.arrow_up_green, delegate { if (dgFiles.CurrentRow != null) MoveRow(dgFiles.CurrentRow.Index, -1); }));
            toolStrip1.Items.Add(new ToolStripButton(TranslateHelper.Translate("Move Down"), Properties.Resources.arrow_down_green, delegate { if (dgFiles.CurrentRow != null) MoveRow(dgFiles.CurrentRow.Index, 1); }));

            this.dgFiles.AutoGenerateColumns = false;
            this.dgFiles.AllowUserToAddRows = false;
            this.dgFiles.AllowUserToDeleteRows = false;
            this.dgFiles.ReadOnly = true;
            this.dgFiles.RowHeadersVisible = false;
            this.dgFiles.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgFiles.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgFiles.Dock = DockStyle.Fill;
            string[] columns = { "filename", "duration", "format", "rate", "channels", "bitrate" };
            string[] headers = { "Filename", "Duration", "Format", "Sampling Rate", "Channels", "Bitrate" };
            for (int i = 0; i < columns.Length; i++)
            {
                this.dgFiles.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = columns[i], HeaderText = TranslateHelper.Translate(headers[i]), FillWeight = i == 0 ? 250 : 80 });
            }
            this.dgFiles.DataSource = dt;

            Panel plBottom = new Panel() { Dock = DockStyle.Bottom, Height = 75 };
            this.lblTotal.SetBounds(8, 8, 400, 20);
            this.cmbSort.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (string s in SortTexts) this.cmbSort.Items.Add(TranslateHelper.Translate(s));
            this.cmbSort.SelectedIndex = 0;
            this.cmbSort.SetBounds(8, 40, 160, 25);
            this.chkSortDescending.Text = TranslateHelper.Translate("Descending");
            this.chkSortDescending.SetBounds(175, 40, 100, 25);
            Button btnSort = new Button() { Text = TranslateHelper.Translate("Sort") };
            btnSort.SetBounds(280, 40, 70, 25);
            btnSort.Click += new EventHandler(this.btnSort_Click);
            this.chkAddLabels.Text = TranslateHelper.Translate("Add a Label for each File");
            this.chkAddLabels.Checked = true;
            this.chkAddLabels.Visible = Mode == JoinAudioModeEnum.Normal;
            this.chkAddLabels.SetBounds(420, 8, 250, 20);
            this.btnOK.Text = TranslateHelper.Translate("OK");
            this.btnOK.SetBounds(510, 40, 80, 25);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = TranslateHelper.Translate("Cancel");
            this.btnCancel.SetBounds(600, 40, 80, 25);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            plBottom.Controls.AddRange(new Control[] { this.lblTotal, this.cmbSort, this.chkSortDescending, btnSort, this.chkAddLabels, this.btnOK, this.btnCancel });

            this.Controls.Add(this.dgFiles);
            this.Controls.Add(plBottom);
            this.Controls.Add(toolStrip1);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(690, 400);
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = TranslateHelper.Translate(Mode == JoinAudioModeEnum.JoinExplicit ? "Join" : Mode == JoinAudioModeEnum.Normal ? "Import Audio" : "Mix Audio");
            this.ResumeLayout(false);
            UpdateTotals();
        }
    }
}
