/*
 * Runs ffmpeg to write a media file's metadata into a temporary file in ffmetadata form, then
 * parses that file into a list of key/value Metadata entries. The constructor does everything in
 * order and blocks until done: it starts ffmpeg, waits for it to exit, parses the output and
 * deletes the temporary file. While ffmpeg runs, its stderr lines are gathered into
 * LastFFMpegOutput and last_line. The parser keeps one pending key and value and adds it to
 * Metadata when the next entry starts or the file ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public class FFMpegMetadata
    {
        public frmMain frmMainOwner;

        /// <summary>
        /// Filled by the constructor in file order; a key that appears twice gives two entries.
        /// </summary>
        public List<Metadata> Metadata = new List<Metadata>();
        private string LastFFMpegOutput = "";

        private string last_line = "";
        

        public FFMpegMetadata(string filepath, frmMain _frmMainOwner)
        {
            frmMainOwner = _frmMainOwner;

            // GetTempFileName creates an empty file, so the -y in the arguments is what lets
            // ffmpeg overwrite it without prompting.
            string sMetadata = System.IO.Path.GetTempFileName();

            frmLog.WriteToLog("Writing Metadata to File", true);

            System.Diagnostics.Process psFFMpeg = new System.Diagnostics.Process();
            // The setting chooses between the 64-bit and 32-bit executable, run from the
            // application's startup folder.
            if (Properties.Settings.Default.FFMPEG64Bit == 1)
            {
                psFFMpeg.StartInfo.FileName = "ffmpeg64 ";
            }
            else
            {
                psFFMpeg.StartInfo.FileName = "ffmpeg32 ";
            }
            psFFMpeg.StartInfo.WorkingDirectory = System.Windows.Forms.Application.StartupPath;
            psFFMpeg.StartInfo.CreateNoWindow = true;
            psFFMpeg.StartInfo.UseShellExecute = false;
            psFFMpeg.StartInfo.RedirectStandardError = true;
            psFFMpeg.StartInfo.RedirectStandardOutput = true;
            psFFMpeg.OutputDataReceived += new DataReceivedEventHandler(psFFMpeg_OutputDataReceived);
            psFFMpeg.ErrorDataReceived += new DataReceivedEventHandler(psFFMpeg_ErrorDataReceived);
            psFFMpeg.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            LastFFMpegOutput = "";
            last_line = "";

            psFFMpeg.StartInfo.Arguments = " -y -i \"" + filepath + "\" -f ffmetadata \"" + sMetadata + "\"";
            frmLog.WriteToLog("Executing FFMPEG with Arguments " + psFFMpeg.StartInfo.Arguments, true);
            psFFMpeg.Start();
            // Both redirected streams are read asynchronously so that ffmpeg cannot stall on a
            // full pipe while WaitForExit blocks.
            psFFMpeg.BeginErrorReadLine();
            psFFMpeg.BeginOutputReadLine();
            // The temporary file is read only after ffmpeg has exited, so it is complete.
            psFFMpeg.WaitForExit();
            psFFMpeg.Close();
            psFFMpeg.Dispose();

            psFFMpeg = null;

            string line = null;
            string prevLine = null;

            using (System.IO.StreamReader file = new System.IO.StreamReader(sMetadata))
            {
                bool foundDelim = false;
                string keyField = "";
                string valueField = "";

                while ((line = file.ReadLine()) != null)
                {

                    // Comment lines are skipped before prevLine is updated, so they do not end a
                    // backslash continuation.
                    if (line.StartsWith(";") ||
                        line.StartsWith("#"))
                        continue;

                    // look for a '=' separator that separates the key and value
                    int delimOffset = -1;

                    // Finds the first '=' not preceded by a backslash. For "a\=b=c", the '=' at
                    // index 2 is escaped, so the scan resumes and stops at index 4, giving key
                    // "a\=b" and value "c". An '=' at index 0 also stops the scan, and the line is
                    // then handled as having no separator.
                    for (int scanFrom = 0; ; scanFrom = delimOffset + 1)
                    {
                        delimOffset = line.IndexOf("=", scanFrom);

                        if ((delimOffset <= 0) || (line[delimOffset - 1] != '\\'))
                            break;
                    }

                    // A previous line ending in an unescaped "\" (an odd count) breaks the open
                    // field: that "\" stands for a newline and this line continues the field.
                    if (prevLine != null && (prevLine.Length - prevLine.TrimEnd('\\').Length) % 2 == 1)
                    {
                        // The trailing backslash is removed and the whole next line is appended
                        // after a newline, even if it contains '='.
                        if (!foundDelim)
                            keyField = keyField.Remove(keyField.Length - 1) + "\n" + line;
                        else
                            valueField = valueField.Remove(valueField.Length - 1) + "\n" + line;
                    }
                    else if (delimOffset > 0)
                    {
                        // Records whether an entry was pending before this line, because the
                        // branch below needs it after foundDelim is set.
                        bool wasFindingDelim = foundDelim;

                        // if we were previously prepared for a new key, then
                        // start adding that new key to the Metadata
                        if (foundDelim)
                            this.Metadata.Add(new Metadata(Unescape(keyField), Unescape(valueField)));

                        string prep_key = line.Substring(0, delimOffset);
                        string prep_value = "";

                        // Any '=' marks the entry as pending, so "key=" is an entry with an
                        // empty value.
                        if (line.Length > delimOffset + 1)
                        {
                            prep_value = line.Substring(delimOffset + 1);
                        }
                        foundDelim = true;

                        // With no entry pending, keyField may still hold earlier lines that had no
                        // '=', so this key is appended to them. For example, "abc" followed by
                        // "def=1" gives the key "abcdef".
                        if (!wasFindingDelim)
                        {
                            keyField += prep_key;
                            valueField = prep_value;
                        }
                        else
                        { // wasFindingDelim = true
                            // The pending entry was already added above, so the new key starts
                            // fresh.
                            keyField = prep_key;
                            valueField = prep_value;
                        }
                    }
                    else
                    { // we don't have a '=' characrter... just add the line to the
                        //   key until we find the '=' character

                        if (foundDelim)
                            this.Metadata.Add(new Metadata(Unescape(keyField), Unescape(valueField)));
                        keyField = line;
                        foundDelim = false;
                    }

                    prevLine = line;
                } // while

                // Adds the last pending entry, which no later line would add.
                if (foundDelim)
                    this.Metadata.Add(new Metadata(Unescape(keyField), Unescape(valueField)));
            }
            // The temporary file is deleted, and any error while deleting is ignored.
            try
            {
                if (File.Exists(sMetadata))
                {
                    File.Delete(sMetadata);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called once for each stderr line. A null Data marks the end of the stream, so last_line
        /// keeps the last real line, while LastFFMpegOutput still gets a bare line break for it.
        /// </summary>
        private void psFFMpeg_ErrorDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
        {
            String data = e.Data;
            Console.WriteLine(data);

            if (data != null)
            {
                last_line = data;
            }

            LastFFMpegOutput += data + "\r\n";
        }

        private void psFFMpeg_OutputDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
        {
        }

        private string Unescape(string str)
        {
            // Order matters. A double backslash is parked in a placeholder first, so that no
            // escape takes its second half and only a lone backslash becomes a newline; it is
            // restored afterwards. So "a\\b" gives "a\b", while "a\b" gives "a", newline, "b".
            return str.Replace("\\\\", "|||888|||")
                      .Replace("\\\"", "\"")
                      .Replace("\\#", "#")
                      .Replace("\\=", "=")
                      .Replace("\\;", ";")
                      .Replace(@"\", "\n") // '\\'
                      .Replace("|||888|||", @"\");
        }

        /// <summary>
        /// Replaces each double quote with the four characters quote, backslash, quote, quote, so
        /// a"b becomes a"\""b.
        /// </summary>
        public static string Escape(string str)
        {
            return str.Replace("\"", "\"\\\"\"");
        }
    }


    /// <summary>
    /// Holds one parsed pair, with the ffmetadata escapes already removed from the key and the
    /// value.
    /// </summary>
    public class Metadata
    {
        public String Key = "";
        public String Value = "";

        public Metadata(string key, string value)
        {
            Key = key;
            Value = value;
        }
    }
}
