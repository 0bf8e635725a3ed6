/*
 * Keeps a newest-first list of copied audio ranges for the main form and lists them under the
 * Paste menu, where choosing one pastes it into the wave viewer. When the list grows past
 * WaveClipboardsMaximum, the oldest entry's temporary file is deleted and the entry is dropped.
 * The menu is rebuilt after every add.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using NAudio;
using NAudio.Wave;

namespace SimpleMP3Cutter
{
	public class WaveClipboardManager
	{
		public List<WaveClipboard> WaveClipboards = new List<WaveClipboard>();
		public frmMain OwnerForm;
		public static int WaveClipboardsMaximum = 10;
		public void AddToClipboard(WaveClipboard waveclipboard) {
			WaveClipboards.Insert(0, waveclipboard);
			// The oldest entry is removed, and its TempFile with it.
			if (WaveClipboards.Count > WaveClipboardsMaximum) {
				System.IO.File.Delete(WaveClipboards[WaveClipboards.Count - 1].TempFile);
				WaveClipboards.RemoveAt(WaveClipboards.Count - 1);
			}
			SetupClipboardMenuItems();
			// The paste controls are enabled once any entry exists.
			OwnerForm.tsiPaste.Enabled = true;
			OwnerForm.tsbtPaste.Enabled = true;
		}

		public void SetupClipboardMenuItems() {
			OwnerForm.tsiPaste.DropDownItems.Clear();
			for (int i = 0; i < WaveClipboards.Count; i++) {
				System.Windows.Forms.ToolStripMenuItem tsi = new ToolStripMenuItem(WaveClipboards[i].ToString());
				// The tag is the entry's position. Rebuilding after each insert keeps tags
				// aligned; for example, the entry that was at index 0 moves to 1.
				tsi.Tag = i;
				tsi.Click += new EventHandler(tsic_Click);
				OwnerForm.tsiPaste.DropDownItems.Add(tsi);
			}
		}

		private void tsic_Click(object sender, EventArgs e) {
			int ind = (int)((ToolStripMenuItem)sender).Tag;
			OwnerForm.WaveViewer.Paste(WaveClipboards[ind]);
		}
	}

	/// <summary>
	/// One clipboard entry: its wave items, its range in milliseconds (-1 when unset), and
	/// TempFile, which AddToClipboard deletes when the entry is evicted.
	/// </summary>
	public class WaveClipboard
	{
		public WaveItems WaveItems;
		public string ToString() {
			return TimeUpDownControl.MsecsToString(StartMsecs) + " - " + TimeUpDownControl.MsecsToString(EndMsecs);
		}
		public int StartMsecs = -1;
		public int EndMsecs = -1;
		public string TempFile = "";
	}
}
