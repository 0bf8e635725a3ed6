/*
 * Options dialog that copies application settings into its controls, lets the user edit them, and
 * writes them back to Settings.Default only when OK passes its checks. The constructor loads the
 * colors, drawing flags, undo and log options, and the sampling-rate and bit-depth lists.
 * frmOptions_Load runs afterwards, when the form is first shown; it fills the output-folder list
 * through SetupOutputFile and OutputFolderHelper and restores the remaining options. Several
 * settings are stored as small integer codes (OutputWhenExists, DoWhenDoneIndex, FFMPEG64Bit,
 * OutputFolderIndex), so the load path and btnOK_Click must keep the same numbering. The owning
 * main form supplies the current audio file path used for the name preview and for opening the
 * output folder.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using SimpleMP3Cutter.Properties;

namespace SimpleMP3Cutter
{
    public partial class frmOptions : CustomForm
    {
        /// <summary>
        /// Owning main form; only its Filepath is read, for the file name preview and for resolving
        /// "Same as Audio Folder".
        /// </summary>
        frmMain frmMainOwner;

        /// <summary>
        /// Created in the constructor, so it already exists when frmOptions_Load calls
        /// SetupOutputFile and LoadOutputFolders.
        /// </summary>
        private OutputFolderHelper OutputFolderHelper;

        public frmOptions(frmMain _frmMainOwner)
        {
            InitializeComponent();

            frmMainOwner = _frmMainOwner;

            // Each color button's BackColor holds the chosen color while the dialog is open;
            // btnOK_Click reads the four colors back from the buttons.
            btnBackgroundColor.BackColor = Settings.Default.BackgroundColor;
            btnWaveformColor.BackColor = Settings.Default.WaveformColor;
            btnSelectionColor.BackColor = Settings.Default.SelectionColor;
            btnZoomColor.BackColor = Settings.Default.ZoomColor;
            chkJoinCutByLabels.Checked = Settings.Default.JoinCutByLabels;
            chkNormalize.Checked = Settings.Default.NormalizeClips;
            chkDrawDuration.Checked = Settings.Default.DrawDuration;
            chkDrawTimeSelection.Checked = Settings.Default.DrawTimeSelection;
            tudIncreaseView.txtBox.Text = TimeUpDownControl.MsecsToString( Settings.Default.IncreaseViewByTime );
            chkWriteToLog.Checked = Settings.Default.WriteToLog;
            // The designer sets this spinner's Maximum to 1000 (Minimum stays at the default 0),
            // and the NumericUpDown.Value setter throws for a value outside that range.
            nudMaxUndoSteps.Value = Settings.Default.MaximumUndoSteps;

            OutputFolderHelper = new OutputFolderHelper(this);

            // Hz
            cmbSamplingRate.Items.Add("8000");
            cmbSamplingRate.Items.Add("11025");
            cmbSamplingRate.Items.Add("16000");
            cmbSamplingRate.Items.Add("22050");
            cmbSamplingRate.Items.Add("32000");
            cmbSamplingRate.Items.Add("44100");
            cmbSamplingRate.Items.Add("48000");
            cmbSamplingRate.Items.Add("88200");
            cmbSamplingRate.Items.Add("96000");
            cmbSamplingRate.Items.Add("176400");
            cmbSamplingRate.Items.Add("192000");
            cmbSamplingRate.Items.Add("352800");
            cmbSamplingRate.Items.Add("384000");

            cmbBits.Items.Add("16");
            cmbBits.Items.Add("32");

            // The saved rate is looked up by comparing ToString forms. If it is missing, it is
            // appended so SelectedIndex can point at it. Example: a saved 12000 is not among the
            // 13 preset rates, so it becomes item 13 and is selected.
            bool bOK = false;
            int iSelIdx = 0;
            for (int i = 0; i < cmbSamplingRate.Items.Count; i++)
            {
                if (cmbSamplingRate.Items[i].ToString() == Settings.Default.DefaultWorkingSamplingRate.ToString())
                {
                    bOK = true;
                    iSelIdx = i;
                    break;
                }
            }
            if (!bOK)
            {
                cmbSamplingRate.Items.Add(Settings.Default.DefaultWorkingSamplingRate);
                iSelIdx = cmbSamplingRate.Items.Count - 1;
            }
            cmbSamplingRate.SelectedIndex = iSelIdx;

            // Same lookup for bit depth; a saved 24 is not in {16, 32}, so it is appended as item
            // 2 and selected.
            bOK = false;
            iSelIdx = 0;
            for (int i = 0; i < cmbBits.Items.Count; i++)
            {
                if (cmbBits.Items[i].ToString() == Settings.Default.DefaultWorkingBitsPerSample.ToString())
                {
                    bOK = true;
                    iSelIdx = i;
                    break;
                }
            }
            if (!bOK)
            {
                cmbBits.Items.Add(Settings.Default.DefaultWorkingBitsPerSample.ToString());
                iSelIdx = cmbBits.Items.Count - 1;
            }
            cmbBits.SelectedIndex = iSelIdx;

            chkKeepCreationDate.Checked = Settings.Default.KeepCreationDate;
            chkKeepLastModificationDate.Checked = Settings.Default.KeepLastModificationDate;
        }

        /// <summary>
        /// Every color button shares colorDialog1; cancelling the dialog leaves the button's
        /// current color unchanged.
        /// </summary>
        private void btnBackgroundColor_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
                btnBackgroundColor.BackColor = colorDialog1.Color;
        }

        private void btnWaveformColor_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
                btnWaveformColor.BackColor = colorDialog1.Color;
        }

        /// <summary>
        /// Closes without copying the controls into Settings.Default.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Each validation failure returns before DialogResult is set, so the dialog stays open
            // for correction.
            if (rdDoneOtherApp.Checked && txtDoneOtherApp.Text.Trim() == string.Empty)
            {
                Module.ShowMessage("Please specify a valid Other Application Filename to execute when done !");
                return;
            }

            if (txtTempPath.Text.Trim() == string.Empty || !Directory.Exists(txtTempPath.Text))
            {
                Module.ShowMessage("Please specify a valid Temporary Files Folder !");
                return;
            }

            try
            {
                // If this parse throws, the catch below rejects the entry; its result is then
                // replaced below. Example: "22kHz" becomes "22KHZ", then "22000HZ", then "22000";
                // "22.05kHz" passes too.
                Settings.Default.DefaultWorkingSamplingRate = (int)decimal.Parse(cmbSamplingRate.Text.ToUpper().Replace("K", "000").Replace("HZ", "").Replace(",", "."), new System.Globalization.CultureInfo("en-US"));
                                 
                // Second parse: K is removed rather than expanded, then the value is scaled by
                // 1000 only if the text held a K. Example: "22.05kHz" gives 22.05, which becomes
                // 22050; "44100" stays 44100; "22,05k" gives 22.05 after the comma swap, then
                // 22050.
                decimal numeric = decimal.Parse(cmbSamplingRate.Text.ToUpper().Replace("K", "").Replace("HZ", "").Replace(",", "."), new System.Globalization.CultureInfo("en-US"));
                int number = (int)numeric;
                if (cmbSamplingRate.Text.ToUpper().IndexOf("K") >= 0)
                    number = (int)(1000M * numeric);
                Settings.Default.DefaultWorkingSamplingRate = number;
            }
            catch
            {
                Module.ShowMessage("Please insert a valid Quality Default Sampling Rate !");
                return;
            }

            Settings.Default.BackgroundColor = btnBackgroundColor.BackColor;
            Settings.Default.WaveformColor = btnWaveformColor.BackColor;
            Settings.Default.SelectionColor = btnSelectionColor.BackColor;
            Settings.Default.ZoomColor = btnZoomColor.BackColor;
            Settings.Default.JoinCutByLabels = chkJoinCutByLabels.Checked;
            Settings.Default.NormalizeClips = chkNormalize.Checked;
            Settings.Default.DrawDuration = chkDrawDuration.Checked;
            Settings.Default.DrawTimeSelection = chkDrawTimeSelection.Checked;
            Settings.Default.IncreaseViewByTime = TimeUpDownControl.StringToMsecs(tudIncreaseView.txtBox.Text);
            Settings.Default.WriteToLog = chkWriteToLog.Checked;
            Settings.Default.MaximumUndoSteps = (int)nudMaxUndoSteps.Value;
            // Applies the new undo limit to UndoManager at once, not only to the stored setting.
            UndoManager.UndoActionsMaximum = Settings.Default.MaximumUndoSteps;

            // Only real paths are checked for existence. The fixed "Same as Audio Folder" and
            // "Desktop" entries, and subfolder entries (which start with ">", see
            // cmbOutputFolder_SelectedIndexChanged), are accepted as they are. The sampling rate
            // and the fields above are already written to Settings.Default when this check
            // returns.
            if (cmbOutputFolder.SelectedItem.ToString() != TranslateHelper.Translate("Same as Audio Folder") && cmbOutputFolder.SelectedItem.ToString() != TranslateHelper.Translate("Desktop") && !cmbOutputFolder.SelectedItem.ToString().StartsWith(">"))
            {
                if (!Directory.Exists(cmbOutputFolder.SelectedItem.ToString()))
                {
                    Module.ShowMessage("Output Folder does not exist !");
                    return;
                }
            }
            Settings.Default.OutputFilenamePattern = txtOutputFilenamePattern.Text;
            // Codes 0 to 4 must match the order tested in SetupOutputFile when the options are
            // loaded.
            if (rdOverwrite.Checked)
                Settings.Default.OutputWhenExists = 0;
            if (rdSkip.Checked)
                Settings.Default.OutputWhenExists = 1;
            if (rdAsk.Checked)
                Settings.Default.OutputWhenExists = 2;
            if (rdSuffix.Checked)
                Settings.Default.OutputWhenExists = 3;
            if (rdPrefix.Checked)
                Settings.Default.OutputWhenExists = 4;
            Settings.Default.OutputPrefix = txtPrefix.Text;
            Settings.Default.OutputSuffix = txtSuffix.Text;
            // Stored as a position in the combo list, so the order of the fixed entries in
            // SetupOutputFile must not change. Taken after SaveOutputFolder has moved the folder
            // to the top of the history.
            OutputFolderHelper.SaveOutputFolder((cmbOutputFolder.Text.Trim()));
            Settings.Default.OutputFolderIndex = cmbOutputFolder.SelectedIndex;
            Settings.Default.OutputFolder = cmbOutputFolder.SelectedItem.ToString();
            // Codes 0 to 4 must match the order tested in frmOptions_Load.
            if (rdDoneExplore.Checked)
                Settings.Default.DoWhenDoneIndex = 0;
            else
                if (rdDoneExecute.Checked)
                    Settings.Default.DoWhenDoneIndex = 1;
                else
                    if (rdDoneOtherApp.Checked)
                        Settings.Default.DoWhenDoneIndex = 2;
                    else
                        if (rdDoneOpenInNewWindow.Checked)
                            Settings.Default.DoWhenDoneIndex = 3;
                        else
                            if (rdDoneDoNothing.Checked)
                                Settings.Default.DoWhenDoneIndex = 4;
            Settings.Default.WhenDoneOtherApp = txtDoneOtherApp.Text;
            Settings.Default.DoneMsgBoxSuccess = chkDoneMsgBoxSuccess.Checked;
            Settings.Default.WhenDoneOtherAppInputSwitch = txtDoneOtherAppSwitch.Text;


            // The silence duration is kept in milliseconds and the noise level as a decimal with
            // two places, as the spinner shows it.
            Settings.Default.SilenceDuration = tudSilenceDuration.MSecsValue;
            Settings.Default.SilenceNoise = nudSilenceDb.Value;

            // cmbBits is a DropDownList whose selection is set in the constructor, so SelectedItem
            // is always one of its listed values.
            Settings.Default.DefaultWorkingBitsPerSample = Int32.Parse(cmbBits.SelectedItem.ToString());
            // Ends with a separator, as Path.GetTempPath() does: callers append file names to it.
            Settings.Default.TempPath = txtTempPath.Text.TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            Settings.Default.UndoUnlimited = chkUndoUnlimited.Checked;
            // Code 1 means the 64-bit option is checked and code 2 means it is not. The two
            // CheckedChanged handlers keep exactly one of the pair checked after user clicks.
            Settings.Default.FFMPEG64Bit = chkUseFFMPEG64bit.Checked ? 1 : 2;

            Settings.Default.KeepCreationDate = chkKeepCreationDate.Checked;
            Settings.Default.KeepLastModificationDate = chkKeepLastModificationDate.Checked;
            Settings.Default.PreventSleep = chkPreventSleep.Checked;

            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }

        private void btnSelectionColor_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
                btnSelectionColor.BackColor = colorDialog1.Color;
        }

        private void btnZoomColor_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
                btnZoomColor.BackColor = colorDialog1.Color;
        }

        /// <summary>
        /// Runs after the constructor; it loads the output-folder settings first, then the
        /// remaining options not handled there.
        /// </summary>
        private void frmOptions_Load(object sender, EventArgs e)
        {
            SetupOutputFile();

            // The radio buttons share tabPage4, so checking one unchecks the others. If the stored
            // index is outside 0 to 4, the designer default rdDoneExplore stays checked.
            if (Settings.Default.DoWhenDoneIndex == 0)
                rdDoneExplore.Checked = true;
            else
                if (Settings.Default.DoWhenDoneIndex == 1)
                    rdDoneExecute.Checked = true;
            if (Settings.Default.DoWhenDoneIndex == 2)
                rdDoneOtherApp.Checked = true;
            if (Settings.Default.DoWhenDoneIndex == 3)
                rdDoneOpenInNewWindow.Checked = true;
            if (Settings.Default.DoWhenDoneIndex == 4)
                rdDoneDoNothing.Checked = true;
            txtDoneOtherApp.Text = Settings.Default.WhenDoneOtherApp;
            chkDoneMsgBoxSuccess.Checked = Settings.Default.DoneMsgBoxSuccess;
            txtDoneOtherAppSwitch.Text = Settings.Default.WhenDoneOtherAppInputSwitch;

            tudSilenceDuration.Text = TimeUpDownControl.MsecsToString(Settings.Default.SilenceDuration);
            nudSilenceDb.Value = Settings.Default.SilenceNoise;
            
            txtTempPath.Text = Settings.Default.TempPath;
            chkUndoUnlimited.Checked = Settings.Default.UndoUnlimited;
            // Matches chkUndoUnlimited_CheckedChanged, whose event does not fire if the checkbox
            // keeps its unchecked designer state.
            nudMaxUndoSteps.Enabled = !chkUndoUnlimited.Checked;
            // If FFMPEG64Bit is neither 1 nor 2, both boxes stay unchecked until the user clicks
            // one, and OK then saves code 2.
            chkUseFFMPEG64bit.Checked = Settings.Default.FFMPEG64Bit == 1;
            chkUseFFMPEG32bit.Checked = Settings.Default.FFMPEG64Bit == 2;
            chkPreventSleep.Checked = Settings.Default.PreventSleep;
        }

        /// <summary>
        /// The two drawing options exclude each other but may both be off, unlike the FFMPEG pair
        /// below.
        /// </summary>
        private void chkDrawDuration_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDrawDuration.Checked)
                chkDrawTimeSelection.Checked = false;
        }

        private void chkDrawTimeSelection_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDrawTimeSelection.Checked)
                chkDrawDuration.Checked = false;
        }

        /// <summary>
        /// Replaces the upper-case [FILENAME] token first and tries the lower-case form only if
        /// nothing changed. Example: pattern "[FILENAME]_cut" with "C:\a\song.mp3" open previews
        /// "song_cut". A mixed-case "[FileName]" is shown unchanged, and so is the whole pattern
        /// when no file is open.
        /// </summary>
        private void txtOutputFilenamePattern_TextChanged(object sender, EventArgs e)
        {
            if (frmMainOwner.Filepath != string.Empty)
            {
                txtPreview.Text = txtOutputFilenamePattern.Text.Replace("[FILENAME]", Path.GetFileNameWithoutExtension(frmMainOwner.Filepath));
                if (txtPreview.Text == txtOutputFilenamePattern.Text)
                    txtPreview.Text = txtOutputFilenamePattern.Text.Replace("[filename]", Path.GetFileNameWithoutExtension(frmMainOwner.Filepath));
            }
            else
                txtPreview.Text = txtOutputFilenamePattern.Text;
        }

        private void cmbOutputFolder_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 4 is the dashed separator added in SetupOutputFile. Choosing it resets the
            // selection to index 0, which fires this handler again with no effect.
            if (cmbOutputFolder.SelectedIndex == 4)
            {
                Module.ShowMessage ("Please specify another option as the Output Folder !");
                cmbOutputFolder.SelectedIndex = 0;
                return;
            }
            // Index 3 is "Subfolder of Input File". On OK, the subfolder is saved as a
            // ">"-prefixed entry, which btnOK_Click accepts without an existence check. On cancel,
            // index 3 stays selected.
            if (cmbOutputFolder.SelectedIndex == 3)
            { // subfolder on source folder
                frmOutputSubFolder frm = new frmOutputSubFolder();
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    OutputFolderHelper.SaveOutputFolder(">" + TranslateHelper.Translate("Subfolder") + " : " + frm.txtSubfolder.Text);
                }
                frm.Dispose();
                return;
            }
        }

        /// <summary>
        /// Starts the browser at the current folder when it exists. A picked path already in the
        /// list is selected; otherwise it is appended and selected.
        /// </summary>
        private void btnBrowseOutputFolder_Click(object sender, EventArgs e)
        {
            if (cmbOutputFolder.Text.Trim() != string.Empty && Directory.Exists(cmbOutputFolder.Text))
                folderBrowserDialog1.SelectedPath = cmbOutputFolder.Text;
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                bool bFoundItem = false;
                for (int i = 0; i < cmbOutputFolder.Items.Count; i++)
                    if (cmbOutputFolder.Items[i].ToString() == folderBrowserDialog1.SelectedPath)
                    {
                        bFoundItem = true;
                        cmbOutputFolder.SelectedIndex = i;
                        break;
                    }
                if (!bFoundItem)
                {
                    cmbOutputFolder.Items.Add(folderBrowserDialog1.SelectedPath);
                    cmbOutputFolder.SelectedIndex = cmbOutputFolder.Items.Count - 1;
                }
            }
        }

        private void btnOpenOutputFolder_Click(object sender, EventArgs e)
        {
            string strFolder = "";
            
            // With no audio file open, "Same as Audio Folder" names no folder and is refused below.
            if (cmbOutputFolder.Text == TranslateHelper.Translate("Same as Audio Folder") && frmMainOwner.Filepath != "")
                strFolder = Path.GetDirectoryName(frmMainOwner.Filepath);
            else
            {
                if (cmbOutputFolder.Text.Trim() == string.Empty || !Directory.Exists(cmbOutputFolder.Text))
                {
                    Module.ShowMessage("Please specify a valid Output Folder !");
                    return;
                }
                else
                    strFolder = cmbOutputFolder.Text;
            }
            // Quoting keeps a folder path with spaces as one argument to explorer.
            string strArguments = string.Format("\"{0}\"", strFolder);
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo() { FileName = "explorer", UseShellExecute = true, Arguments = strArguments });


        }

        /// <summary>
        /// The five fixed entries take indices 0 to 4, which cmbOutputFolder_SelectedIndexChanged
        /// tests for the subfolder entry (3) and the separator (4).
        /// </summary>
        private void SetupOutputFile()
        {
            cmbOutputFolder.Items.Add(TranslateHelper.Translate("Same as Audio Folder"));
            cmbOutputFolder.Items.Add(System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + @"\" + Module.ShortAppName + " Audio");
            cmbOutputFolder.Items.Add(TranslateHelper.Translate("Desktop"));
            cmbOutputFolder.Items.Add(TranslateHelper.Translate("Subfolder of Input File"));
            cmbOutputFolder.Items.Add("---------------------------------------------------------------------------------------");

            OutputFolderHelper.LoadOutputFolders();

            txtOutputFilenamePattern.Text = Settings.Default.OutputFilenamePattern;
            // Same 0 to 4 codes that btnOK_Click writes. An unknown code leaves the designer
            // default rdOverwrite checked.
            if (Settings.Default.OutputWhenExists == 0)
                rdOverwrite.Checked = true;
            if (Settings.Default.OutputWhenExists == 1)
                rdSkip.Checked = true;
            if (Settings.Default.OutputWhenExists == 2)
                rdAsk.Checked = true;
            if (Settings.Default.OutputWhenExists == 3)
                rdSuffix.Checked = true;
            if (Settings.Default.OutputWhenExists == 4)
                rdPrefix.Checked = true;
            txtPrefix.Text = Settings.Default.OutputPrefix;
            txtSuffix.Text = Settings.Default.OutputSuffix;
            // Restores the position saved by btnOK_Click; a stored 3 or 4 triggers the index
            // handling in cmbOutputFolder_SelectedIndexChanged here as well.
            cmbOutputFolder.SelectedIndex = Settings.Default.OutputFolderIndex;

            // Setting Text raises TextChanged only when the text changes, so the preview is
            // refreshed explicitly; the handler ignores its arguments, so nulls are passed.
            txtOutputFilenamePattern_TextChanged(null, null);
        }

        private void btnDoneOtherApp_Click(object sender, EventArgs e)
        {
            // Clears the file name so the dialog does not open with the designer's placeholder
            // name.
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "Executable Files (*.exe)|*.exe|All Files (*.*)|*.*";
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                txtDoneOtherApp.Text = openFileDialog1.FileName;
            }

        }

        private void btnBrowseTempPath_Click(object sender, EventArgs e)
        {
            if (txtTempPath.Text.Trim() != string.Empty && Directory.Exists(txtTempPath.Text))
                folderBrowserDialog1.SelectedPath = txtTempPath.Text;
            // A cancelled dialog leaves the typed path unchanged; btnOK_Click checks that the
            // folder exists.
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
                txtTempPath.Text = folderBrowserDialog1.SelectedPath;
            
        }

        private void chkUndoUnlimited_CheckedChanged(object sender, EventArgs e)
        {
            nudMaxUndoSteps.Enabled = !chkUndoUnlimited.Checked;
        }

        /// <summary>
        /// Clicking 32-bit checks it and unchecks 64-bit. Clicking a checked box to clear it makes
        /// its own handler re-check it, so one of the pair always remains checked once either is
        /// set.
        /// </summary>
        private void chkUseFFMPEG64bit_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUseFFMPEG64bit.Checked)
                chkUseFFMPEG32bit.Checked = false;
            else
                if (!chkUseFFMPEG32bit.Checked)
                chkUseFFMPEG64bit.Checked = true;
        }

        /// <summary>
        /// Mirror of the 64-bit handler. The re-entrant event after an uncheck finds the other box
        /// checked and stops there.
        /// </summary>
        private void chkUseFFMPEG32bit_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUseFFMPEG32bit.Checked)
                chkUseFFMPEG64bit.Checked = false;
            else
                if (!chkUseFFMPEG64bit.Checked)
                chkUseFFMPEG32bit.Checked = true;
        }
    }
}
