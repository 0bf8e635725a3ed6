using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Reads and writes labels files: one label a line, "start[tab]end[tab]caption", times in
    /// seconds with a '.' (e.g. "1.500000	3.250000	Intro").
    /// </summary>
    public class WaveformLabelsHelper
    {
        public frmMain frmMainOwner = null;

        public void ImportLabels()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
            if (ofd.ShowDialog(frmMainOwner) == DialogResult.OK)
            {
                ImportLabelsText(File.ReadAllText(ofd.FileName));
            }
        }

        public void ExportLabels()
        {
            if (frmMainOwner.WaveViewer.lstLabels.Count == 0)
            {
                Module.ShowMessage("Please add at least one Label first !");
                return;
            }
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
            if (sfd.ShowDialog(frmMainOwner) == DialogResult.OK)
            {
                File.WriteAllText(sfd.FileName, GetLabelsText());
            }
        }

        /// <summary>
        /// The labels of the window as the text of a labels file.
        /// </summary>
        public string GetLabelsText()
        {
            StringBuilder sb = new StringBuilder();
            foreach (WaveFormLabel wfl in frmMainOwner.WaveViewer.lstLabels)
            {
                sb.Append(TimeUpDownControl.MsecsToSecsString(wfl.StartMsecs) + "\t" + TimeUpDownControl.MsecsToSecsString(wfl.EndMsecs) + "\t" + wfl.txtLabel.Text.Replace("\t", " ").Replace("\r", " ").Replace("\n", " ") + "\r\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Adds the labels of a labels file's text. Text that is not a labels file (a line
        /// without two times, or an end before its start) adds nothing and shows a message.
        /// </summary>
        public void ImportLabelsText(string text)
        {
            List<Tuple<int, int, string>> lines = new List<Tuple<int, int, string>>();
            foreach (string line in text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = line.Split(new char[] { '\t' }, 3);
                decimal s, e;
                if (parts.Length < 2 || !decimal.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out s)
                    || !decimal.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out e) || s < 0 || e < s)
                {
                    lines.Clear();
                    break;
                }
                lines.Add(Tuple.Create((int)Math.Round(s * 1000), (int)Math.Round(e * 1000), parts.Length > 2 ? parts[2] : ""));
            }

            if (lines.Count == 0)
            {
                Module.ShowMessage("Error could not read File !");
                return;
            }

            foreach (Tuple<int, int, string> l in lines)
            {
                frmMainOwner.WaveViewer.AddLabel(l.Item1, l.Item2, l.Item3, "");
            }
            frmMainOwner.WaveViewer.UpdateWaveViewer();
            frmMainOwner.CompleteWaveForm.Update();
        }
    }
}
