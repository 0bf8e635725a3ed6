/*
 * Sorts a DataTable of audio files by one file property or one metadata tag and returns the rows
 * in that order in a new table. SortAudioDataTable wraps each row in an AudioSortRow. Each wrapper
 * reads the file's size and dates from disk and its audio fields from the row's videoinfo object
 * when it is built, so the sort itself touches no files. Every wrapper carries the mode and
 * direction, and CompareTo reads them from the left-hand row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;

namespace SimpleMP3Cutter
{
    public class AudioSorter
    {

        /// <summary>
        /// Returns a new table and leaves dt unchanged. Each row needs a "videoinfo" and a
        /// "metadata" column. An unknown sortmode compares every pair as equal, keeping dt's order.
        /// </summary>
        public static DataTable SortAudioDataTable(DataTable dt, string sortmode, bool sortdesc)
        {
            // One wrapper is built per row, in row order, so RowIndex is each row's position in
            // dt. The tie-break on RowIndex is not flipped by sortdesc, so in descending order
            // equal rows still keep dt's order. Example: rows 0 and 2, both at 128 kb/s, come out
            // as 0 then 2 either way.
            List<AudioSortRow> lstAudioSort = new List<AudioSortRow>();
            for (int rindex = 0; rindex < dt.Rows.Count; rindex++)
            {
                // Building the wrapper opens the file named in videoinfo. A missing file makes
                // FileInfo.Length throw FileNotFoundException, which ends the whole sort.
                AudioSortRow asr = new AudioSortRow(dt.Rows[rindex], rindex, sortmode, sortdesc);
                lstAudioSort.Add(asr);
            }

            // Rows whose keys compare equal keep their order in dt.
            lstAudioSort.Sort((a, b) => { int c = a.CompareTo(b); return c != 0 ? c : a.RowIndex.CompareTo(b.RowIndex); });

            // Clone copies columns and constraints but no rows, so dtSorted starts empty with dt's
            // schema. CopyDataRow can then fill it by column index.
            DataTable dtSorted = dt.Clone();

            for (int i = 0; i < lstAudioSort.Count; i++)
            {
                DataRow dri = lstAudioSort[i].DataRow;
                DataRow dri2 = CopyDataRow(dtSorted, dri);
                // Each entry is a new row of dtSorted, because a DataRow that already belongs to
                // dt cannot be added to another table.
                dtSorted.Rows.Add( dri2);
            }

            return dtSorted;
        }

        /// <summary>
        /// Builds a detached row of dt0 and fills it from dri column by column, by position. The
        /// two rows need the same column order, which holds when dt0 is a Clone of dri's table.
        /// </summary>
        private static DataRow CopyDataRow(DataTable dt0, DataRow dri)
        {
            DataRow newDr = dt0.NewRow();

            for (int i = 0; i < dt0.Columns.Count; i++)
            {
                newDr[i] = dri[i];
            }
            return newDr;
        }

    }

     /// <summary>
     /// Holds one row's sort keys, read once in the constructor, along with the row itself and its
     /// position in the source table. CompareTo orders two wrappers by whichever key SortMode
     /// picks.
     /// </summary>
     public class AudioSortRow : IComparable<AudioSortRow>
        {
            public List<Metadata> lstMetadata;

            public string SortMode = "";
            public int RowIndex = -1;

            public string Filepath = "";
            public string Filename = "";
            public long FileSize = -1;
            public string SamplingRate = "";
            public string Bitrate = "";
            public string Channels = "";
            public string Encoder = "";
            public DateTime CreationDate = DateTime.Now;
            public DateTime LastModificationDate = DateTime.Now;
            public int Duration = -1;
            public bool SortDescending = false;
            public DataRow DataRow;
          

            public AudioSortRow(DataRow dr, int rindex, string sortmode, bool sortdesc)
            {

                RowIndex = rindex;
                DataRow = dr;
                SortMode = sortmode;
                SortDescending = sortdesc;

                // The cast needs the videoinfo cell to hold an FFMPEGInfo2. DBNull or any other
                // type there throws InvalidCastException.
                FFMPEGInfo2 fi = (FFMPEGInfo2) dr["videoinfo"];

                Filepath = fi.Filepath;
                Filename = System.IO.Path.GetFileName(Filepath);
                FileInfo finfo = new FileInfo(Filepath);
                FileSize = finfo.Length;
                CreationDate = finfo.CreationTime;
                LastModificationDate = finfo.LastWriteTime;
                SamplingRate = fi.AudioSamplingRate;
                Channels = fi.AudioChannels;
                Duration = fi.DurationMsecs;
                Bitrate = fi.AudioBitRate;
                Encoder = fi.AudioEncoder;

                // A row without tags keeps lstMetadata null, and every tag of that row then sorts
                // as an empty string.
                if (dr["metadata"] != DBNull.Value )
                    lstMetadata = (List<Metadata>)dr["metadata"];

            }
               
            public int CompareTo(AudioSortRow a2)
            {
                AudioSortRow a1 = this;

                // cmp flips the sign of every result for descending order. An unknown mode returns
                // 0 whatever the direction.
                int cmp = 1;
                if (SortDescending) cmp = -1;

                if (SortMode == "f:filename")
                {
                    return cmp * CompareNumericString(a1.Filename, a2.Filename);
                }
                else if (SortMode == "f:filepath")
                {
                    return cmp * CompareNumericString(a1.Filepath, a2.Filepath);
                }               
                else if (SortMode == "f:bitrate")
                {
                    return cmp * CompareNumericString(a1.Bitrate, a2.Bitrate);
                }
                else if (SortMode == "f:rate")
                {
                    return cmp * CompareNumericString(a1.SamplingRate, a2.SamplingRate);
                }
                else if (SortMode == "f:encoder")
                {
                    return cmp * CompareNumericString(a1.Encoder, a2.Encoder);
                }
                else  if (SortMode == "f:duration")
                {
                    return cmp * a1.Duration.CompareTo(a2.Duration);
                }
                else if (SortMode == "f:size")
                {
                    return cmp * a1.FileSize.CompareTo(a2.FileSize);
                }
                else  if (SortMode == "f:cdate")
                {
                    return cmp * a1.CreationDate.CompareTo(a2.CreationDate);
                }
                else if (SortMode == "f:lmdate")
                {
                    return cmp * a1.LastModificationDate.CompareTo(a2.LastModificationDate);
                }
                else if (SortMode == "f:channels")
                {
                    return cmp * CompareNumericString(a1.Channels, a2.Channels);
                }
                else if (SortMode.StartsWith("m:"))
                {
                    // Metadata modes look up a tag by name, ignoring case. Example: "m:Artist"
                    // becomes "artist" and matches a tag keyed "ARTIST". Only the first matching
                    // tag in each row counts, and a row without that tag sorts as an empty string.
                    string msortmode = SortMode.Substring(2).ToLower();
                    string x = "";
                    string y = "";

                    if (a1.lstMetadata != null)
                    {
                        for (int x1 = 0; x1 < a1.lstMetadata.Count; x1++)
                        {
                            if (a1.lstMetadata[x1].Key.ToLower() == msortmode)
                            {
                                x = a1.lstMetadata[x1].Value;
                                break;
                            }
                        }
                    }

                    if (a2.lstMetadata != null)
                    {
                        for (int y2 = 0; y2 < a2.lstMetadata.Count; y2++)
                        {
                            if (a2.lstMetadata[y2].Key.ToLower() == msortmode)
                            {
                                y = a2.lstMetadata[y2].Value;
                                break;
                            }
                        }
                    }

                    return cmp * CompareNumericString(x,y);
                }
                   
                return 0;
            }

            /// <summary>
            /// Compares by the leading run of digits when both strings start with one, and
            /// otherwise as text under the current culture. Example: "96 kb/s" against "128 kb/s"
            /// gives 96 &lt; 128, whereas as text "128" would come first. "128 kbps" and "128k"
            /// compare equal. A leading run too large for an int makes Int32.Parse throw
            /// OverflowException.
            /// </summary>
            public int CompareNumericString(string x, string y)
            {
                Regex regexGetDigits = new Regex(@"^(\d+)");
                Match matchDigitsX = regexGetDigits.Match(x);
                Match matchDigitsY = regexGetDigits.Match(y);

                if (matchDigitsX.Success && matchDigitsY.Success)
                {
                    int xi = System.Int32.Parse(matchDigitsX.Groups[1].Value);
                    int yi = System.Int32.Parse(matchDigitsY.Groups[1].Value);

                    return xi.CompareTo(yi);
                }

                return x.CompareTo(y);
            }

      }
}
