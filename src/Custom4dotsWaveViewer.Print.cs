using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class Custom4dotsWaveViewer
    {
        /// <summary>
        /// Prints the next page of the whole waveform, from PrintLastX.
        /// </summary>
        public void PrintWholeClip(PrintPageEventArgs e)
        {
            PrintPixels(e, WaveWidth);
        }

        /// <summary>
        /// Prints the next page of the selected waveform, from PrintLastX.
        /// </summary>
        public void PrintSelection(PrintPageEventArgs e)
        {
            PrintPixels(e, EndPixels);
        }

        /// <summary>
        /// Draws the waveform pixels from PrintLastX up to endX (not included) that fit the page's
        /// margins, one page pixel per waveform pixel, as the viewer draws them; then moves
        /// PrintLastX past them. Another page follows while pixels remain.
        /// </summary>
        private void PrintPixels(PrintPageEventArgs e, int endX)
        {
            Rectangle r = e.MarginBounds;
            int toX = Math.Min(PrintLastX + r.Width, endX);
            int mid = r.Top + r.Height / 2;

            e.Graphics.DrawString(System.IO.Path.GetFileName(OwnerForm.Filepath) + "   " + TranslateHelper.Translate("Page") + " " + PrintPage, Font, Brushes.Black, r.Left, r.Top - Font.Height - 5);
            e.Graphics.DrawRectangle(Pens.Gray, r);
            e.Graphics.DrawLine(Pens.Gray, r.Left, mid, r.Right, mid);

            using (Pen pen = new Pen(PenColor, PenWidth))
            {
                lock (WaveStream)
                {
                    byte[] buffer = new byte[0];
                    for (int x = PrintLastX; x < toX; x++)
                    {
                        long f0 = (long)(x * SamplesPerPixel);
                        long f1 = Math.Max(f0 + 1, (long)((x + 1) * SamplesPerPixel));
                        if (f0 >= Frames) break;
                        int cnt = (int)((Math.Min(f1, Frames) - f0) * bytesPerSample);
                        if (buffer.Length < cnt) buffer = new byte[cnt];
                        WaveStream.Position = f0 * bytesPerSample;
                        cnt = WaveStream.Read(buffer, 0, cnt);
                        float low, high;
                        MinMax(buffer, cnt, WaveFormat.BitsPerSample, out low, out high);
                        int px = r.Left + x - PrintLastX;
                        e.Graphics.DrawLine(pen, px, mid - high * r.Height / 2, px, mid - low * r.Height / 2 + 1);
                    }
                }
            }

            PrintLastX = toX;
            PrintPage++;
            e.HasMorePages = toX < endX;
        }
    }
}
