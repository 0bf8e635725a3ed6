/*
 * Adds cover art to an audio file that has already been written. GetAlbumArtImage supplies the
 * image path: it either extracts the first picture frame of the input file with ffmpeg into a
 * uniquely named PNG under the temp path, or returns the choice already stored on the owning
 * frmMain. WriteAlbumArt copies the output file to a temp file and embeds the image there, using
 * metaflac for .flac files and ffmpeg for everything else. It then replaces the output with that
 * temp file only when the temp file is non-empty. frmMainOwner must be set before art is fetched,
 * and LastFFMpegOutput is shared by every run on an instance.
 */
using System;
using System.IO;
using System.Windows.Forms;


namespace SimpleMP3Cutter
{
    public class FFMpegAlbumArtHelper
    {
        /// <summary>
        /// Collects ffmpeg stderr for the log and is cleared before each run.
        /// </summary>
        string LastFFMpegOutput = "";
        string last_line = "";

        /// <summary>
        /// Must be assigned before GetAlbumArtImage runs, whether directly or through WriteAlbumArt
        /// without a supplied image, because it is dereferenced there without a check.
        /// </summary>
        public frmMain frmMainOwner;

        public static string SameAsInputFile = "Same as Input File";
        /// <summary>
        /// Marker value compared with frmMainOwner.SameAsInputAlbumArtImageFile. When they are
        /// equal, no art is returned or written.
        /// </summary>
        public static string None = "None";

        public string GetAlbumArtImage(string InputFile)
        {
            // An empty or null setting means the art is extracted from the input file. Any other
            // value is handled in the else branch without running ffmpeg.
            if (String.IsNullOrEmpty(frmMainOwner.SameAsInputAlbumArtImageFile))
            {
                frmLog.WriteToLog("Writing Input File Album Art to Image File", true);

                // A fresh GUID name keeps separate extractions from overwriting each other's
                // images.
                string outfile = System.IO.Path.Combine(Properties.Settings.Default.TempPath, Guid.NewGuid().ToString() + ".png");

                if (File.Exists(outfile)) { File.Delete(outfile); }

                System.Diagnostics.Process psImage = new System.Diagnostics.Process();

                if (Properties.Settings.Default.FFMPEG64Bit == 1)
                {
                    psImage.StartInfo.FileName = "ffmpeg64 ";
                }
                else
                {
                    psImage.StartInfo.FileName = "ffmpeg32 ";
                }
                psImage.StartInfo.WorkingDirectory = Application.StartupPath;
                psImage.StartInfo.CreateNoWindow = true;
                psImage.StartInfo.UseShellExecute = false;
                psImage.StartInfo.RedirectStandardError = true;
                psImage.StartInfo.RedirectStandardOutput = true;
                // -vframes 1 writes a single frame of the input's video stream, which is where
                // embedded cover art appears, and -y overwrites without prompting.
                psImage.StartInfo.Arguments = " -y -i \"" + InputFile + "\" -vframes 1 \"" + outfile + "\"";
                psImage.OutputDataReceived += new System.Diagnostics.DataReceivedEventHandler(psFFMpeg_OutputDataReceived);
                psImage.ErrorDataReceived += new System.Diagnostics.DataReceivedEventHandler(psFFMpeg_ErrorDataReceived);

                psImage.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;

                LastFFMpegOutput = "";
                last_line = "";
                frmLog.WriteToLog("Executing FFMPEG with Arguments " + psImage.StartInfo.Arguments, true);
                psImage.Start();
                psImage.BeginErrorReadLine();
                psImage.BeginOutputReadLine();
                // The parameterless WaitForExit also waits for the asynchronous stderr and stdout
                // reads to finish, so the log below is complete.
                psImage.WaitForExit();
                psImage.Close();
                psImage.Dispose();
                psImage = null;
                frmLog.WriteToLog(LastFFMpegOutput);
                // No output file means extraction produced nothing, so the method returns null and
                // WriteAlbumArt then leaves the audio untouched.
                if (File.Exists(outfile))
                {
                    // The image is recorded in Module.GeneratedTemporaryFiles instead of being
                    // deleted here, because the caller still needs it.
                    Module.GeneratedTemporaryFiles.Add(outfile);
                    return outfile;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // The None marker means no art. Any other non-empty value is returned as the image
                // path.
                if (frmMainOwner.SameAsInputAlbumArtImageFile == None)
                {
                    return null;
                }
                else
                {
                    return frmMainOwner.SameAsInputAlbumArtImageFile;
                }
            }
        }

        void psFFMpeg_ErrorDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
        {
            string txt = e.Data;

            Console.WriteLine(txt);

            if (txt != null)
            {
                last_line = txt;
            }
            // Data is null at end of stream. Appending it adds only a line break.
            LastFFMpegOutput += txt + "\r\n";
        }


        void psFFMpeg_OutputDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
        {
        }

        /// <summary>
        /// Takes the art from the input file, or from the frmMain choice, instead of a supplied
        /// image.
        /// </summary>
        public void WriteAlbumArt(String InputFile, string OutputFile)
        {
            WriteAlbumArt(InputFile, OutputFile, false, null);
        }

        /// <param name="InputFile">Input File Location for Getting Album Art to Write in Output File</param>
        /// <param name="OutputFile">Target File in which to write Album Art</param>
        /// <param name="WithAlbumArtFile">Whether Image File of Album Art is Supplied</param>
        public void WriteAlbumArt(String InputFile, string OutputFile, bool WithAlbumArtFile, string AlbumArtFile)
        {
            frmLog.WriteToLog("Writing Album Art to Audio File", true);

            // For example, OutputFile "song.mp3" gives TempPath\song_out.mp3. The name depends
            // only on the output file name.
            string tempoutfile = System.IO.Path.Combine(Properties.Settings.Default.TempPath, Path.GetFileNameWithoutExtension(OutputFile) + "_out" + Path.GetExtension(OutputFile));

            // Cleared first because File.Copy below does not overwrite an existing file.
            if (File.Exists(tempoutfile)) { File.Delete(tempoutfile); }

            string AlbumArtImageFile = null;

            if (WithAlbumArtFile)
            {
                // A supplied path is used as given, so a null AlbumArtFile means nothing is
                // written.
                AlbumArtImageFile = AlbumArtFile;
            }
            else
            {
                AlbumArtImageFile = GetAlbumArtImage(InputFile);
            }

            // Without an image, OutputFile is left unchanged.
            if (AlbumArtImageFile != null)
            {
                // The copy becomes the working file: metaflac edits it in place, and for other
                // formats ffmpeg overwrites it through -y.
                File.Copy(OutputFile, tempoutfile);

                if (OutputFile.ToLower().EndsWith(".flac"))
                {
                    System.Diagnostics.Process psFlac = new System.Diagnostics.Process();
                    psFlac.StartInfo.FileName = "metaflac ";

                    psFlac.StartInfo.CreateNoWindow = true;
                    psFlac.StartInfo.UseShellExecute = false;
                    psFlac.StartInfo.RedirectStandardError = true;

                    psFlac.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;

                    // Imports the picture into the temp copy, so OutputFile is not touched until
                    // the swap below.
                    psFlac.StartInfo.Arguments = " --import-picture-from=\"" + AlbumArtImageFile + "\" \"" + tempoutfile + "\"";
                    psFlac.Start();
                    psFlac.WaitForExit();

                    FileInfo fiOutFile = new FileInfo(tempoutfile);

                    // The original is replaced only by a non-empty result. Otherwise the cleanup
                    // at the end removes the temp file.
                    if (fiOutFile.Length > 0)
                    {
                        File.Delete(OutputFile);
                        File.Move(tempoutfile, OutputFile);
                    }
                    psFlac.Dispose();
                    psFlac = null;
                }
                else
                {
                    System.Diagnostics.Process psFFMpeg = new System.Diagnostics.Process();
                    if (Properties.Settings.Default.FFMPEG64Bit == 1)
                    {
                        psFFMpeg.StartInfo.FileName = "ffmpeg64 ";
                    }
                    else
                    {
                        psFFMpeg.StartInfo.FileName = "ffmpeg32 ";
                    }
                    //ffmpeg -y -i input.mp3 -i image.jpg -map 0 -map 1 -c copy -id3v2_version 3 -write_id3v1 1 output.mp3

                    psFFMpeg.StartInfo.WorkingDirectory = Application.StartupPath;
                    psFFMpeg.StartInfo.CreateNoWindow = true;
                    psFFMpeg.StartInfo.UseShellExecute = false;
                    psFFMpeg.StartInfo.RedirectStandardError = true;
                    psFFMpeg.StartInfo.RedirectStandardOutput = true;
                    psFFMpeg.OutputDataReceived += new System.Diagnostics.DataReceivedEventHandler(psFFMpeg_OutputDataReceived);
                    psFFMpeg.ErrorDataReceived += new System.Diagnostics.DataReceivedEventHandler(psFFMpeg_ErrorDataReceived);

                    psFFMpeg.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;

                    LastFFMpegOutput = "";
                    last_line = "";

                    // Reads the already-written OutputFile instead of InputFile and adds the image
                    // as a further stream. -map 0 -map 1 keeps all streams from both inputs, -c
                    // copy avoids re-encoding, and both ID3v2.3 and ID3v1 tags are written.
                    psFFMpeg.StartInfo.Arguments = " -y -i \"" + OutputFile + "\" -i \"" + AlbumArtImageFile + "\" -map 0 -map 1 -c copy " +
                        " -id3v2_version 3 -write_id3v1 1 \"" + tempoutfile + "\"";
                    frmLog.WriteToLog("Executing FFMPEG with Arguments " + psFFMpeg.StartInfo.Arguments, true);
                    psFFMpeg.Start();
                    psFFMpeg.BeginErrorReadLine();
                    psFFMpeg.BeginOutputReadLine();
                    psFFMpeg.WaitForExit();
                    psFFMpeg.Close();
                    psFFMpeg.Dispose();
                    psFFMpeg = null;
                    frmLog.WriteToLog(LastFFMpegOutput);

                    FileInfo fiOutFile = new FileInfo(tempoutfile);

                    // Same guard as the FLAC branch: the swap happens only when the temp file has
                    // content.
                    if (fiOutFile.Length > 0)
                    {
                        File.Delete(OutputFile);
                        File.Move(tempoutfile, OutputFile);
                    }
                }
            }

            // Removes the temp file whenever it was not moved into place over OutputFile.
            if (File.Exists(tempoutfile)) { File.Delete(tempoutfile); }
        }
    }
}
