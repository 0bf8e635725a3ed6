/*
 * Fills the drive box with Windows CD-ROM drives and any /dev/sr* devices. Whenever a drive is
 * chosen or Refresh is pressed, MPlayer is run through frmMain.ripper to read the disc's tracks
 * into a checkable list. Each row keeps its track number in its Tag and its duration in
 * milliseconds in the duration cell's Tag. OK gathers the checked rows into a new ImportCDArgs and
 * closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Lists the CD drives and the tracks of the disc in the chosen drive, as MPlayer identifies
    /// them, and returns the checked tracks in SelectedImportCDArgs.
    /// </summary>
    public partial class frmImportCD : CustomForm
    {
        public ImportCDArgs SelectedImportCDArgs = new ImportCDArgs();
        internal ComboBox cmbDrive;
        internal ListView lvTracks;
        internal Button btnOK;
        private Button btnRefresh;
        private Button btnCancel;

        /// <summary>
        /// Windows names a CD drive by its letter ("D:"), other systems by its device ("/dev/sr0");
        /// the drive box also takes a typed device.
        /// </summary>
        public frmImportCD()
        {
            cmbDrive = new ComboBox() { Left = 10, Top = 12, Width = 300 };
            btnRefresh = new Button() { Left = 320, Top = 10, Width = 100, Text = TranslateHelper.Translate("Refresh") };
            lvTracks = new ListView() { Left = 10, Top = 45, Width = 410, Height = 250, View = View.Details, CheckBoxes = true, FullRowSelect = true };
            lvTracks.Columns.Add(TranslateHelper.Translate("Track"), 250);
            lvTracks.Columns.Add(TranslateHelper.Translate("Duration"), 120);
            btnOK = new Button() { Left = 240, Top = 305, Width = 85, Text = TranslateHelper.Translate("OK") };
            btnCancel = new Button() { Left = 335, Top = 305, Width = 85, Text = TranslateHelper.Translate("Cancel"), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { cmbDrive, btnRefresh, lvTracks, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Text = TranslateHelper.Translate("Import CD");
            ClientSize = new System.Drawing.Size(430, 340);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;

            foreach (DriveInfo di in DriveInfo.GetDrives())
            {
                if (di.DriveType == DriveType.CDRom)
                {
                    // DriveInfo names end in a backslash, which is trimmed so the entry reads like
                    // "D:".
                    cmbDrive.Items.Add(di.Name.TrimEnd('\\'));
                }
            }
            if (Directory.Exists("/dev"))
            {
                cmbDrive.Items.AddRange(Directory.GetFiles("/dev", "sr*"));
            }

            btnRefresh.Click += (s, e) => ReadTracks();
            cmbDrive.SelectedIndexChanged += (s, e) => ReadTracks();
            btnOK.Click += btnOK_Click;
            // Setting SelectedIndex raises SelectedIndexChanged, which reads the tracks once the
            // form is visible; when no drive was found nothing is selected and no read happens.
            Shown += (s, e) => { if (cmbDrive.Items.Count > 0) cmbDrive.SelectedIndex = 0; };
        }

        /// <summary>
        /// Asks MPlayer for the disc's table of contents: ID_CDDA_TRACKS and one
        /// ID_CDDA_TRACK_N_MSF=mm:ss:ff line per track (75 frames a second).
        /// </summary>
        internal void ReadTracks()
        {
            lvTracks.Items.Clear();
            // An empty drive box means no drive was found or typed, so MPlayer is not started.
            if (cmbDrive.Text.Trim() == string.Empty)
            {
                Module.ShowMessage("Please attach at least one CD/DVD Drive to the computer !");
                return;
            }
            try
            {
                Cursor = Cursors.WaitCursor;
                // The process is created by the shared ripper and read back from its psMPlayer
                // field, which is set to null once the read is done.
                frmMain.ripper.CreateMplayerProcess();
                Process ps = frmMain.ripper.psMPlayer;
                ps.StartInfo.RedirectStandardOutput = true;
                // -identify with -frames 0 and null video and audio outputs makes MPlayer print
                // the disc's ID_ lines without playing anything.
                ps.StartInfo.Arguments = " -cdrom-device " + cmbDrive.Text.Trim() + " -identify -frames 0 -vo null -ao null cdda://";
                frmLog.WriteToLog("Executing MPlayer with arguments " + ps.StartInfo.Arguments, true);
                ps.Start();
                string line;
                while ((line = ps.StandardOutput.ReadLine()) != null)
                {
                    if (line.StartsWith("ID_CDDA_TRACK_") && line.Contains("_MSF="))
                    {
                        string[] msf = line.Substring(line.IndexOf('=') + 1).Split(':');
                        // For example, 03:25:30 gives (3*60+25)*1000 + 30*1000/75 = 205000 + 400 =
                        // 205400 ms; the frame part uses integer division.
                        int msecs = (int.Parse(msf[0]) * 60 + int.Parse(msf[1])) * 1000 + int.Parse(msf[2]) * 1000 / 75;
                        // Index 14 is the length of "ID_CDDA_TRACK_", so for ID_CDDA_TRACK_7_MSF
                        // this cuts out "7".
                        string track = line.Substring(14, line.IndexOf("_MSF") - 14);
                        ListViewItem item = new ListViewItem(TranslateHelper.Translate("Track") + " " + track) { Tag = int.Parse(track), Checked = true };
                        item.SubItems.Add(TimeUpDownControl.MsecsToString(msecs)).Tag = msecs;
                        lvTracks.Items.Add(item);
                    }
                }
                // Standard error is read only after standard output has ended, and it goes to the
                // log.
                frmLog.WriteToLog(ps.StandardError.ReadToEnd());
                ps.WaitForExit();
                ps.Dispose();
                frmMain.ripper.psMPlayer = null;
            }
            catch (Exception ex)
            {
                Module.ShowError(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // This check also runs after an error; if the catch ran before any track was added,
            // the user sees both the error and this message.
            if (lvTracks.Items.Count == 0)
            {
                Module.ShowMessage("No tracks were found ! Try inserting the CD in the Drive once again and make sure that the Drive is ready !");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Unchecked tracks are skipped; with none checked, the result has no indexes and
            // TotalMsecs of 0, and the dialog still closes with OK.
            SelectedImportCDArgs = new ImportCDArgs() { Drive = cmbDrive.Text.Trim() };
            foreach (ListViewItem item in lvTracks.CheckedItems)
            {
                SelectedImportCDArgs.Indexes.Add((int)item.Tag);
                SelectedImportCDArgs.TotalMsecs += (int)item.SubItems[1].Tag;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
