using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using NAudio.Wave;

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
        /// margins, one page pixel per waveform pixel, each a line from the lowest to the highest
        /// sample of its samples; then moves PrintLastX past them. Another page follows while
        /// pixels remain.
        /// </summary>
        private void PrintPixels(PrintPageEventArgs e, int endX)
        {
            Rectangle r = e.MarginBounds;
            int toX = Math.Min(PrintLastX + r.Width, endX);
            int mid = r.Top + r.Height / 2;

            e.Graphics.DrawString(System.IO.Path.GetFileName(OwnerForm.Filepath) + "   " + TranslateHelper.Translate("Page") + " " + PrintPage, Font, Brushes.Black, r.Left, r.Top - Font.Height - 5);
            e.Graphics.DrawRectangle(Pens.Gray, r);
            e.Graphics.DrawLine(Pens.Gray, r.Left, mid, r.Right, mid);

            if (toX > PrintLastX)
            {
                using (WaveFileReader reader = new WaveFileReader(ActiveFile))
                {
                    ISampleProvider samples = reader.ToSampleProvider();
                    long frames = reader.SampleCount;
                    int channels = reader.WaveFormat.Channels;
                    float[] buffer = new float[(frames / Math.Max(WaveWidth, 1) + 1) * channels];
                    using (Pen pen = new Pen(PenColor, PenWidth))
                    {
                        for (int x = PrintLastX; x < toX; x++)
                        {
                            long first = x * frames / WaveWidth;
                            int count = (int)Math.Max(1, (x + 1) * frames / WaveWidth - first) * channels;
                            reader.Position = first * reader.WaveFormat.BlockAlign;
                            int read = samples.Read(buffer, 0, Math.Min(count, buffer.Length));
                            float min = 0, max = 0;
                            for (int i = 0; i < read; i++)
                            {
                                min = Math.Min(min, buffer[i]);
                                max = Math.Max(max, buffer[i]);
                            }
                            int px = r.Left + x - PrintLastX;
                            e.Graphics.DrawLine(pen, px, mid - max * r.Height / 2, px, mid - min * r.Height / 2);
                        }
                    }
                }
            }

            PrintLastX = toX;
            PrintPage++;
            e.HasMorePages = toX < endX;
        }
    }
}
