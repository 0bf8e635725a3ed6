using SimpleMP3Cutter.Properties;
using System;
using System.Collections.Generic;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Builds the encoder calls that split the clip into parts, one call per part from its own
    /// temporary WAV, written to the ".partN" names.
    /// </summary>
    public class SplitArgs
    {
        public frmMain frmMainOwner = null;

        /// <summary>
        /// Part i runs from lstStart[i] for lstLen[i] milliseconds. A part whose name the user
        /// skips is left out; cancel gives null.
        /// </summary>
        public CutArguments GetSplitArgs(List<int> lstStart, List<int> lstLen)
        {
            frmOutputFileAsk.OutputFileActionRepeat = false;

            CutArguments res = new CutArguments();

            res.PostProcess = true;

            string extra_args = Settings.Default.Arguments + frmMainOwner.CutArgsHelper.GetMetadataArgs();
            extra_args = extra_args.Replace("[SAME_SAMPLE_RATE_AS_SOURCE]", frmMainOwner.finfo.ArgsSamplingRate);
            extra_args = extra_args.Replace("[SAME_CHANNELS_AS_SOURCE]", frmMainOwner.finfo.ArgsChannels);
            extra_args = extra_args.Replace("[SAME_BITS_PER_SAMPLE_AS_SOURCE]", frmMainOwner.finfo.BitsPerSample);
            extra_args = extra_args.Replace("[SAME_BITRATE_AS_SOURCE]", frmMainOwner.finfo.ArgsBitRate);

            List<string> outputs = frmMainOwner.GetOutputFilepathsHelper.GetOutputFilepathsForSplitParts(
                frmMainOwner.OriginalFilepath, true, false, false, lstStart.Count, "", 0);

            for (int i = 0; i < lstStart.Count; i++)
            {
                string output_file = outputs[i];

                if (output_file.StartsWith("|||CANCEL|||"))
                {
                    return null;
                }

                // A skipped part is neither written nor post-processed.
                if (output_file.StartsWith("|||SKIP|||"))
                {
                    continue;
                }

                res.OutputFilenames.Add(output_file);

                int EndMsecs = Math.Min(lstStart[i] + lstLen[i] - 1, frmMainOwner.WaveViewer.MSecsLength - 1);

                string tempfilepath = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";

                frmMainOwner.WaveViewer.WriteToFile(lstStart[i], EndMsecs, tempfilepath);

                Module.GeneratedTemporaryFiles.Add(tempfilepath);

                res.CutArgs.Add(" -i \"" + tempfilepath + "\" -y " + extra_args + " \"" + output_file + "\" ");

                res.TotalMsecs += EndMsecs - lstStart[i];
            }

            res.TotalMsecsForNormalize = res.TotalMsecs;

            return res;
        }
    }
}
