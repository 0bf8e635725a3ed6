/*
 * Loads the source file's tags into the owner window's table on first use, then edits a copy of
 * that table in a grid so Cancel leaves the owner untouched. OK copies the grid back into the
 * table, drops nameless rows and stores the table, the ID3 choices and the album art choice on the
 * owner and in the settings. The album art combo's index decides both whether the path box is
 * usable and which three owner fields OK writes.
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
    /// Edits the tags and album art the next saves write: the tags start as the source file's,
    /// "keep the same metadata" writes the source's own tags instead, and the album art is the
    /// input file's, a chosen image or none.
    /// </summary>
    public partial class frmMetadata : CustomForm
    {
        private frmMain frmMainOwner;
        /// <summary>
        /// Working copy of the owner's table. OK clears and refills it from the grid, then hands it
        /// to the owner as its new table.
        /// </summary>
        private DataTable dt;
        internal DataGridView dgMetadata = new DataGridView();
        internal CheckBox chkKeepSameMetadata = new CheckBox();
        internal CheckBox chkID3v2 = new CheckBox();
        internal CheckBox chkID3v2_3 = new CheckBox();
        internal ComboBox cmbAlbumArt = new ComboBox();
        internal TextBox txtAlbumArt = new TextBox();
        private Button btnBrowseAlbumArt = new Button();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        public frmMetadata(frmMain owner)
        {
            frmMainOwner = owner;
            InitializeComponent();

            if (owner.dtMetadata == null)
            {
                // This sets owner.dtMetadata, so the Copy below never sees null. Later openings
                // reuse the edited table instead of rereading the file.
                FillInitialMetadata(owner.Filepath, owner);
            }
            dt = owner.dtMetadata.Copy();
            // The grid holds its own rows (OK writes them back): bound to the table, Mono's grid
            // throws when the user adds a row.
            foreach (DataRow row in dt.Rows) dgMetadata.Rows.Add(row.ItemArray);

            chkKeepSameMetadata.Checked = owner.KeepSameMetadata;
            chkID3v2.Checked = Properties.Settings.Default.MetadataID3v2;
            chkID3v2_3.Checked = Properties.Settings.Default.MetadataID3v2_3;

            // Items: 0 same as input, 1 none, 2 a chosen image.
            if (!owner.KeepAlbumArt || owner.SameAsInputAlbumArtImageFile == FFMpegAlbumArtHelper.None)
            {
                // "None" wins whenever album art is off, whatever AlbumArtImageFile holds. The
                // change handler is already wired, so each of these assignments also sets the path
                // box's enabled state.
                cmbAlbumArt.SelectedIndex = 1;
            }
            else if (owner.AlbumArtImageFile == FFMpegAlbumArtHelper.SameAsInputFile)
            {
                cmbAlbumArt.SelectedIndex = 0;
            }
            else
            {
                // Any other stored path counts as a chosen image and is shown for editing.
                cmbAlbumArt.SelectedIndex = 2;
                txtAlbumArt.Text = owner.AlbumArtImageFile;
            }
        }

        /// <summary>
        /// The source file's tags as the table the saves read (columns tagname and tagvalue).
        /// </summary>
        public static void FillInitialMetadata(string filepath, frmMain owner)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("tagname");
            dt.Columns.Add("tagvalue");

            // One row per entry, in the reader's order; repeated keys stay as separate rows.
            foreach (Metadata md in new FFMpegMetadata(filepath, owner).Metadata)
            {
                dt.Rows.Add(md.Key, md.Value);
            }
            owner.dtMetadata = dt;
        }

        private void cmbAlbumArt_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtAlbumArt.Enabled = btnBrowseAlbumArt.Enabled = cmbAlbumArt.SelectedIndex == 2;
        }

        private void btnBrowseAlbumArt_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Image Files (*.jpg;*.jpeg;*.png;*.bmp;*.gif)|*.jpg;*.jpeg;*.png;*.bmp;*.gif|All Files (*.*)|*.*";
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                txtAlbumArt.Text = ofd.FileName;
            }
        }

        internal void btnOK_Click(object sender, EventArgs e)
        {
            // The path is checked only for a chosen image. A missing file keeps the dialog open
            // with nothing written back.
            if (cmbAlbumArt.SelectedIndex == 2 && !File.Exists(txtAlbumArt.Text))
            {
                Module.ShowMessage("Please specify a valid Album Art Image !");
                return;
            }

            // Commits a cell still being typed in; without this its text would be missing from the
            // copy.
            dgMetadata.EndEdit();
            dt.Rows.Clear();
            foreach (DataGridViewRow row in dgMetadata.Rows) if (!row.IsNewRow) dt.Rows.Add(row.Cells[0].Value, row.Cells[1].Value);
            // Rows left without a tag name are dropped.
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                if (dt.Rows[i]["tagname"].ToString().Trim() == string.Empty)
                {
                    // Walking from the end keeps RemoveAt from shifting rows not yet checked. A
                    // name of only spaces counts as empty, and so does a name cell never filled,
                    // since it is stored as DBNull, whose text is empty.
                    dt.Rows.RemoveAt(i);
                }
            }
            frmMainOwner.dtMetadata = dt;
            frmMainOwner.KeepSameMetadata = chkKeepSameMetadata.Checked;
            Properties.Settings.Default.MetadataID3v2 = chkID3v2.Checked;
            // The ID3v2.3 choice goes to the owner and the setting; the ID3v2 choice only to the
            // setting.
            frmMainOwner.ID2Version3Tags = Properties.Settings.Default.MetadataID3v2_3 = chkID3v2_3.Checked;

            // These three fields are what the constructor reads to reselect the item. For example,
            // "None" stores SameAsInputFile here, but it also marks the input's art as None and
            // turns KeepAlbumArt off, so reopening selects index 1.
            frmMainOwner.AlbumArtImageFile = cmbAlbumArt.SelectedIndex == 2 ? txtAlbumArt.Text : FFMpegAlbumArtHelper.SameAsInputFile;
            frmMainOwner.SameAsInputAlbumArtImageFile = cmbAlbumArt.SelectedIndex == 1 ? FFMpegAlbumArtHelper.None : "";
            frmMainOwner.KeepAlbumArt = Properties.Settings.Default.KeepAlbumArt = cmbAlbumArt.SelectedIndex != 1;

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Columns are declared by hand with AutoGenerateColumns off, and the constructor fills the
        /// rows directly rather than through binding.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.dgMetadata.SetBounds(12, 12, 460, 220);
            this.dgMetadata.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgMetadata.RowHeadersVisible = false;
            this.dgMetadata.AutoGenerateColumns = false;
            this.dgMetadata.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "tagname", HeaderText = TranslateHelper.Translate("Tag Name") });
            this.dgMetadata.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "tagvalue", HeaderText = TranslateHelper.Translate("Tag Value") });
            this.chkKeepSameMetadata.Text = TranslateHelper.Translate("Keep the same Metadata as the Input File");
            this.chkKeepSameMetadata.SetBounds(12, 240, 460, 22);
            this.chkID3v2.Text = TranslateHelper.Translate("Write ID3v2 Tags");
            this.chkID3v2.SetBounds(12, 264, 220, 22);
            this.chkID3v2_3.Text = TranslateHelper.Translate("Write ID3v2.3 Tags");
            this.chkID3v2_3.SetBounds(240, 264, 220, 22);
            Label lblAlbumArt = new Label() { Text = TranslateHelper.Translate("Album Art") + " :" };
            lblAlbumArt.SetBounds(12, 296, 80, 20);
            this.cmbAlbumArt.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAlbumArt.Items.AddRange(new object[] { TranslateHelper.Translate("Same as Input File"), TranslateHelper.Translate("None"), TranslateHelper.Translate("<Custom Image File>") });
            this.cmbAlbumArt.SetBounds(95, 293, 377, 22);
            this.cmbAlbumArt.SelectedIndexChanged += new EventHandler(this.cmbAlbumArt_SelectedIndexChanged);
            this.txtAlbumArt.SetBounds(95, 322, 337, 22);
            this.btnBrowseAlbumArt.Text = "...";
            this.btnBrowseAlbumArt.SetBounds(437, 321, 35, 24);
            this.btnBrowseAlbumArt.Click += new EventHandler(this.btnBrowseAlbumArt_Click);
            this.btnOK.Text = TranslateHelper.Translate("OK");
            this.btnOK.SetBounds(302, 358, 80, 25);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = TranslateHelper.Translate("Cancel");
            this.btnCancel.SetBounds(392, 358, 80, 25);
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.AddRange(new Control[] { this.dgMetadata, this.chkKeepSameMetadata, this.chkID3v2, this.chkID3v2_3, lblAlbumArt, this.cmbAlbumArt, this.txtAlbumArt, this.btnBrowseAlbumArt, this.btnOK, this.btnCancel });
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(484, 395);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = TranslateHelper.Translate("Edit Metadata");
            this.ResumeLayout(false);
        }
    }
}
