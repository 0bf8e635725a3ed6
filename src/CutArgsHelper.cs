/*
 * Builds ffmpeg command-line argument strings for cutting a range, splitting by labels, joining
 * pieces, cutting directly from the source with the profile form's choices, and converting input
 * to the working PCM format. The CutArguments builders read user settings, the owner form's source
 * info, wave viewer, metadata and output path helper, and fill a CutArguments with per-piece
 * CutArgs, an optional JoinArgs, output and temporary file lists, and progress totals. Where a
 * join exists, its pieces must be produced first, since the concat command reads the temporary
 * files they write. frmMainOwner must be assigned before most methods are called, because they
 * dereference it directly.
 */
using SimpleMP3Cutter.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace SimpleMP3Cutter 
{
    public class  CutArgsHelper
    {
        /// <summary>
        /// Owning form that supplies finfo, WaveViewer, metadata tables and
        /// GetOutputFilepathsHelper; it stays null until a caller assigns it, and any builder that
        /// reads it then throws NullReferenceException.
        /// </summary>
        public frmMain frmMainOwner = null;

        /// <summary>
        /// Passes -1 for both ends, which the clamping in GetArgs(int,int) turns into the whole
        /// length: start 0 and end MSecsLength - 1.
        /// </summary>
        public CutArguments GetArgs()
        {
            return GetArgs(-1,-1);
        }
        /// <summary>
        /// Cuts the range straight from the source files behind each wave item, one ffmpeg command
        /// per overlapping item, and adds a concat join when more than one piece results.
        /// </summary>
        public CutArguments GetArgsOld(int StartMsecs,int EndMsecs)
        {
            // The static flag is cleared before the output filename is requested below, so its
            // value from an earlier call does not apply here.
            frmOutputFileAsk.OutputFileActionRepeat = false;

            CutArguments res = new CutArguments();

            res.CutArgs = new List<string>();

            //we have only one argument
            string filepath = GetOutputFilename();

            // The path helper signals skip or cancel with a prefix on the returned string; either
            // one abandons the whole cut with null, so callers must check for null.
            if (filepath.StartsWith("|||SKIP|||") || filepath.StartsWith("|||CANCEL|||"))
            {
                return null;
            }

            // OutputFilenames[0] is the final target, used both by a single-piece cut and by the
            // join command.
            res.OutputFilenames.Add(filepath);

            res.PostProcess = true;

            String files_arg = "";
            String time_arg = "";

            string extra_args = Settings.Default.Arguments;

            // Main-form metadata is appended to the user's output options, so every piece and the
            // join carry the same tags.
            extra_args += GetMetadataArgs();

            // Placeholder tokens are replaced with values from the source file's info; Replace is
            // ordinal and case-sensitive, so a token spelled differently stays in the string as it
            // is.
            extra_args = extra_args.Replace("[SAME_SAMPLE_RATE_AS_SOURCE]", frmMainOwner.finfo.ArgsSamplingRate);
            extra_args = extra_args.Replace("[SAME_CHANNELS_AS_SOURCE]", frmMainOwner.finfo.ArgsChannels);
            extra_args = extra_args.Replace("[SAME_BITS_PER_SAMPLE_AS_SOURCE]", frmMainOwner.finfo.BitsPerSample);
            extra_args = extra_args.Replace("[SAME_BITRATE_AS_SOURCE]", frmMainOwner.finfo.ArgsBitRate);

            // A negative start means the beginning of the audio.
            if (StartMsecs < 0)
            {
                StartMsecs = 0;
            }

            // The end is an inclusive last millisecond: with MSecsLength 60000, an EndMsecs of -1
            // or 70000 becomes 59999.
            if (EndMsecs < 0 || EndMsecs >= frmMainOwner.WaveViewer.MSecsLength)
            {
                EndMsecs = frmMainOwner.WaveViewer.MSecsLength - 1;
            }
            //CUTTING

            //First Convert TimeOffset List

            int item_offset = frmMainOwner.WaveViewer.WaveItems.GetWaveItemFromMsecs(StartMsecs);

            // A negative index means the start lies in no wave item, so nothing could be cut.
            if (item_offset < 0)
            {
                throw new Exception("Error could not find position in WaveItems !");
            }

            int clip_start = StartMsecs;

            WaveItems items = frmMainOwner.WaveViewer.WaveItems;

            // Walks the items from the one containing the start; each contributes the part that
            // overlaps the range, until one reaches EndMsecs.
            for (int i = item_offset; i < items.Count; i++)
            {
                WaveItem item = items[i];

                // Maps the timeline position to a position inside the item's source file: with
                // item StartMsecs 10000, FileStartMsecs 2000 and clip_start 12500, the file offset
                // is 2000 + 2500 = 4500.
                int found_file_start = item.FileStartMsecs + (clip_start - item.StartMsecs);
                // File end, minus any part of the item past EndMsecs, minus the start:
                // FileEndMsecs 9000, item EndMsecs 16000, EndMsecs 15000 and start 4500 give 9000
                // - 1000 - 4500 = 3500.
                int found_file_duration = item.FileEndMsecs - Math.Max(0, item.EndMsecs - EndMsecs) - found_file_start;

                // A zero-length overlap adds no command, and clip_start is left unchanged for the
                // next item.
                if (found_file_duration != 0)
                {
                    // Filepath "-1" marks a silent item: lavfi's aevalsrc=0 generates silence for
                    // the duration instead of reading a file.
                    if (item.Filepath == "-1")
                    {
                        //empty
                        files_arg = " -f lavfi -y -i aevalsrc=0 ";
                        files_arg = files_arg + " -t " + TimeUpDownControl.MsecsToSecsString(found_file_duration);
                    }
                    else
                    {
                        time_arg = TimeUpDownControl.MsecsToSecsString(found_file_start);
                        // -ss placed before -i seeks within the input; -vn drops any video stream,
                        // and the path is quoted so spaces survive.
                        files_arg = " -ss " + time_arg + " -y -i \"" + item.Filepath + "\" -vn ";
                        files_arg = files_arg + " -t " + TimeUpDownControl.MsecsToSecsString(found_file_duration);
                    }

                    files_arg += extra_args;

                    string output_file = "";

                    // When the first item already reaches the end, the range is a single piece and
                    // is encoded straight to the final output; otherwise each piece goes to a
                    // GUID-named temporary file for the join.
                    if (i == item_offset && item.EndMsecs >= EndMsecs)//small piece contained on all ffmpeg operation
                    {
                        output_file = res.OutputFilenames[0];
                    }
                    else
                    {
                        output_file =
                            Settings.Default.TempPath + Guid.NewGuid().ToString() + "." + Settings.Default.OutputFileExtension;

                        res.TempFilenames.Add(output_file);

                        // Also registered in the shared Module list, besides res.TempFilenames.
                        Module.GeneratedTemporaryFiles.Add(output_file);
                    }

                    files_arg = files_arg + " \"" + output_file + "\" ";

                    // TotalMsecs sums the piece durations for progress reporting.
                    res.TotalMsecs += found_file_duration;

                    res.CutArgs.Add(files_arg);

                    // Once an item covers EndMsecs the range is complete; otherwise the next piece
                    // starts 1 ms after this item's inclusive end.
                    if (item.EndMsecs >= EndMsecs)
                    {
                        break;//end of slice
                    }
                    clip_start = item.EndMsecs + 1;
                }
            }

            // Captured before the join is counted, so the normalize total covers the audio only
            // once.
            res.TotalMsecsForNormalize = res.TotalMsecs;

            // More than one command means every piece went to a temporary file, and a concat
            // command joins them in order.
            if (res.CutArgs.Count > 1)
            {
                string join_args = " -y ";

                for (int i = 0; i < res.TempFilenames.Count; i++)
                {
                    join_args = join_args + " -i \"" + res.TempFilenames[i] + "\" ";
                }

                // The concat filter takes stream 0 of each input; with three temporary files this
                // yields "[0:0] [1:0] [2:0] concat=n=3:v=0:a=1 [a]", audio only, and maps [a] to
                // the output.
                join_args += " -filter_complex \"";

                for (int i = 0; i < res.TempFilenames.Count; i++)
                {
                    join_args = join_args + "[" + i.ToString() + ":0] ";
                }

                join_args = join_args + "concat=n=" + res.TempFilenames.Count.ToString() + ":v=0:a=1 [a]\" -map \"[a]\" ";

                join_args += extra_args;

                join_args = join_args + " \"" + res.OutputFilenames[0] + "\" ";

                res.JoinArgs = join_args;

                // Doubles the total because the join re-encodes the same duration: pieces of 3500
                // and 4000 give 7500, then 15000.
                res.TotalMsecs += res.TotalMsecs;
            }

            return res;
        }
        /// <summary>
        /// Renders the clamped range from the wave viewer into a temporary WAV and builds one
        /// command that encodes that WAV to the chosen output; no join is ever produced.
        /// </summary>
        public CutArguments GetArgs(int StartMsecs, int EndMsecs)
        {
            frmOutputFileAsk.OutputFileActionRepeat = false;

            CutArguments res = new CutArguments();

            res.CutArgs = new List<string>();

            //we have only one argument
            string filepath = GetOutputFilename();

            if (filepath.StartsWith("|||SKIP|||") || filepath.StartsWith("|||CANCEL|||"))
            {
                return null;
            }

            res.OutputFilenames.Add(filepath);

            res.PostProcess = true;

            String argument = "";
            
            // Starts as the output options only; the input and output paths are wrapped around it
            // once the temporary WAV exists.
            argument = Settings.Default.Arguments;

            argument += GetMetadataArgs();

            argument = argument.Replace("[SAME_SAMPLE_RATE_AS_SOURCE]", frmMainOwner.finfo.ArgsSamplingRate);
            argument = argument.Replace("[SAME_CHANNELS_AS_SOURCE]", frmMainOwner.finfo.ArgsChannels);
            argument = argument.Replace("[SAME_BITS_PER_SAMPLE_AS_SOURCE]", frmMainOwner.finfo.BitsPerSample);
            argument = argument.Replace("[SAME_BITRATE_AS_SOURCE]", frmMainOwner.finfo.ArgsBitRate);            

            if (StartMsecs < 0)
            {
                StartMsecs = 0;
            }

            if (EndMsecs < 0 || EndMsecs >= frmMainOwner.WaveViewer.MSecsLength)
            {
                EndMsecs = frmMainOwner.WaveViewer.MSecsLength - 1;
            }

            // The clamped range is stored on the result, not the values passed in.
            res.StartMsecs = StartMsecs;

            res.EndMsecs = EndMsecs;

            // TempPath is concatenated directly with the GUID, so it must end with a directory
            // separator for the file to land inside it.
            string tempfilepath =
                Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";

            // The WAV is written now, while the arguments are being built, so the command below
            // refers to a file that already exists.
            frmMainOwner.WaveViewer.WriteToFile(StartMsecs, EndMsecs, tempfilepath);

            Module.GeneratedTemporaryFiles.Add(tempfilepath);

            // Order: input, output options and metadata, -y to overwrite, then the quoted output
            // path.
            argument =  " -i \"" + tempfilepath +  "\" " + argument + " -y \"" + res.OutputFilenames[0]+ "\" ";

            // For the whole of a 60000 ms file this adds 59999 - 0 = 59999.
            res.TotalMsecs += EndMsecs - StartMsecs;

            res.TotalMsecsForNormalize = res.TotalMsecs;            

            res.CutArgs.Add(argument);


            return res;
        }

        /// <summary>
        /// Forces mono in an option string: with no " -ac " it appends " -ac 1 ", otherwise it
        /// replaces the value after the first " -ac ".
        /// </summary>
        public string GetExtraArgsForMono(string extra)
        {
            int index = extra.IndexOf(" -ac ");

            if (index < 0)
            {
                return extra += " -ac 1 ";
            }
            else
            {
                // Finds the space that ends the channel value: " -ar 44100 -ac 2 -ab 192k" becomes
                // " -ar 44100 -ac 1 -ab 192k".
                int find_index = extra.IndexOf(" ", index + " -ac ".Length);

                if (find_index < 0)
                {
                    // With the value at the very end, for example " -ar 44100 -ac 2", everything
                    // from " -ac " on is replaced by " -ac 1".
                    return extra.Substring(0, index) + " -ac 1";
                }
                else
                {
                    return extra.Substring(0, index) + " -ac 1 " + extra.Substring(find_index + 1, extra.Length - find_index - 1);
                }
            }
        }

        /// <summary>
        /// For each label, renders its range to a temporary WAV and adds one encode command; labels
        /// are written to their own files, or to temporary files that one concat command joins when
        /// JoinCutByLabels is set.
        /// </summary>
        public CutArguments GetSplitByLabelsArgs()
        {
            frmOutputFileAsk.OutputFileActionRepeat = false;

            CutArguments res = new CutArguments();

            res.CutArgs = new List<string>();

            res.PostProcess = true;

            String cut_argument = "";

            //OPTIONS (OUTPUT)   

            //extra
            string extra_args = Settings.Default.Arguments;
            // Unlike GetArgs, no main-form metadata is added here, because each label's command
            // carries its own.
            extra_args = extra_args.Replace("[SAME_SAMPLE_RATE_AS_SOURCE]", frmMainOwner.finfo.ArgsSamplingRate);
                                                                                                                          
            extra_args = extra_args.Replace("[SAME_CHANNELS_AS_SOURCE]", frmMainOwner.finfo.ArgsChannels);                                                          
            extra_args = extra_args.Replace("[SAME_BITS_PER_SAMPLE_AS_SOURCE]", frmMainOwner.finfo.BitsPerSample);                                                          
            extra_args = extra_args.Replace("[SAME_BITRATE_AS_SOURCE]", frmMainOwner.finfo.ArgsBitRate);
            
            //INPUTS

            for (int i = 0; i < frmMainOwner.WaveViewer.lstLabels.Count; i++)
            {
                bool skip_part = false;

                // Each label's range is clamped the same way as GetArgs clamps a single range.
                int StartMsecs = frmMainOwner.WaveViewer.lstLabels[i].StartMsecs;
                int EndMsecs = frmMainOwner.WaveViewer.lstLabels[i].EndMsecs;

                if (StartMsecs < 0)
                {
                    StartMsecs = 0;
                }

                if (EndMsecs < 0 || EndMsecs >= frmMainOwner.WaveViewer.MSecsLength)
                {
                    EndMsecs = frmMainOwner.WaveViewer.MSecsLength - 1;
                }

                // Overwritten on every label, so after the loop they hold the last label's range.
                res.StartMsecs = StartMsecs;

                res.EndMsecs = EndMsecs;

                string tempfilepath =
                    Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";

                // A temporary WAV is written for every label, including ones later skipped.
                frmMainOwner.WaveViewer.WriteToFile(StartMsecs, EndMsecs, tempfilepath);

                Module.GeneratedTemporaryFiles.Add(tempfilepath);

                res.TotalMsecs += EndMsecs - StartMsecs;

                res.TotalMsecsForNormalize += EndMsecs - StartMsecs;

                string output_file = "";

                // Defaults to a temporary name with the configured output extension, replaced by a
                // real name when labels go to their own files.
                output_file = Settings.Default.TempPath + Guid.NewGuid().ToString() + "." + Settings.Default.OutputFileExtension;

                // A single label is written straight to its own file even with joining on, since
                // there is nothing to join.
                if (!Settings.Default.JoinCutByLabels || (Settings.Default.JoinCutByLabels && frmMainOwner.WaveViewer.lstLabels.Count == 1))
                {
                    // A label's own name takes priority; otherwise the helper numbers it by
                    // 1-based position, i + 1.
                    if (frmMainOwner.WaveViewer.lstLabels[i].OutputFilenameWithoutExtension != string.Empty)
                    {
                        output_file = frmMainOwner.GetOutputFilepathsHelper.GetLabelOutputFilename(
                          frmMainOwner.WaveViewer.lstLabels[i].OutputFilenameWithoutExtension
                          );                        
                    }
                    else
                    {
                        output_file = frmMainOwner.GetOutputFilepathsHelper.GetOutputFilename(i + 1);
                    }

                    // On skip the prefix is stripped and the name is still recorded, together with
                    // the album art entry, so both lists stay aligned with the labels; only the
                    // encode command is left out.
                    if (output_file.StartsWith("|||SKIP|||"))
                    {
                        output_file = output_file.Substring("|||SKIP|||".Length);
                        skip_part = true;//skip this file but add output_file to WaveViewerOutput                                      
                    }
                    else if (output_file.StartsWith("|||CANCEL|||"))
                    {
                        // Cancel abandons the whole batch; temporary WAVs already written stay
                        // registered in the Module list.
                        return null;
                    }
                    res.OutputFilenames.Add(output_file);

                    //output album art
                    res.OutputAlbumArt.Add(frmMainOwner.WaveViewer.lstLabels[i].AlbumArtImageFile);
                }
                else
                {
                    //with joincutbylabels
                    res.TempFilenames.Add(output_file);

                    // In join mode every label's encode goes to a temporary file, in label order,
                    // which fixes the concat order.
                    Module.GeneratedTemporaryFiles.Add(output_file);                    
                }

                //metadata string
                cut_argument =
                    " -i \"" + tempfilepath + "\" -y ";                 

                // Label metadata comes first; a label without its own table falls back to the main
                // form's metadata.
                cut_argument = cut_argument + GetMetadataArgs(frmMainOwner.WaveViewer.lstLabels[i]);

                cut_argument += " " + extra_args;

                cut_argument = cut_argument + " \"" + output_file + "\" ";

                if (!skip_part)
                {
                    res.CutArgs.Add(cut_argument);
                }
            }

            // Set before the join doubling, so normalize progress counts each label's audio once.
            res.TotalMsecsForNormalize = res.TotalMsecs;

            //JoinCutByLabels
            if (Settings.Default.JoinCutByLabels)
            {
                // With joining on, a single label was already written to its own file, so the join
                // runs only for two or more pieces.
                if (res.TempFilenames.Count > 1)
                {
                    // Main-form metadata is appended only now, after the per-label commands were
                    // built, so only the join command carries it.
                    extra_args += GetMetadataArgs();

                    string output_file = GetOutputFilename();

                    // Skipping the joined file also returns null, so no partial result is
                    // produced.
                    if (output_file.StartsWith("|||SKIP|||"))
                    {
                        return null;
                    }
                    else if (output_file.StartsWith("|||CANCEL|||"))
                    {
                        return null;
                    }

                    // In join mode the loop added no output names, so this one lands at index 0,
                    // which the join command uses.
                    res.OutputFilenames.Add(output_file);

                    string join_args =
                          " -y ";

                    for (int i = 0; i < res.TempFilenames.Count; i++)
                    {
                        join_args = join_args + " -i \"" + res.TempFilenames[i] + "\" ";
                    }

                    join_args += " -filter_complex \"";

                    for (int i = 0; i < res.TempFilenames.Count; i++)
                    {
                        join_args = join_args + "[" + i.ToString() + ":0] ";
                    }

                    join_args = join_args + "concat=n=" + res.TempFilenames.Count.ToString() +
                        ":v=0:a=1 [a]\" -map \"[a]\" ";

                    join_args = join_args + extra_args;

                    join_args = join_args + " \"" + res.OutputFilenames[0] + "\" ";

                    res.JoinArgs = join_args;

                    // The join re-encodes the total duration, so the progress total doubles.
                    res.TotalMsecs += res.TotalMsecs;
                }
            }

            return res;
        }
        /// <summary>
        /// Combines label splitting with per-item cutting: each label may need several pieces from
        /// different source files, and those pieces are grouped per label by a concat command added
        /// to CutArgs, or all joined at the end when JoinCutByLabels is set.
        /// </summary>
        public CutArguments GetSplitByLabelsArgsOld()
        {
            frmOutputFileAsk.OutputFileActionRepeat = false;

            CutArguments res = new CutArguments();

            // current marks where this label's temporary files begin in TempFilenames; original
            // sums piece durations once, for the normalize total.
            int current = 0;
            int original = 0;

            res.CutArgs = new List<string>();

            res.PostProcess = true;

            String files_arg = "";
            String time_arg = "";

            //OPTIONS (OUTPUT)            

            //extra
            string extra_args = Settings.Default.Arguments;
            extra_args = extra_args.Replace("[SAME_SAMPLE_RATE_AS_SOURCE]", frmMainOwner.finfo.ArgsSamplingRate);

            extra_args = extra_args.Replace("[SAME_CHANNELS_AS_SOURCE]", frmMainOwner.finfo.ArgsChannels);
            extra_args = extra_args.Replace("[SAME_BITS_PER_SAMPLE_AS_SOURCE]", frmMainOwner.finfo.BitsPerSample);
            extra_args = extra_args.Replace("[SAME_BITRATE_AS_SOURCE]", frmMainOwner.finfo.ArgsBitRate);

            //INPUTS

            for (int i = 0; i < frmMainOwner.WaveViewer.lstLabels.Count; i++)
            {
                bool skip_part = false;

                int StartMsecs = frmMainOwner.WaveViewer.lstLabels[i].StartMsecs;
                int EndMsecs = frmMainOwner.WaveViewer.lstLabels[i].EndMsecs;

                current = res.TempFilenames.Count;
                // The progress total before this label, so its join adds this label's length.
                int labelStartTotalMsecs = res.TotalMsecs;

                // Where this label's commands begin in CutArgs, so they can be removed if the
                // label is skipped.
                int currentcutargsindex = res.CutArgs.Count;

                if (StartMsecs < 0)
                {
                    StartMsecs = 0;
                }

                if (EndMsecs < 0 || EndMsecs >= frmMainOwner.WaveViewer.MSecsLength)
                {
                    EndMsecs = frmMainOwner.WaveViewer.MSecsLength - 1;
                }

                //First Prepare FFmpeg TimeOffset  

                int item_offset = frmMainOwner.WaveViewer.WaveItems.GetWaveItemFromMsecs(StartMsecs);

                if (item_offset < 0)
                {
                    throw new Exception("Error could not find position in WaveItems !");
                }

                // OPTIONS (INPUT)

                int clip_start = StartMsecs;

                WaveItems items = frmMainOwner.WaveViewer.WaveItems;

                for (int j = item_offset; j < items.Count; j++)
                {
                    WaveItem item = items[j];

                    // Same timeline-to-file mapping as in GetArgsOld, clamped to this label's
                    // range.
                    int found_file_start = item.FileStartMsecs + (clip_start - item.StartMsecs);
                    int found_file_duration = item.FileEndMsecs - Math.Max(0, item.EndMsecs - EndMsecs) - found_file_start;

                    if (found_file_duration != 0)
                    {
                        // Cleared for each piece so no earlier command text carries over.
                        files_arg = "";
                        if (item.Filepath == "-1")
                        {
                            //empty
                            files_arg = " -f lavfi -y -i aevalsrc=0 ";
                            files_arg = files_arg + " -t " + TimeUpDownControl.MsecsToSecsString(found_file_duration);
                        }
                        else
                        {
                            time_arg = TimeUpDownControl.MsecsToSecsString(found_file_start);
                            files_arg = " -ss " + time_arg + " -y -i \"" + item.Filepath + "\" -vn ";
                            files_arg = files_arg + " -t " + TimeUpDownControl.MsecsToSecsString(found_file_duration);
                        }

                        //metadata string
                        files_arg = files_arg + GetMetadataArgs(frmMainOwner.WaveViewer.lstLabels[i]) + " " + extra_args;

                        string output_file = "";
                        output_file = 
                            Settings.Default.TempPath + Guid.NewGuid().ToString() + "." + Settings.Default.OutputFileExtension;

                        // Outside join mode, a label that fits in one item is encoded straight to
                        // its final name; a label spanning items writes temporary pieces for its
                        // own concat.
                        if (!Settings.Default.JoinCutByLabels || (Settings.Default.JoinCutByLabels && frmMainOwner.WaveViewer.lstLabels.Count == 1))
                        {
                          if (j == item_offset && item.EndMsecs >= EndMsecs)//small piece contained on all ffmpeg operation
                          {
                                if (frmMainOwner.WaveViewer.lstLabels[i].OutputFilenameWithoutExtension != string.Empty)
                                {
                                    output_file = frmMainOwner.GetOutputFilepathsHelper.GetLabelOutputFilename(
                                      frmMainOwner.WaveViewer.lstLabels[i].OutputFilenameWithoutExtension
                                      );
                                }
                                else
                                {
                                    output_file = frmMainOwner.GetOutputFilepathsHelper.GetOutputFilename(i + 1);
                                }

                                // Skip is recognised only in the single-piece case; the name is
                                // kept for the output list and the piece command is not added.
                                if (output_file.StartsWith("|||SKIP|||"))
                                {
                                    output_file = output_file.Substring("|||SKIP|||".Length);
                                    skip_part = true;//skip this file but add output_file to WaveViewerOutput                                      
                                }
                                else if (output_file.StartsWith("|||CANCEL|||"))
                                {
                                    return null;
                                }

                                res.OutputFilenames.Add(output_file);

                                //output album art
                                res.OutputAlbumArt.Add(frmMainOwner.WaveViewer.lstLabels[i].AlbumArtImageFile);
                            }
                            else
                          {
                            res.TempFilenames.Add(output_file);

                              Module.GeneratedTemporaryFiles.Add(output_file);
                          }
                        files_arg = files_arg + " \"" + output_file + "\" ";
                        }
                        else
                        {
                          //with joincutbylabels
                          res.TempFilenames.Add(output_file);

                            Module.GeneratedTemporaryFiles.Add(output_file);

                          files_arg = files_arg + " \"" + output_file + "\" ";                     
                        }

                        res.TotalMsecs += found_file_duration;

                        original += found_file_duration;

                        if (!skip_part)
                        {
                            res.CutArgs.Add(files_arg);
                        }

                        // As in GetArgsOld, a piece that reaches the label end closes this label's
                        // slicing.
                        if (item.EndMsecs >= EndMsecs)
                        {
                            break;//end of slice
                        }
                        clip_start = item.EndMsecs + 1;
                    }
                }
                res.TotalMsecsForNormalize = res.TotalMsecs;

                // Groups only when this label added temporary pieces and no global join is
                // pending.
                if (res.TempFilenames.Count > current && !Settings.Default.JoinCutByLabels)//Create new args to group the pieces of the current label
                {
                    String join_args = " -y ";

                    for (int z = current; z < res.TempFilenames.Count; z++)
                    {
                        join_args = join_args + " -i \"" + res.TempFilenames[z] + "\" ";
                    }

                    join_args += " -filter_complex \"";

                    for (int z = current; z < res.TempFilenames.Count; z++)
                    {
                        // Inputs are renumbered from 0 for this command: with current 2 and five
                        // temporary files, the filter reads "[0:0] [1:0] [2:0]" and n=3.
                        int mapcounter = z - current;
                        join_args = join_args + "[" + mapcounter.ToString() + ":0] ";
                    }

                    join_args = join_args + "concat=n=" + (res.TempFilenames.Count - current).ToString() + ":v=0:a=1 [a]\" -map \"[a]\" ";

                    join_args = join_args + GetMetadataArgs(frmMainOwner.WaveViewer.lstLabels[i]) + " " + extra_args;

                    // The grouped output is always named by position, i + 1, even when the label
                    // has its own name.
                    var output_file = frmMainOwner.GetOutputFilepathsHelper.GetOutputFilename(i + 1);

                    if (output_file.StartsWith("|||SKIP|||"))
                    {
                        //remove the pieces of this label from CutArgs
                        int cutargscount = res.CutArgs.Count;
                        // Removes this label's piece commands by deleting at the same index
                        // repeatedly: with start index 4 and count 7, three removals leave entries
                        // 0 to 3.
                        for (int z = currentcutargsindex; z < cutargscount; z++)
                        {
                            res.CutArgs.RemoveAt(currentcutargsindex);
                        }
                    }
                    else if (output_file.StartsWith("|||CANCEL|||"))
                    {
                        return null;
                    }
                    else
                    {
                        res.OutputFilenames.Add(output_file);

                        join_args = join_args + " \"" + res.OutputFilenames[res.OutputFilenames.Count - 1] + "\" ";

                        // The concat command goes into CutArgs after its pieces, so running the
                        // list in order produces the pieces before they are joined.
                        res.CutArgs.Add(join_args);

                        // Adds this label's duration again for the second write: 10000 before the
                        // label and 16000 after its pieces give 16000 + 6000 = 22000.
                        res.TotalMsecs += res.TotalMsecs - labelStartTotalMsecs;// must write the file 2 times
                    }
                  
                }
            }

            // The normalize total uses the once-counted piece durations, leaving out the per-label
            // join passes.
            res.TotalMsecsForNormalize = original;

            //JoinCutByLabels
                        
            if (res.TempFilenames.Count > 1 && Settings.Default.JoinCutByLabels)
            {
                string output_file = GetOutputFilename();

                if (output_file.StartsWith("|||SKIP|||"))
                {
                    return null;
                }
                else if (output_file.StartsWith("|||CANCEL|||"))
                {
                  return null;
                }
                              
                res.OutputFilenames.Add(output_file);

                string join_args =
                      " -y ";

                for (int i = 0; i < res.TempFilenames.Count; i++)
                {
                    join_args = join_args + " -i \"" + res.TempFilenames[i] + "\" ";
                }

                join_args += " -filter_complex \"";

                for (int i = 0; i < res.TempFilenames.Count; i++)
                {
                    join_args = join_args + "[" + i.ToString() + ":0] ";
                }

                join_args = join_args + "concat=n=" + res.TempFilenames.Count.ToString() + ":v=0:a=1 [a]\" -map \"[a]\" ";             

                join_args = join_args + extra_args;

                join_args = join_args + " \"" + res.OutputFilenames[0] + "\" ";

                res.JoinArgs = join_args;

                // The join re-encodes everything, so the total doubles.
                res.TotalMsecs += res.TotalMsecs;
            }

            return res;
        }

        public string GetMetadataArgs()
        {
            // A null label selects the main form's metadata.
            return GetMetadataArgs(null);
        }
        /// <summary>
        /// A null label, or a label without its own table, uses the main form's metadata.
        /// "-map_metadata -1" drops the input's tags before explicit tags are added: the source
        /// file's own when the same metadata is kept.
        /// </summary>
        public string GetMetadataArgs(WaveFormLabel lbl)
        {
            string arg = "";

            if (lbl == null || lbl.dtMetadata == null)
            {
                if (frmMainOwner.KeepSameMetadata)
                {
                    // The encoder's input is a temporary WAV without tags, so the source file's
                    // own tags are written out one by one.
                    arg += " -map_metadata -1 ";

                    // The source file's tags are read again on every call.
                    foreach (Metadata md in new FFMpegMetadata(frmMainOwner.Filepath, frmMainOwner).Metadata)
                    {
                        // Each key and value is escaped, quoted and passed as key="value".
                        arg = arg + " -metadata \"" + FFMpegMetadata.Escape(md.Key) + "\"=\"" + FFMpegMetadata.Escape(md.Value) + "\" ";
                    }
                }
                else
                {
                    arg += " -map_metadata -1 ";

                    // The table must have "tagname" and "tagvalue" columns; an empty table leaves
                    // only "-map_metadata -1", which writes no tags.
                    for (int i = 0; i < frmMainOwner.dtMetadata.Rows.Count; i++)
                    {
                        arg = arg + " -metadata \"" +   FFMpegMetadata.Escape(frmMainOwner.dtMetadata.Rows[i]["tagname"].ToString()) + "\"=\"" +
                            FFMpegMetadata.Escape(frmMainOwner.dtMetadata.Rows[i]["tagvalue"].ToString()) + "\" ";
                    }
                }
            }
            else
            {                
                arg += " -map_metadata -1 ";

                for (int i = 0; i < lbl.dtMetadata.Rows.Count; i++)
                {
                    arg = arg + " -metadata \"" + FFMpegMetadata.Escape(lbl.dtMetadata.Rows[i]["tagname"].ToString()) + "\"=\"" +
                            FFMpegMetadata.Escape(lbl.dtMetadata.Rows[i]["tagvalue"].ToString()) + "\" ";
                }
            }

            // The ID3v2 switch is always written, as 1 or 0, while "-id3v2_version 3" is added
            // only when its setting is on.
            arg = arg + " -write_id3v2 " + (Settings.Default.MetadataID3v2 ? "1 " : "0 ");

            arg += Settings.Default.MetadataID3v2_3 ? " -id3v2_version 3 " : "";

            return arg;
        }

        public string GetOutputFilename()
        {
            // The returned string may carry the skip or cancel prefix, which the callers above
            // test for.
            return frmMainOwner.GetOutputFilepathsHelper.GetOutputFilename();            
        }
        /// <summary>
        /// Builds one command that cuts the selection directly from the source file with the
        /// profile form's format and settings, and as side effects sets TotalSecs, KeepAlbumArt and
        /// OutFilepath on the owner form.
        /// </summary>
        public string GetCutArgs()
        {
            string arguments = "";
            frmMainOwner.TotalSecs = 0;
            // TotalSecs receives ClipMsecs; with normalizing checked it doubles, for example 30000
            // becomes 60000.
            frmMainOwner.TotalSecs += frmMainOwner.ClipMsecs;

            bool KeepTheSameMetadata = false;

            if (frmProfile.Instance.chkNormalizeAudio.Checked)
            {
                frmMainOwner.TotalSecs *= 2;
            }

            //begin args and the files
            arguments = " -y -i \"" + frmMainOwner.Filepath + "\" ";

            // Video input has its video removed; for audio input, -vcodec copy passes the picture
            // stream through unchanged.
            if (Module.IsVideoInput(frmMainOwner.Filepath ))
            {
                arguments += " -vn "; //remove video
            }
            else
            {
                arguments += " -vcodec copy "; //with album art
            }
                        
            //c arg (part 1)            
            bool AMRInside = false;

            string OutputFormat = "";            
            bool UseTheSameProfile = false;
            bool UseCustomProfile = false;

            if (frmProfile.Instance.cmbFormat.SelectedIndex == 0)//Same Format as Input File
            {
                //get extension
                OutputFormat = Path.GetExtension(frmMainOwner.Filepath).Substring(1).ToUpper();

                UseCustomProfile = true;
            }
            else
            {
                // The format name is the text before " - "; if that separator is missing, IndexOf
                // returns -1 and Substring throws.
                int index = frmProfile.Instance.cmbFormat.Text.IndexOf(" - ");

                OutputFormat = frmProfile.Instance.cmbFormat.Text.Substring(0, index);
            }

            if (frmProfile.Instance.cmbProfile.SelectedIndex == 0)
            {
                UseTheSameProfile = true;
            }

            // The same format with the same profile copies the audio stream with no re-encode, and
            // none of the profile options, metadata or album art settings below are applied.
            if (UseCustomProfile & UseTheSameProfile)
            {
                arguments += " -c:a copy ";                
            }
            else
            {
                // The codec is chosen by format name; WAV and names not listed add no codec
                // option, leaving ffmpeg to pick its default for the output extension.
                if (OutputFormat == "MP3")
                {
                    arguments += " -acodec libmp3lame ";
                }
                else if (OutputFormat == "FLAC")
                {
                    arguments += " -acodec flac ";
                }
                else if (OutputFormat == "WAV")
                {
                    arguments = arguments + "" + "";
                }

                else if (OutputFormat == "OGG")
                {
                    arguments += " -acodec libvorbis ";
                }
                else if (OutputFormat == "AC3")
                {
                    arguments += " -acodec ac3 ";
                }
                else if (OutputFormat == "AAC")
                {
                    arguments += " -strict experimental -c:a aac -cutoff 15000 ";
                }
                else if (OutputFormat == "M4A")
                {
                    arguments += " -strict experimental -c:a aac -cutoff 15000 ";
                }
                else if (OutputFormat == "MP2")
                {
                    arguments += " -acodec mp2 ";
                }
                else if (OutputFormat == "OPUS")
                {
                    arguments += " -acodec libopus ";
                }
                else if (OutputFormat == "WMA")
                {
                    arguments += " -acodec wmav2 ";
                }
                else if (OutputFormat == "AMR")
                {
                    // AMR uses fixed narrowband options, 8000 Hz, mono and 12.2k, and skips the
                    // profile's channel, rate and bitrate options below.
                    arguments += " -ar 8000 -ac 1 -ab 12.2k ";
                    AMRInside = true;
                }
                else if (OutputFormat == "AIFF")
                {
                    arguments += " -f aiff ";
                }

                //c arg (part 2)
                if (!AMRInside)
                {
                    if (!UseTheSameProfile)
                    {
                        // Only the exact stereo text selects two channels; any other value gives
                        // mono.
                        if (frmProfile.Instance.SelectedFormatSetting.AudioChannels == "Stereo - 2 Audio Channels")
                        {
                            arguments += " -ac 2";
                        }
                        else
                        {
                            arguments += " -ac 1";
                        }

                        // "Hz" is removed, so "44100Hz" becomes "-ar 44100".
                        arguments = arguments + " -ar " + frmProfile.Instance.SelectedFormatSetting.SamplingRate.Replace("Hz", "");

                        // VBR uses a quality level via -q:a; any other mode uses a fixed bitrate
                        // via -ab.
                        if (frmProfile.Instance.SelectedFormatSetting.EncodeMode == "VBR")
                        {
                            arguments = arguments + " -q:a " + frmProfile.Instance.SelectedFormatSetting.VBRQuality + " ";
                        }
                        else
                        {
                            arguments =
                                  arguments + " -ab " + frmProfile.Instance.SelectedFormatSetting.BitRate;
                        }

                        // Explicit tags are written unless the profile keeps the source tags, in
                        // which case "-map_metadata 0" is added near the end.
                        if (frmProfile.Instance.SelectedFormatSetting.KeepTheSameMetadata != "Yes")
                        {
                            KeepTheSameMetadata = false;

                            arguments = arguments + " -metadata title=\"" + FFMpegMetadata.Escape(frmProfile.Instance.SelectedFormatSetting.Title) + "\" ";
                            arguments = arguments + " -metadata timestamp=\"" + FFMpegMetadata.Escape(frmProfile.Instance.SelectedFormatSetting.Timestamp) + "\" ";
                            arguments = arguments + " -metadata author=\"" + FFMpegMetadata.Escape(frmProfile.Instance.SelectedFormatSetting.Author) + "\" ";
                            arguments = arguments + " -metadata copyright=\"" + FFMpegMetadata.Escape(frmProfile.Instance.SelectedFormatSetting.Copyright) + "\" ";
                            arguments = arguments + " -metadata comment=\"" + FFMpegMetadata.Escape(frmProfile.Instance.SelectedFormatSetting.Comment) + "\" ";
                            arguments = arguments + " -metadata album=\"" + FFMpegMetadata.Escape(frmProfile.Instance.SelectedFormatSetting.Album) + "\" ";
                            arguments = arguments + " -metadata track=\"" + FFMpegMetadata.Escape(frmProfile.Instance.SelectedFormatSetting.Track) + "\" ";
                            arguments = arguments + " -metadata date=\"" + FFMpegMetadata.Escape(frmProfile.Instance.SelectedFormatSetting.Date) + "\" ";
                            arguments = arguments + " -metadata artist=\"" + FFMpegMetadata.Escape(frmProfile.Instance.SelectedFormatSetting.Artist) + "\" ";
                            arguments = arguments + " -metadata genre=\"" + FFMpegMetadata.Escape(frmProfile.Instance.SelectedFormatSetting.Genre) + "\" ";
                        }
                        else
                        {
                            KeepTheSameMetadata = true;
                        }

                        arguments = arguments + " -write_id3v2 " +
                            (frmProfile.Instance.SelectedFormatSetting.ID3v2 == "Yes" ? "1 " : "0 ");

                        if (frmProfile.Instance.SelectedFormatSetting.WriteID3v2_3Tags == "Yes")
                        {
                            arguments += " -id3v2_version 3";
                        }

                        if (frmProfile.Instance.SelectedFormatSetting.KeepAlbumArt == "Yes")
                        {
                            //keep album art
                            frmMainOwner.KeepAlbumArt = true;
                        }
                        else
                        {
                            frmMainOwner.KeepAlbumArt = false;
                        }
                    }
                    else//use the same profile
                    {
                        // Same rules as the custom branch, but read from the settings of the same
                        // profile.
                        if (frmProfile.Instance.SameProfileFormatSettings.KeepTheSameMetadata != "Yes")
                        {
                            KeepTheSameMetadata = false;
                            arguments = arguments + " -metadata title=\"" + frmProfile.Instance.SameProfileFormatSettings.Title + "\" ";
                            arguments = arguments + " -metadata timestamp=\"" + frmProfile.Instance.SameProfileFormatSettings.Timestamp + "\" ";
                            arguments = arguments + " -metadata author=\"" + frmProfile.Instance.SameProfileFormatSettings.Author + "\" ";
                            arguments = arguments + " -metadata copyright=\"" + frmProfile.Instance.SameProfileFormatSettings.Copyright + "\" ";
                            arguments = arguments + " -metadata comment=\"" + frmProfile.Instance.SameProfileFormatSettings.Comment + "\" ";
                            arguments = arguments + " -metadata album=\"" + frmProfile.Instance.SameProfileFormatSettings.Album + "\" ";
                            arguments = arguments + " -metadata track=\"" + frmProfile.Instance.SameProfileFormatSettings.Track + "\" ";
                            arguments = arguments + " -metadata date=\"" + frmProfile.Instance.SameProfileFormatSettings.Date + "\" ";
                            arguments = arguments + " -metadata artist=\"" + frmProfile.Instance.SameProfileFormatSettings.Artist + "\" ";
                            arguments = arguments + " -metadata genre=\"" + frmProfile.Instance.SameProfileFormatSettings.Genre + "\" ";
                        }
                        else
                        {
                            KeepTheSameMetadata = true;
                        }

                      arguments = arguments + " -write_id3v2 " +
                          (frmProfile.Instance.SameProfileFormatSettings.ID3v2 == "Yes" ? "1 " : "0 ");


                      if (frmProfile.Instance.SameProfileFormatSettings.WriteID3v2_3Tags == "Yes")
                      {
                            arguments += " -id3v2_version 3";
                      }

                        if (frmProfile.Instance.SameProfileFormatSettings.KeepAlbumArt == "Yes")
                        {
                            //keep album art                       
                            frmMainOwner.KeepAlbumArt = true;
                        }
                        else
                        {
                            frmMainOwner.KeepAlbumArt = false;
                        }
                    }
                }
            }

            //options (all files)

            frmMainOwner.OutFilepath = frmMainOwner.GetOutputFilepathsHelper.GetOutputFilename();

            // The duration comes from the wave viewer selection, in milliseconds.
            TimeSpan ts_duration_time = new TimeSpan(0, 0, 0, 0, frmMainOwner.WaveViewer.EndMsecs -
                frmMainOwner.WaveViewer.StartMsecs);

            //using slice as "-to" instead "-t" was giving wrong results

            arguments = arguments + " -ss " + frmMainOwner.mskStart.Text + " -t " +
                ts_duration_time.TotalSeconds.ToString("#0.00", new CultureInfo("en-US"));//always dot character

            if (KeepTheSameMetadata)
            {
                // Copies the tags from input 0, the source file, into the output.
                arguments += " -map_metadata 0 ";
            }

            arguments = arguments + " \"" + frmMainOwner.OutFilepath + "\" ";

            return arguments;
        }

        /// <summary>
        /// Converts any input to the working PCM WAV format: video removed, stereo, and the
        /// configured bit depth and sampling rate.
        /// </summary>
        public string GetConvertArgs(string filepath,string converted_filepath)
        {
            string arguments = " -y -i \"" + filepath + "\" ";

            //remove video
            arguments += " -vn ";

            //important !!!
            if (Settings.Default.DefaultWorkingBitsPerSample == 16)
            {
                arguments += " -c:a pcm_s16le ";
            }
            else if (Settings.Default.DefaultWorkingBitsPerSample == 32)
            {
                arguments += " -c:a pcm_s32le ";
            }

            arguments += " -ac 2 ";

            // Invariant culture keeps the rate free of group separators, so 44100 stays "44100"
            // under every locale.
            arguments = arguments + " -ar " + Settings.Default.DefaultWorkingSamplingRate.ToString(CultureInfo.InvariantCulture);            

            arguments = arguments + " \"" + converted_filepath + "\" ";       

            return arguments;
        }
    }
}
