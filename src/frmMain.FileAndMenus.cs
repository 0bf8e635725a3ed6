/*
 * Loads an audio or video file into the waveform editor, resets the editor to an empty working
 * state, and switches the editing UI on or off around those two states. AddFile and
 * InitializeBlank share one reset sequence (labels, clipboard, undo history, bookmarks, then
 * DisposeWave) and differ in what they attach afterwards: a converted WAV reader versus no stream
 * and a default format. EnableDisable runs after both and is followed by turning paste, undo and
 * redo back off, because the histories it would enable were just emptied. The rest wires menus
 * (sharing, help, languages, effects), saves and restores the window bounds and builds the title.
 * EncoderTest and Edward are standalone routines that write their results to text files.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using NAudio.Wave;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using System.Diagnostics;
using com.softpcapps.download_software;
using Keys = System.Windows.Forms.Keys;

namespace SimpleMP3Cutter
{
    public partial class frmMain : CustomForm
    {
        /// <summary>
        /// Runs on the micro-timer's thread and advances the play position only while the player
        /// is playing. Any other state leaves the position unchanged.
        /// </summary>
        private static void MicroTimer_MicroTimerElapsed(object sender,
                                                        MicroTimerEventArgs timerEventArgs)
        {
         
            // PlayMainForm is static and read on every tick, so the tick does nothing at all while
            // it is null.
            if (PlayMainForm != null && PlayMainForm.PlayerState == PlayerStateEnum.Playing)
            {
                IncrementMsPosition();
            }
        }

        /// <summary>
        /// Each share handler forwards straight to ShareHelper and keeps no state of its own.
        /// </summary>
        private void tsiFacebook_Click(object sender, EventArgs e)
        {
            ShareHelper.ShareFacebook();
        }

        private void tsiTwitter_Click(object sender, EventArgs e)
        {
            ShareHelper.ShareTwitter();
        }

        private void tsiGooglePlus_Click(object sender, EventArgs e)
        {
            ShareHelper.ShareGooglePlus();
        }

        private void tsiLinkedIn_Click(object sender, EventArgs e)
        {
            ShareHelper.ShareLinkedIn();
        }

        private void tsiEmail_Click(object sender, EventArgs e)
        {
            ShareHelper.ShareEmail();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.Exit closes the open forms through their normal closing path and ends
            // the message loop, rather than killing the process outright.
            Application.Exit();
        }

        private void tsdbOpen_ButtonClick(object sender, EventArgs e)
        {
            // The filter, single selection and an empty FileName are set on every open, so the
            // dialog never preselects the previously chosen file.
            openFileDialog1.Filter = Module.OpenFilesFilter;
            openFileDialog1.Multiselect = false;
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // Only a confirmed choice reaches AddFile, which does all of the loading and
                // resetting.
                AddFile(openFileDialog1.FileName);
            }
        }
        
        /// <summary>
        /// Loads a file in a fixed order: record the paths and timestamps, probe the media, reset
        /// labels, clipboard, undo history and bookmarks, release the previous wave, convert to a
        /// WAV, attach a reader to the result, then fill in the status bar, enable the UI and
        /// reload metadata. If the conversion returns null, everything before it has already been
        /// cleared and the editor is left disabled and empty.
        /// </summary>
        public void AddFile(string filepath)
        {
            Filepath = filepath;
            FirstJoinFile = filepath;
            // The creation and last-write times are taken from the file the user chose, not from
            // the converted copy made later.
            FileInfo fInfo = new FileInfo(filepath);
            dtCreated = fInfo.CreationTime;
            dtLastModified = fInfo.LastWriteTime;

            // The play path, the original path and Filepath all start out as the chosen file
            // itself.
            PlayFilepath = filepath;
            OriginalFilepath = filepath;
            RecentFilesHelper.AddRecentFile(filepath);
            tlblFile.Text = filepath;
            

            
           
            // The probe has to come first, because its duration fills the three time boxes just
            // below and its format fields fill the status bar once conversion succeeds.
            finfo = new FFMPEGInfo(filepath); //needed here
            DurationMsecs = finfo.DurationMsecs;
                        
            DurationStr = finfo.DurationStr;
            // With start at zero and both the end and duration boxes set to the full length, the
            // time boxes describe the whole clip.
            mskStart.Text = "00:00:00.000";
            mskEnd.Text = DurationStr;
            mskDuration.Text = DurationStr;

            //Setup labels
            for (int i = 0; i < WaveViewer.lstLabels.Count; i++)
            {
                // Each label control is removed by reference while lstLabels can still be indexed;
                // only after that are the panel and the list emptied. MaxLabelID goes back to 0,
                // so labels on the new file are numbered from the beginning again.
                fplLabels.Controls.Remove(WaveViewer.lstLabels[i]);
            }
            fplLabels.Controls.Clear();
            WaveViewer.lstLabels.Clear();
            WaveViewer.MaxLabelID = 0;

            // The viewer takes the panel's width but leaves Custom4dotsWaveViewer.VSHeight of its
            // height unused.
            WaveViewer.Width = fplWaveform.Width;
            WaveViewer.Height = fplWaveform.Height - Custom4dotsWaveViewer.VSHeight;
            WaveViewer.Visible = true;

            WaveViewer.LastPositionX = -1;

            // Each menu drop-down and the manager list behind it are cleared together, so the
            // Paste and Undo menus never list entries from the previous file.
            tsiPaste.DropDownItems.Clear();
            tsiUndo.DropDownItems.Clear();
            WaveViewer.WaveClipboardManager.WaveClipboards.Clear();
            WaveViewer.UndoManager.UndoActions.Clear();
            WaveViewer.UndoManager.RedoActions.Clear();
            WaveViewer.WaveItems.Clear();

            //Initialize overview draggable labels
            plOverviewLabels.Controls.Clear();
            // The bookmark handler is called directly with null sender and arguments, so it must
            // not depend on either of them.
            tiClearBookmarks_Click(null, null);

                      
            // Playback is stopped and the previous readers are released before the conversion
            // writes a new working file.
            DisposeWave();
            ConvertedFilepath = ConvertAudioVideo(filepath);
            // When conversion fails, the method returns with the old state already cleared and
            // the controls disabled, so the editor is left empty.
            if (ConvertedFilepath == null)
            {
                EnableDisable(false);
                return; //there was an error, so the file was not converted
            }
            // The reader is opened on the converted WAV, while ReadWaveBytes is passed the path
            // the user chose.
            waveFileReader = new WaveFileReader(ConvertedFilepath);
            WaveViewer.WaveStream = waveFileReader;
            WaveViewer.ActiveFile = ConvertedFilepath;
            WaveViewer.ReadWaveBytes(filepath);
            WaveViewer.FitToScreen();
            // The overview strip is refreshed only after FitToScreen has set the zoom for the new
            // file.
            CompleteWaveForm.Update();

            tslAudioFormat.Text = finfo.AudioFormat;
            tslBitrate.Text = finfo.BitRate;
            tslChannels.Text = finfo.Channels;
            tslSamplingRate.Text = finfo.SamplingRate;
            // Only the prefix is translated; DurationStr is taken exactly as the probe returned
            // it.
            tslDuration.Text = TranslateHelper.Translate("Duration") + " : " + DurationStr;
            SetupWaveFormHeight();

            EnableDisable(true);

            // This must follow EnableDisable(true), which has just enabled every Edit menu item.
            // Paste, undo and redo are switched back off because their lists are empty for a new
            // file.
            tsbtPaste.Enabled = false;
            tsiPaste.Enabled = false;
            tsiUndo.Enabled = false;
            tsiRedo.Enabled = false;
            tsbtUndo.Enabled = false;
            tsbtRedo.Enabled = false;

            // Album art goes back to the same-as-input marker with no remembered image, and the
            // metadata is reloaded from the new file.
            AlbumArtImageFile = SimpleMP3Cutter.FFMpegAlbumArtHelper.SameAsInputFile;
            SameAsInputAlbumArtImageFile = "";
            KeepSameMetadata = false;
            frmMetadata.FillInitialMetadata(filepath, this);

            
        }
        /// <summary>
        /// Resets the editor to an empty document: zoom 1 at position 0, no labels, clipboard, undo
        /// history or bookmarks, and no stream. Unlike AddFile, it leaves the editor enabled and it
        /// also drops dtMetadata. It finishes with a stereo WaveFormat built from the default
        /// working sampling rate and bit depth in the settings, so the viewer has a format even
        /// though it has no audio.
        /// </summary>
        public void InitializeBlank()
        {
            WaveViewer.ZoomFactor = 1;
            WaveViewer.StartPosition = 0;

            //Setup labels
            for (int i = 0; i < WaveViewer.lstLabels.Count; i++)
            {
                fplLabels.Controls.Remove(WaveViewer.lstLabels[i]);
            }
            fplLabels.Controls.Clear();
            WaveViewer.lstLabels.Clear();
            WaveViewer.MaxLabelID = 0;

            WaveViewer.Width = fplWaveform.Width;
            WaveViewer.Height = fplWaveform.Height - Custom4dotsWaveViewer.VSHeight;
            WaveViewer.Visible = true;

            WaveViewer.LastPositionX = -1;

            tsiPaste.DropDownItems.Clear();
            tsiUndo.DropDownItems.Clear();
            WaveViewer.WaveClipboardManager.WaveClipboards.Clear();
            WaveViewer.UndoManager.UndoActions.Clear();
            WaveViewer.UndoManager.RedoActions.Clear();
            WaveViewer.WaveItems.Clear();

            //Initialize overview draggable labels
            plOverviewLabels.Controls.Clear();
            tiClearBookmarks_Click(null, null);

            
            // DisposeWave closes the viewer's stream but leaves the reference in place, which is
            // why WaveStream is set to null right after.
            DisposeWave();
            
            WaveViewer.WaveStream = null;
            // This null lasts only until the end of the method, where a default format from the
            // settings is assigned.
            WaveViewer.WaveFormat = null;
            WaveViewer.ActiveFile = null;
            
            SetupWaveFormHeight();

            // A blank document still counts as editable, so the UI is enabled, unlike the
            // failed-conversion path in AddFile.
            EnableDisable(true);

            tsbtPaste.Enabled = false;
            tsiPaste.Enabled = false;
            tsiUndo.Enabled = false;
            tsiRedo.Enabled = false;
            tsbtUndo.Enabled = false;
            tsbtRedo.Enabled = false;

            AlbumArtImageFile = SimpleMP3Cutter.FFMpegAlbumArtHelper.SameAsInputFile;
            SameAsInputAlbumArtImageFile = "";
            KeepSameMetadata = false;
            dtMetadata = null;
            WaveViewer.WaveFormat = new WaveFormat(Properties.Settings.Default.DefaultWorkingSamplingRate, Properties.Settings.Default.DefaultWorkingBitsPerSample, 2);
        }
        /// <summary>
        /// Shows or hides the waveform handles, panels, time boxes and status labels, and enables
        /// or disables the file, edit, play, view and effects commands, all from the same flag.
        /// When the flag is false, the drag-and-drop hint is centred on the form and shown in place
        /// of the editor.
        /// </summary>
        public void EnableDisable(bool enabled)
        {
            picHandleLeft.Visible = enabled;
            picHandleRight.Visible = enabled;
            picHandleLeftDown.Visible = enabled;
            picHandleRightDown.Visible = enabled;
            picPlayLeft.Visible = enabled;
            // picPlayLine is the only control here that is null-checked, so this method can run
            // before that control has been created.
            if (picPlayLine != null)
            {
                picPlayLine.Visible = enabled;
            }
            picPlayRight.Visible = enabled;
            CompleteWaveForm.Visible = enabled;
            grpControls.Visible = enabled;
            plOverviewLabels.Visible = enabled;
            
            closeToolStripMenuItem.Enabled = enabled;
            tiCutSelection.Enabled = enabled;
            tiCutSelection2.Enabled = enabled;
            tsbSsveWholeClip.Enabled = enabled;
            tiCutWholeClip2.Enabled = enabled;
            tiSplitParts.Enabled = enabled;
            tiSplitParts2.Enabled = enabled;
            tiSplitTime.Enabled = enabled;
            tiSplitTime2.Enabled = enabled;
            tsbOutputProfile.Enabled = enabled;
            tslAudioFormat.Visible = enabled;
            tslBitrate.Visible = enabled;
            tslChannels.Visible = enabled;
            tslSamplingRate.Visible = enabled;
            tslDuration.Visible = enabled;
            fplWaveform.Visible = enabled;
            tsiPrint.Enabled = enabled;
            tsiPrintSetup.Enabled = enabled;
            tsiPrintPreview.Enabled = enabled;

            // Separators and other non-menu items cast to null and are skipped. The empty catch
            // keeps a failure on one item from stopping the remaining items. The Play and View
            // loops below follow the same pattern.
            for (int i = 0; i < tsiEdit.DropDownItems.Count; i++)
            {
                try
                {
                    var menuItem = tsiEdit.DropDownItems[i] as ToolStripMenuItem;
                    if (menuItem == null)
                    {
                        continue;
                    }
                    menuItem.Enabled = enabled;
                }
                catch { }
            }
            for (int i = 0; i < tsiPlay.DropDownItems.Count; i++)
            {
                try
                {
                    var menuItem = tsiPlay.DropDownItems[i] as ToolStripMenuItem;
                    if (menuItem == null)
                    {
                        continue;
                    }
                    menuItem.Enabled = enabled;
                }
                catch { }
            }
            for (int i = 0; i < tsiView.DropDownItems.Count; i++)
            {
                try
                {
                    var menuItem = tsiView.DropDownItems[i] as ToolStripMenuItem;
                    if (menuItem == null)
                    {
                        continue;
                    }
                    menuItem.Enabled = enabled;
                }
                catch { }
            }
            tsbPlayPreview.Enabled = enabled;
            tsbStop.Enabled = enabled;
            tsbCut.Enabled = enabled;
            lblDuration.Visible = enabled;
            lblEndTime.Visible = enabled;
            lblStartTime.Visible = enabled;
            mskStart.Visible = enabled;
            mskEnd.Visible = enabled;
            mskDuration.Visible = enabled;
            plControls.Visible = enabled;
            HScrollBar.Visible = enabled;
            
            if (!enabled)
            {
                // The hint is centred in the client area. For example, an 800x600 client area and
                // a 200x40 label give Top 280 and Left 300.
                lblDragDrop.Top = ClientRectangle.Height / 2 - lblDragDrop.Height / 2;
                lblDragDrop.Left = ClientRectangle.Width / 2 - lblDragDrop.Width / 2;
                // Parenting the label to the form keeps it visible while the waveform panel and
                // the other controls are hidden.
                lblDragDrop.Parent = this;
            }
            
            lblDragDrop.Visible = !enabled;
            // Unlike the loops above, this casts to ToolStripItem, so separators in the Effects
            // menu are toggled as well.
            foreach (var menuItem in tsiEffects.DropDownItems)
            {
                ((ToolStripItem)menuItem).Enabled = enabled;
            }
            // The volume meters appear only when both ShowVolumeMeters and enabled are true, so
            // disabling the editor hides them whatever the setting is.
            lblVolmL.Visible = ShowVolumeMeters && enabled;
            lblVolmR.Visible = ShowVolumeMeters && enabled;
            volmL.Visible = ShowVolumeMeters && enabled;
            volmR.Visible = ShowVolumeMeters && enabled;
            tsZoom.Visible = enabled;
            chkZoomTool.Visible = enabled;
            tiCutComments.Enabled = enabled;
            outputSettingsToolStripMenuItem.Enabled = enabled;
            importAudioToolStripMenuItem.Enabled = enabled;
            editMetadataToolStripMenuItem.Enabled = enabled;
            importLabelsFromFileToolStripMenuItem.Enabled = enabled;
            exportLabelsToFileToolStripMenuItem.Enabled = enabled;
            tiDetectSilence.Enabled = enabled;
            tiExportSelection.Enabled = enabled;
            tiExportWholeClip.Enabled = enabled;
            importAudioAndMixWithSelectionToolStripMenuItem.Enabled = enabled;
        }
        public void DisposeWave()
        {
            // The playback of this window (position timer, then the device, stopped and disposed)
            // stops first.
            if (PlayerState != PlayerStateEnum.Stopped || SoundOutput != null)
                tsbStop_Click(null, null);
            // Each reader is set to null after disposal, so a second call to DisposeWave skips it
            // instead of disposing it again.
            if (waveFileReader != null)
            {
                waveFileReader.Dispose();
                waveFileReader = null;
            }
            if (mp3FileReader != null)
            {
                mp3FileReader.Dispose();
                mp3FileReader = null;
            }
            // The viewer's stream reference is closed but left assigned. AddFile replaces it with
            // a new reader and InitializeBlank sets it to null.
            if (WaveViewer.WaveStream != null)
            {
                WaveViewer.WaveStream.Close();
                WaveViewer.WaveStream.Dispose();
            }
            WaveViewer.ActiveFile = "";
        }
      
        private void tsdbOpen_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items in the open button's drop-down carry the full file path as their text, and
            // that text is passed straight to AddFile.
            AddFile(e.ClickedItem.Text);
        }
        private void helpGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShareHelper.Open(Module.HelpURL);
        }

        private void tiHelpFeedback_Click(object sender, EventArgs e)
        {
            // The short title is URL-encoded so that spaces or symbols in it stay intact inside
            // the query string.
            ShareHelper.Open("https://vendor.example/support/bugfeature.php?app=" + System.Web.HttpUtility.UrlEncode(Module.ShortApplicationTitle));
        }
        /// <summary>
        /// Checks which encoders in an XML list actually produce output for a given extension. For
        /// each Encoder under the matching Format node, it runs ffmpeg with that encoder's
        /// parameters on five seconds of audio (-vn drops video, -t 5 limits length, -y overwrites)
        /// and counts the encoder as working if the output file exists afterwards. Working encoders
        /// are written to the report first and failures after them.
        /// </summary>
        private void EncoderTest(string format)
        {

            StreamWriter sw = new StreamWriter("c:\\1\\1" + "encoder-test-" + format + ".txt");
            XmlDocument doc = new XmlDocument();
            doc.Load("c:\\1\\output-format.xml");
            // The extension is inserted into an XPath attribute test, so only a Format element
            // whose extension attribute equals it exactly is matched.
            XmlNode xnParent = doc.SelectSingleNode("//Format[@extension='" + format + "']");
            List<string> lstErrors = new List<string>();
            if (xnParent == null)
            {
                sw.WriteLine("No node was found !");
                sw.Close();
                sw.Dispose();
                return;
            }
            XmlNodeList xnLst = xnParent.SelectNodes(".//Encoder");
            for (int i = 0; i < xnLst.Count; i++)
            {
                string name = xnLst[i].Attributes.GetNamedItem("name").Value;
                string param = xnLst[i].Attributes.GetNamedItem("parameters").Value;
                string filepath = "c:\\1\\test" + i.ToString() + "." + format;
                // Any old output is deleted first, so a file that exists after the run can only
                // have been written by this run.
                if (File.Exists(filepath))
                {
                    File.Delete(filepath);
                } 
                // A fresh ffmpeg process is prepared for each encoder before its arguments are
                // set.
                CreateFFMpegProcess();
                psFFMpeg.StartInfo.Arguments = " -y -i \"c:\\1\\natgeo.mp4\" -vn -t 5 " + param + " \"" + filepath + "\"";
                psFFMpeg.Start();
                // Waiting for exit is what makes the existence check below meaningful.
                psFFMpeg.WaitForExit();
                if (File.Exists(filepath))
                {
                    sw.WriteLine(name + " " + param);
                }
                else
                {
                    lstErrors.Add("Not supported : " + name + " " + param);
                }
            }
            // Failures were held back in lstErrors so that they are listed after all of the
            // working encoders.
            for (int i = 0; i < lstErrors.Count; i++)
            {
                sw.WriteLine(lstErrors[i]);
            }
            sw.Flush();
            sw.Close();
            sw.Dispose();
        }
        /// <summary>
        /// Reads a comma-separated text, defines eight tokens in lstA, and then, for every ordering
        /// of the digits 1 to 8, writes that ordering and the text decoded with it to a report. The
        /// report writer sw and the split pieces lek are fields, because the recursive GetIntList
        /// reads them instead of taking them as parameters.
        /// </summary>
        private void Edward()
        {

            string ss = File.ReadAllText(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\crypto-edward-elgar.txt");
            lstA.Clear();
            using (sw = new StreamWriter("c:\\1\\edward.txt"))
            {
                // The position of each token in lstA is the index DecodeEdward uses to look up
                // that token's digit in the current ordering, so this order ties each token to a
                // digit.
                lstA.Add("-cu");
                lstA.Add("-cd");
                lstA.Add("]");
                lstA.Add("[");
                lstA.Add("v");
                lstA.Add("^");
                lstA.Add("cu");
                lstA.Add("cd");
                lek = ss.Split(new string[] { "," }, StringSplitOptions.None);
                lstenum.Clear();
                // Each pass fixes the first digit, and GetIntList fills the remaining seven
                // positions. That gives 8 x 5040 = 40320 orderings in total.
                for (int i = 1; i <= 8; i++)
                {
                    List<int> lstii = new List<int>();
                    GetIntList(lstii, i);
                }
            }
        }
        /// <summary>
        /// Builds orderings depth-first. k is appended only if it is not already present, so a
        /// repeated digit ends that branch silently. When the list reaches eight digits, they are
        /// joined (for example 12345678), added to lstenum and written to the report together with
        /// DecodeEdward's output. Each child call gets its own copy of the list, so sibling
        /// branches never see each other's digits.
        /// </summary>
        private void GetIntList(List<int> lsti, int k)
        {
            if (lsti.IndexOf(k) < 0)
            {
                lsti.Add(k);
                if (lsti.Count == 8)
                {
                    string strlsti = "";
                    for (int j = 0; j < lsti.Count; j++)
                    {
                        strlsti += lsti[j].ToString();
                    }
                    lstenum.Add(strlsti);
                    sw.WriteLine("LSTI=" + strlsti);
                    string ls = DecodeEdward(lsti, lek);
                    sw.WriteLine(ls);
                    sw.WriteLine();
                }
                else
                {
                    for (int m = 1; m <= 8; m++)
                    {
                        // This skips only the digit just added. Earlier digits are rejected by the
                        // IndexOf check at the start of the next call.
                        if (m != k)
                        {
                            List<int> lstiii = new List<int>();
                            lstiii.AddRange(lsti);
                            GetIntList(lstiii, m);
                        }

                    }
                }
            }
        }
        /// <summary>
        /// For each comma-separated piece, tokens from lstA are stripped from the front and the
        /// ordering's digit for each matched token is added to a running sum. A non-zero sum
        /// becomes the character code sum + 96. For example, with ordering 12345678 and the piece
        /// cu, index 6 gives digit 7 and therefore character code 103.
        /// </summary>
        private string DecodeEdward(List<int> lsti, string[] msg)
        {
            string l = "";
            for (int m = 0; m < msg.Length; m++)
            {
                string ss = msg[m].Trim();
                int ii = 0;
                while (ss.Length > 0)
                {
                    for (int n = 0; n < lstA.Count; n++)
                    {
                        if (ss.Trim().StartsWith(lstA[n]))
                        {
                            ii += lsti[n];
                            ss = ss.Substring(lstA[n].Length);
                        }
                    }
                }
                // A piece that matched nothing leaves a sum of 0 and adds no character, so the
                // output can be shorter than the number of pieces.
                if (ii > 0)
                {
                    int tt = 97;
                    tt--;
                    char cc = (char)(ii + tt);
                    l += cc + "";
                }
            }
            return l;
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout frmA = new frmAbout();
            // Shown modally with this form as owner, so the main window is blocked until the
            // dialog closes.
            frmA.ShowDialog(this);
        }

        private void followUsOnTwitterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShareHelper.Open("http://www.twitter.com/ExampleVendorSoftware");
        }

        private void visit4dotsSoftwareWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShareHelper.Open("http://vendor.example");
        }
        /// <summary>
        /// LangCodes, LangDesc and LangImg are parallel lists read at the same index. Indexes 0 to
        /// 24 go into the first submenu and the rest into the second, so 30 languages would split
        /// 25 and 5. The item whose code equals the saved Language setting starts checked.
        /// </summary>
        private void AddLanguageMenuItems()
        {
            for (int i = 0; i < frmLanguage.LangCodes.Count; i++)
            {
                ToolStripMenuItem newitem = new ToolStripMenuItem();
                newitem.Text = frmLanguage.LangDesc[i];
                newitem.Tag = frmLanguage.LangCodes[i];
                newitem.Image = frmLanguage.LangImg[i];
                if (Properties.Settings.Default.Language == frmLanguage.LangCodes[i])
                {
                    newitem.Checked = true;
                }
                newitem.Click += new EventHandler(tiLang_Click);
                if (i < 25)
                {
                    languages1ToolStripMenuItem.DropDownItems.Add(newitem);
                }
                else
                {
                    languages2ToolStripMenuItem.DropDownItems.Add(newitem);
                }
            }
        }
        private void tiLang_Click(object sender, EventArgs e)
        {
            // The language code travels in the item's Tag, which was set in AddLanguageMenuItems.
            ToolStripMenuItem clickedOne = (ToolStripMenuItem)sender;
            string language_code = clickedOne.Tag.ToString();
            ChangeLanguage(language_code);
            // Both submenus are walked and compared by reference, so the clicked item ends up as
            // the only checked item across the two lists. Every item in them must be a
            // ToolStripMenuItem, or the cast fails.
            for (int i = 0; i < languages1ToolStripMenuItem.DropDownItems.Count; i++)
            {
                ToolStripMenuItem eachOne = (ToolStripMenuItem)languages1ToolStripMenuItem.DropDownItems[i];
                if (eachOne == clickedOne)
                {
                    eachOne.Checked = true;
                }
                else
                {
                    eachOne.Checked = false;
                }
            }
            for (int i = 0; i < languages2ToolStripMenuItem.DropDownItems.Count; i++)
            {
                ToolStripMenuItem eachOne = (ToolStripMenuItem)languages2ToolStripMenuItem.DropDownItems[i];
                if (eachOne == clickedOne)
                {
                    eachOne.Checked = true;
                }
                else
                {
                    eachOne.Checked = false;
                }
            }

        }
        /// <summary>
        /// Stores the new language code, applies it, saves the settings, asks the user to restart
        /// and exits. Saving before the message and the exit is what makes the choice persist. The
        /// finally block clears InChangeLanguage even if any of these steps throws.
        /// </summary>
        private void ChangeLanguage(string language_code)
        {
            try
            {
                Instance = null;
                InChangeLanguage = true;
                Properties.Settings.Default.Language = language_code;
                frmLanguage.SetLanguage();
                Properties.Settings.Default.Save();
                Module.ShowMessage("Please restart the application !"); //after setting the new language setting
                Application.Exit();
            }
            finally
            {
                InChangeLanguage = false;
            }
        }
        private void SaveSizeLocation()
        {
            // When the window is maximized, the saved bounds are the maximized ones.
            // AdjustSizeLocation ignores them in that case and simply maximizes again.
            Properties.Settings.Default.Maximized = this.WindowState == FormWindowState.Maximized;
            Properties.Settings.Default.Left = this.Left;
            Properties.Settings.Default.Top = this.Top;
            Properties.Settings.Default.Width = this.Width;
            Properties.Settings.Default.Height = this.Height;
            Properties.Settings.Default.Save();
        }
        /// <summary>
        /// Restores the saved window state. A saved Width of -1 means nothing has been saved yet,
        /// so the window is centred. Otherwise Height 0, Left -1 and Top -1 each mean "keep the
        /// current value". The result is then clamped to at least 300x300 with non-negative Left
        /// and Top, so a saved width of 250 becomes 300 and a saved Left of -8 becomes 0.
        /// </summary>
        private void AdjustSizeLocation()
        {
            if (Properties.Settings.Default.Maximized)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                if (Properties.Settings.Default.Width == -1)
                {
                    //first run
                    this.CenterToScreen();
                }
                else
                {
                    this.Width = Properties.Settings.Default.Width;  
                    if (Properties.Settings.Default.Height != 0)
                    {
                        this.Height = Properties.Settings.Default.Height;
                    }
                    if (Properties.Settings.Default.Left != -1)
                    {
                        this.Left = Properties.Settings.Default.Left;
                    }
                    if (Properties.Settings.Default.Top != -1)
                    {
                        this.Top = Properties.Settings.Default.Top;
                    }
                    if (this.Width < 300)
                    {
                        this.Width = 300;
                    }
                    if (this.Height < 300)
                    {
                        this.Height = 300;
                    }
                    if (this.Left < 0)
                    {
                        this.Left = 0;
                    }
                    if (this.Top < 0)
                    {
                        this.Top = 0;
                    }
                }
            }
        }

        /// <summary>
        /// The order of this list is the order of frmEffect.EffectType. tsiEffect_Click turns a menu
        /// position into that enum, so adding or reordering entries here must match the enum.
        /// </summary>
        private void AddEffectsMenuItems()
        {
            List<string> lst = new List<string>();
            lst.Add(TranslateHelper.Translate("Fade In"));
            lst.Add(TranslateHelper.Translate("Fade Out"));
            lst.Add(TranslateHelper.Translate("Echo"));
            lst.Add(TranslateHelper.Translate("All-Pass Filter"));
            lst.Add(TranslateHelper.Translate("Phaser"));
            lst.Add(TranslateHelper.Translate("Tempo"));
            lst.Add(TranslateHelper.Translate("Bandpass Filter"));
            lst.Add(TranslateHelper.Translate("Bandreject Filter"));
            lst.Add(TranslateHelper.Translate("Bass"));
            lst.Add(TranslateHelper.Translate("Bauer stereo to binaural transf."));
            lst.Add(TranslateHelper.Translate("Chorus"));
            lst.Add(TranslateHelper.Translate("Earwax"));
            lst.Add(TranslateHelper.Translate("Equalizer"));
            lst.Add(TranslateHelper.Translate("Flanger"));
            lst.Add(TranslateHelper.Translate("Highpass"));
            lst.Add(TranslateHelper.Translate("Lowpass"));
            lst.Add(TranslateHelper.Translate("Silence Remove"));
            lst.Add(TranslateHelper.Translate("Treble"));
            lst.Add(TranslateHelper.Translate("Volume"));
            lst.Add(TranslateHelper.Translate("Normalize"));
            lst.Add(TranslateHelper.Translate("Reverse"));
            lst.Add(TranslateHelper.Translate("Stereo to Mono"));
            lst.Add(TranslateHelper.Translate("Noise Reduction"));
            lst.Add(TranslateHelper.Translate("Swap Stereo Channels"));
            lst.Add(TranslateHelper.Translate("Mute Stereo Channels"));
            lst.Add(TranslateHelper.Translate("Crossfade"));
               
            // New items are appended after whatever the Effects menu already contains.
            // tsiEffect_Click counts positions from tsiEffectsSeparator, so these 26 items must
            // follow that separator directly.
            for (int i = 0; i < lst.Count; i++)
            {
                ToolStripMenuItem ti = new ToolStripMenuItem(lst[i]);
                tsiEffects.DropDownItems.Add(ti);
                ti.Click += new EventHandler(tsiEffect_Click);
            }

        }
        private void tsiEffect_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem ti = (ToolStripMenuItem)sender;
            // The enum index is the item's position minus the position just after the separator.
            // With the separator at index 2, the item at index 5 gives 5 - 3 = 2, the third entry
            // in the list.
            int startindex = tsiEffects.DropDownItems.IndexOf(tsiEffectsSeparator) + 1;
            int i = tsiEffects.DropDownItems.IndexOf(ti) - startindex;
            // A selection where EndMsecs is exactly StartMsecs + 1 is treated as empty, and the
            // effect is applied to the whole clip instead.
            if (WaveViewer.EndMsecs == WaveViewer.StartMsecs + 1)
            {
                //nothing selected
                WaveViewer.SelectAll();
            }
            frmEffect frmE = new frmEffect((frmEffect.EffectType)i, this);
            // The preview file is registered as temporary before the dialog opens, so it is
            // tracked even if the user cancels.
            Module.GeneratedTemporaryFiles.Add(frmE.PreviewFilepath);
            if (frmE.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    frmLog.WriteToLog("Generating Effect", true);
                    // A single undo action is recorded before any label is processed. The clone
                    // taken here is handed back after the loop, so all of the per-label edits are
                    // tied together.
                    WaveViewer.UndoManager.AddUndoAction(UndoActionType.Effect);
                    List<UndoAction> undoActions = WaveViewer.UndoManager.CloneUndoActions();
                    int iterations = 1;
                    if (frmE.chkApplyEffectsToSelectedLabels.Checked == true)
                    {      
                        // In label mode the loop runs once per label, and labels whose index is
                        // not in lstSelectedLabels are skipped below.
                        iterations = WaveViewer.lstLabels.Count;
                    }
                    for (int j = 0; j < iterations; j++)
                    {
                        int label_msecs_start = -1;
                        int label_msecs_end = -1;
                        if (frmE.chkApplyEffectsToSelectedLabels.Checked == false)
                        {
                            label_msecs_start = WaveViewer.StartMsecs;
                            label_msecs_end = WaveViewer.EndMsecs;
                        }
                        else
                        {
                            if (frmE.lstSelectedLabels.IndexOf(j) < 0)
                            {
                                continue;
                            }
                            else
                            {
                                label_msecs_start = WaveViewer.lstLabels[j].StartMsecs;
                                label_msecs_end = WaveViewer.lstLabels[j].EndMsecs;
                            }
                        }
                        // Each pass selects its own range first, because the Normalize and default
                        // branches act on the current selection or on the given bounds.
                        WaveViewer.SelectMsecs(label_msecs_start, label_msecs_end);
                        if (frmE.CurrentEffectType == frmEffect.EffectType.Normalize)
                        {
                            string wav_filepath = Properties.Settings.Default.TempPath + System.Guid.NewGuid().ToString() + ".wav";
                            Module.GeneratedTemporaryFiles.Add(wav_filepath);
                            WaveViewer.WriteSelectionToFile(wav_filepath);
                            FFMpegNormalizer.NormalizeAudio(wav_filepath);
                            // The bounds are copied before Delete, so the normalized audio is
                            // reimported and reselected at exactly the range it came from.
                            int _start = label_msecs_start;
                            int _end = label_msecs_end;

                            WaveViewer.Delete(false, true);
                            
                            ImportFile(wav_filepath, true, _start, (int)frmE.CurrentEffectType);
                            WaveViewer.SelectMsecs(_start, _end);
                        }
                        else if (frmE.CurrentEffectType == frmEffect.EffectType.CrossFade)
                        {
                            frmE.CrossFadeFromEffectsForm(WaveViewer, this, label_msecs_start, label_msecs_end);
                        }
                        else
                        {
                            string wav_filepath = Properties.Settings.Default.TempPath + System.Guid.NewGuid().ToString() + ".wav";
                            string temp_filepath = Properties.Settings.Default.TempPath + System.Guid.NewGuid().ToString() + ".wav";
                            Module.GeneratedTemporaryFiles.Add(wav_filepath);
                            Module.GeneratedTemporaryFiles.Add(temp_filepath);
                            
                            WaveViewer.WriteToFile(label_msecs_start, label_msecs_end, wav_filepath); 
                            CutArguments cutArgs = new CutArguments();
                            cutArgs.IsEffectsArgument = true;
                            // ProcessWhenFinished is false so that each pass's cut does not
                            // trigger the usual finishing step while more labels are still to be
                            // processed.
                            cutArgs.ProcessWhenFinished = false;
                            string fadeoutstarttime = "";
                            if (frmE.EffectArgs.IndexOf("EFFECTS_INPUT_FADEOUT_START_MSECS") >= 0)
                            {
                                // The fade-out start is measured from the beginning of the
                                // extracted piece. For example, a range of 2000 to 12000 ms with a
                                // 3000 ms fade gives 10000 - 3000 = 7000 ms.
                                fadeoutstarttime = TimeUpDownControl.MsecsToSecsString(label_msecs_end - label_msecs_start - frmE.FadeOutMsecs);    
                            }
                            // The effect's argument template has its input, output and fade-out
                            // placeholders replaced with this pass's temporary files and computed
                            // start.
                            cutArgs.CutArgs.Add(frmE.EffectArgs.Replace("EFFECT_INPUT_FILEPATH", wav_filepath).Replace("EFFECT_OUTPUT_FILEPATH", temp_filepath).Replace("EFFECTS_INPUT_FADEOUT_START_MSECS", fadeoutstarttime));
                            cutArgs.TotalMsecs = label_msecs_end - label_msecs_start;
                            cutArgs.InputFilename = wav_filepath;
                            cutArgs.OutputFilenames.Add(temp_filepath);
                            cutArgs.StartMsecs = label_msecs_start;
                            cutArgs.EndMsecs = label_msecs_end;
                            ExecuteCutWithArguments(cutArgs);
                        }

                    }
                    // Undo bookkeeping, menus and redraws are done once, after every pass, rather
                    // than once per label.
                    WaveViewer.UndoManager.UpdateUndoActionsForMultipleActions(undoActions);
                    WaveViewer.UndoManager.SetupUndoMenuItems();
                    WaveViewer.UpdateWaveViewer();
                    CompleteWaveForm.Update();
                }
                finally
                {
                    // The cursor is restored in finally even if a pass throws. UpdateLabels runs
                    // only after a normal finish.
                    this.Cursor = null;
                }
                WaveViewer.UpdateLabels(null);
            }
        }

        /// <summary>
        /// Chooses a title suffix: if neither free flag is set, an empty frmAbout.LDT gives the
        /// trial text and anything else gives the licensed text. Otherwise FreeForPersonalUse is
        /// checked before the commercial flag, so it wins when both are set. The translated suffix
        /// is uppercased and appended to ApplicationTitle, for example " - LICENSED VERSION".
        /// </summary>
        private void SetTitle()
        {
            string title = "";
           if (!FreeForPersonalUse && !FreeForPersonalAndCommercialUse)
            {
                if (frmAbout.LDT == string.Empty) //unlicensed trial version message
                {
                    title += " - " + TranslateHelper.Translate("Trial Version - Unlicensed - Please Buy !");
                }
                else //licensed version
                {
                    title += " - " + TranslateHelper.Translate("Licensed Version");
                }
            }
           else if (FreeForPersonalUse)
           {
               title += " - " + TranslateHelper.Translate("Free for Personal Use Only - Please Donate !");
           }
           else if (FreeForPersonalAndCommercialUse)
           {
               title += " - " + TranslateHelper.Translate("Free for Personal and Commercial Use - Please Donate !");
           }
           this.Text = Module.ApplicationTitle + title.ToUpper();
        }

    }
}
