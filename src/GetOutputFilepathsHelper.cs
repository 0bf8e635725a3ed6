/*
 * Works out where cut, split and joined audio is written. GetOutputFolder turns the OutputFolder
 * setting into a folder for a given source file. The list builders call GetFinalOutputFilename
 * once per output part, passing that folder and the OutputFileExtension setting.
 * GetFinalOutputFilename builds the name from the filename pattern or a label and adds a .partN
 * tag when a clip number is given. When the target already exists, it applies the OutputWhenExists
 * setting, which can show a dialog or search for a free suffixed or prefixed name. The overloads
 * that take no source path read it from frmMainOwner, so that field must be set before they are
 * called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace SimpleMP3Cutter
{
    public class GetOutputFilepathsHelper
    {

        /// <summary>
        /// Form that supplies the source path, the wave viewer length and the dialog owner; members
        /// that dereference it throw NullReferenceException while it is null.
        /// </summary>
        public frmMain frmMainOwner = null;

        /// <summary>
        /// Maps the trimmed OutputFolder setting to a folder. An empty value or the translated
        /// "Same as Audio Folder" text gives the source file's folder. The translated "Desktop"
        /// text gives the user's desktop, and a value starting with "&gt;" names a subfolder of the
        /// source folder. Any other value is returned as stored and used as the folder path itself.
        /// </summary>
        public string GetOutputFolder(string filepath)
        {
            string result = "";

            if (Properties.Settings.Default.OutputFolder.Trim() == TranslateHelper.Translate("Same as Audio Folder") || Properties.Settings.Default.OutputFolder.Trim() == string.Empty)
            {
                result = Path.GetDirectoryName(filepath);
            }
            else if (Properties.Settings.Default.OutputFolder.Trim() == TranslateHelper.Translate("Desktop"))
            {
                result = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            }
            else if (Properties.Settings.Default.OutputFolder.Trim().StartsWith(">"))
            {
                // The subfolder is whatever follows the first " : ". For example, a setting "> x :
                // cuts" with source C:\music\a.mp3 gives C:\music\cuts; with no separator, or
                // nothing after it, the source folder is used.
                int pos = Properties.Settings.Default.OutputFolder.Trim().IndexOf(" : ");
                if (pos >= 0)
                {
                    string subfolder = Properties.Settings.Default.OutputFolder.Trim().Substring(pos + " : ".Length);
                    if (subfolder == string.Empty)
                    {
                        result = Path.GetDirectoryName(filepath);
                    }
                    else
                    {
                        subfolder = Path.Combine(Path.GetDirectoryName(filepath), subfolder);

                        // The subfolder is created on first use; any failure while checking or
                        // creating it is rethrown as a plain Exception whose message carries the
                        // full subfolder path.
                        try
                        {
                            if (!Directory.Exists(subfolder))
                            {
                                Directory.CreateDirectory(subfolder);
                            }
                            result = subfolder;
                        }
                        catch
                        {
                            throw new Exception("Error could not create subfolder ! : " + subfolder);
                        }
                    }
                }
                else
                {
                    result = Path.GetDirectoryName(filepath);
                }
            }
            else
            {
                result = Properties.Settings.Default.OutputFolder;
            }

            return result;
        }

        /// <summary>
        /// Builds one output path per split part, numbered from 1 as .part1, .part2 and so on. With
        /// chk_equal_parts the count is num_equal_parts; with chk_time it is the wave length
        /// divided by the part length, rounded up. If neither flag is set the list is empty. Each
        /// path goes through GetFinalOutputFilename, so an existing file may already be marked for
        /// skip or renamed here.
        /// </summary>
        public List<string> GetOutputFilepathsForSplitParts(string filepath, bool chk_equal_parts, bool chk_time, bool chk_filesize, int num_equal_parts, string time_part, long filesize)
        {
            List<string> outputfilenames = new List<string>();

            string format = Properties.Settings.Default.OutputFileExtension;
            string outputfolder = GetOutputFolder(filepath);
            if (chk_equal_parts)
            {
                int totparts = num_equal_parts;
                for (int i = 0; i < totparts; i++)
                {
                    outputfilenames.Add(GetFinalOutputFilename(filepath, i + 1, outputfolder, format, ""));
                }
            }
            else if (chk_time)
            {
                int totalmsecs = this.frmMainOwner.WaveViewer.MSecsLength;
                // Rounding up keeps the remainder as a final shorter part: 125000 ms split into
                // 60000 ms parts gives 2 whole parts plus 5000 ms left over, so 3 parts.
                int partmsecs = TimeUpDownControl.StringToMsecs(time_part);
                int totparts = (int)((double)totalmsecs / partmsecs);
                if ((int)((double)totalmsecs % partmsecs) > 0)
                {
                    totparts++;
                }
                for (int i = 0; i < totparts; i++)
                {
                    outputfilenames.Add(GetFinalOutputFilename(filepath, i + 1, outputfolder, format, ""));
                }
            }
            return outputfilenames;
        }

        /// <summary>
        /// Joined clips, or a single segment, produce one unnumbered path; otherwise each segment
        /// gets its own .partN path. A segments_count of zero with join_clips false gives an empty
        /// list.
        /// </summary>
        public List<string> GetOutputFilepaths(string filepath, bool join_clips, int segments_count)
        {
            List<string> outputfilenames = new List<string>();

            string format = Properties.Settings.Default.OutputFileExtension;
            string outputfolder = GetOutputFolder(filepath);
            if ((join_clips) || (segments_count == 1))
            {
                outputfilenames.Add(GetFinalOutputFilename(filepath, outputfolder, format));
            }
            else
            {
                for (int i = 0; i < segments_count; i++)
                {
                    outputfilenames.Add(GetFinalOutputFilename(filepath, i+1, outputfolder, format, ""));
                }
            }
            return outputfilenames;
        }

        /// <summary>
        /// Single output path for the current source file, with no part number.
        /// </summary>
        public string GetOutputFilename()
        {
            return GetFinalOutputFilename(frmMainOwner.OriginalFilepath, GetOutputFolder(frmMainOwner.OriginalFilepath), Properties.Settings.Default.OutputFileExtension);
        }

        /// <summary>
        /// Uses label_filename in place of the filename pattern, still placed in the computed
        /// output folder with the configured extension and without a part number.
        /// </summary>
        public string GetLabelOutputFilename(string label_filename)
        {
            return GetFinalOutputFilename(frmMainOwner.OriginalFilepath, -1, GetOutputFolder(frmMainOwner.OriginalFilepath), Properties.Settings.Default.OutputFileExtension, label_filename);
        }

        /// <summary>
        /// Output path for clip number clipnum of the current source, tagged .partN.
        /// </summary>
        public string GetOutputFilename(int clipnum)
        {
            return GetFinalOutputFilename(frmMainOwner.OriginalFilepath, clipnum, GetOutputFolder(frmMainOwner.OriginalFilepath), Properties.Settings.Default.OutputFileExtension, "");
        }

        /// <summary>
        /// Shortcut for the unnumbered, unlabelled case; -1 tells the full overload to add no part
        /// tag.
        /// </summary>
        public string GetFinalOutputFilename(string filepath, string outputfolder, string format)
        {
            return GetFinalOutputFilename(filepath, -1, outputfolder, format, "");
        }

        /// <summary>
        /// The result may be a plain path, the path with a "|||SKIP|||" prefix, the text
        /// "|||CANCEL|||" when the ask dialog is cancelled, or whatever name was typed in that
        /// dialog. OutputWhenExists is consulted only when the target file already exists.
        /// </summary>
        public string GetFinalOutputFilename(string filepath, int clipnum, string outputfolder, string format, string label_filename)
        {
            string outputfilename = "";
            if (label_filename != string.Empty)
            {
                outputfilename = label_filename;
            }
            else
            {
                // Both [FILENAME] and [filename] become the source name without extension. For
                // example, pattern "[FILENAME]_cut", source song.wav, clip 2 and format ".mp3"
                // give song_cut.part2.mp3.
                outputfilename = Properties.Settings.Default.OutputFilenamePattern.Replace("[FILENAME]", Path.GetFileNameWithoutExtension(filepath)).Replace("[filename]", Path.GetFileNameWithoutExtension(filepath));
            }

            if (clipnum != -1)
            {
                outputfilename = outputfilename + ".part" + clipnum.ToString();
            }

            string fullfilepath = "";

            // A leading dot is dropped so that "mp3" and ".mp3" both yield a single dot before the
            // extension.
            if (format.StartsWith("."))
            {
                format = format.Substring(1);
            }
            fullfilepath = Path.Combine(outputfolder, outputfilename + "." + format);

            if (File.Exists(fullfilepath))
            {
                if (Properties.Settings.Default.OutputWhenExists == 0)
                {
                    // overwrite
                    return fullfilepath;
                }
                else if (Properties.Settings.Default.OutputWhenExists == 1)
                {
                    // skip
                    return "|||SKIP|||" + fullfilepath;
                }
                else if (Properties.Settings.Default.OutputWhenExists == 2)
                {
                    // always ask

                    if (frmOutputFileAsk.OutputFileActionRepeat == false || ((frmOutputFileAsk.OutputFileActionRepeat == true) && (frmOutputFileAsk.RepeatActionIndex == 2)))
                    {
                        // The dialog is shown when no repeat action is stored, or when the stored
                        // action has index 2, in which case the rename option starts checked.
                        frmOutputFileAsk f = new frmOutputFileAsk(Path.GetFileName(fullfilepath), Path.GetDirectoryName(fullfilepath), frmMainOwner);

                        if ((frmOutputFileAsk.OutputFileActionRepeat == true) && (frmOutputFileAsk.RepeatActionIndex == 2))
                        {
                            f.rdRename.Checked = true;
                        }

                        // OK with skip chosen returns the skip-marked path; OK with any other
                        // choice returns the text box contents as typed; any other dialog result
                        // cancels.
                        DialogResult outdr = f.ShowDialog();
                        if (outdr == DialogResult.OK)
                        {
                            if (f.rdSkip.Checked)
                            {
                                return "|||SKIP|||" + fullfilepath;
                            }
                            else
                            {
                                return f.txtNewFile.Text;
                            }
                        }
                        else
                        {
                            return "|||CANCEL|||";
                        }
                    }
                    else
                    {
                        // With a stored repeat action other than index 2 no dialog is shown; the
                        // form is created only to compute the repeated action for this file name
                        // and folder.
                        frmOutputFileAsk f = new frmOutputFileAsk(Path.GetFileName(fullfilepath), Path.GetDirectoryName(fullfilepath), frmMainOwner);

                        return f.CalculateOutputFileRepeatAction(Path.GetFileName(fullfilepath), Path.GetDirectoryName(fullfilepath));
                    }
                }
                else if (Properties.Settings.Default.OutputWhenExists == 3)
                {
                    // add suffix
                    return GetFinalFilenameWithSuffix(fullfilepath);
                }
                else if (Properties.Settings.Default.OutputWhenExists == 4)
                {
                    // add prefix
                    return GetFinalFilenameWithPrefix(fullfilepath);
                }
            }
            else
            {
                return fullfilepath;
            }

            // Reached only when the file exists and OutputWhenExists is outside 0 to 4, so the
            // existing path is returned as if overwriting.
            return fullfilepath;
        }


        /// <summary>
        /// Uses the OutputSuffix setting; the search itself is in the two-argument overload.
        /// </summary>
        public string GetFinalFilenameWithSuffix(string filepath)
        {
            return GetFinalFilenameWithSuffix(filepath, Properties.Settings.Default.OutputSuffix);
        }
        /// <summary>
        /// Tries counter values from 1 up until no file exists. [N] or [n] in the suffix becomes
        /// the counter. For example, song.mp3 with suffix "_[N]" gives song_1.mp3, then song_2.mp3.
        /// A suffix without either gets the counter after it from the second try on: "_copy"
        /// gives song_copy.mp3, then song_copy2.mp3.
        /// </summary>
        public string GetFinalFilenameWithSuffix(string filepath, string suffix)
        {
            string r = "";

            string filename = Path.GetFileNameWithoutExtension(filepath);
            string ext = Path.GetExtension(filepath);
            string folder = Path.GetDirectoryName(filepath);

            int i = 1;
            // The first candidate already applies the suffix, so even when the plain name is free
            // it is never returned unchanged.
            r = Path.Combine(folder, filename + suffix.Replace("[N]", i.ToString()).Replace("[n]", i.ToString()) + ext);
            while (File.Exists(r))
            {
                i = i + 1;
                // The placeholder is appended once, on the first clash; later passes only change
                // the number.
                if (!suffix.Contains("[N]") && !suffix.Contains("[n]"))
                    suffix += "[N]";
                r = Path.Combine(folder, filename + suffix.Replace("[N]", i.ToString()).Replace("[n]", i.ToString()) + ext);
            }
            return r;
        }
        
        /// <summary>
        /// Uses the OutputPrefix setting.
        /// </summary>
        public string GetFinalFilenameWithPrefix(string filepath)
        {
            return GetFinalFilenameWithPrefix(filepath, Properties.Settings.Default.OutputPrefix);
        }

        /// <summary>
        /// Same search as the suffix version, with the counted text placed before the name. For
        /// example, "[N]_" gives 1_song.mp3; "copy_" gives copy_song.mp3, then 2copy_song.mp3.
        /// </summary>
        public string GetFinalFilenameWithPrefix(string filepath, string prefix)
        {
            string r = "";

            string filename = Path.GetFileNameWithoutExtension(filepath);
            string ext = Path.GetExtension(filepath);
            string folder = Path.GetDirectoryName(filepath);

            int i = 1;
            r = Path.Combine(folder, prefix.Replace("[N]", i.ToString()).Replace("[n]", i.ToString()) + filename + ext);
            while (File.Exists(r))
            {
                i = i + 1;
                // The placeholder is put in front once, on the first clash; from then on only the
                // number changes.
                if (!prefix.Contains("[N]") && !prefix.Contains("[n]"))
                    prefix = "[N]" + prefix;
                r = Path.Combine(folder, prefix.Replace("[N]", i.ToString()).Replace("[n]", i.ToString()) + filename + ext);
            }
            return r;
        }
    }
}
