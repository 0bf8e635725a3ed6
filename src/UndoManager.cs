/*
 * Keeps a newest-first history of snapshots of the main form's wave viewer, plus a redo snapshot,
 * and mirrors both in the Undo and Redo menus. Each snapshot holds the viewer's active temporary
 * audio file path, its own copy of the wave item list, cloned labels and bookmarks, and the
 * length, zoom and selection values. An undo restores the chosen snapshot into the viewer,
 * discards every newer one, and saves the replaced state as the redo entry; a redo pushes the
 * current state back onto the history first. ClearUndoAction deletes a snapshot's temporary file
 * unless it is the active file or is listed in DoNotDeleteTmpFiles. Most methods read OwnerForm,
 * so it must be set first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using NAudio;
using NAudio.Wave;

namespace SimpleMP3Cutter
{
	public class UndoManager
	{
		/// <summary>
		/// Index 0 is the newest snapshot, and undo menu item tags index into this list.
		/// </summary>
		public List<UndoAction> UndoActions = new List<UndoAction>();
		/// <summary>
		/// The shown methods leave at most one entry here: the state that the last undo replaced.
		/// </summary>
		public List<UndoAction> RedoActions = new List<UndoAction>();
		public frmMain OwnerForm;
		/// <summary>
		/// Zero turns off recording. When the UndoUnlimited setting is on, this limit is not
		/// enforced.
		/// </summary>
		public static int UndoActionsMaximum = 10;
		public UndoAction CurrentRedoAction = new UndoAction();
		/// <summary>
		/// ClearUndoAction never deletes a temporary file listed here. CloneUndoActions fills this
		/// list and UpdateUndoActionsForMultipleActions empties it.
		/// </summary>
		public List<String> DoNotDeleteTmpFiles = new List<string>();
		/// <summary>
		/// Add an undo action to the undo stack.
		/// </summary>
		public void AddUndoAction(UndoActionType undo_action_type) {
			if (UndoActionsMaximum == 0) {
				return;
			}
			UndoAction undo = new UndoAction();
			undo.UndoActionType = undo_action_type;
			// The selection is stored only by this overload. ToString shows it and UndoAction
			// restores it.
			undo.StartMsecs = OwnerForm.WaveViewer.StartMsecs;
			undo.EndMsecs = OwnerForm.WaveViewer.EndMsecs;
			// A new edit drops the step that could be redone.
			if (RedoActions.Count > 0) {
				// Only entry 0 needs clearing, because redo never holds more than one entry.
				ClearUndoAction(RedoActions[0]);
				RedoActions.Clear();
			}
			AddUndoAction(undo);
		}

		/// <summary>
		/// Add an undo action to the undo stack.
		/// </summary>
		public void AddUndoAction(UndoAction undo) {
			if (UndoActionsMaximum == 0) {
				return;
			}
			// Only the path is stored. The file stays on disk until ClearUndoAction deletes it.
			undo.UndoTmpFile = OwnerForm.WaveViewer.ActiveFile;
			// The items are copied into a new collection owned by the snapshot, so later changes
			// to the viewer's list leave this copy as it was.
			undo.UndoWaveItems = new WaveItems(OwnerForm.WaveViewer);
			undo.UndoWaveItems.InsertRange(0, OwnerForm.WaveViewer.WaveItems);
			undo.MsecsLength = OwnerForm.WaveViewer.MSecsLength;
			undo.SamplesPerPixel = OwnerForm.WaveViewer.SamplesPerPixel;
			undo.WaveLength = OwnerForm.WaveViewer.WaveLength;
			undo.WaveWidth = OwnerForm.WaveViewer.WaveWidth;
			undo.lstLabels.Clear();
			undo.lstBookmarks.Clear();
			for (int i = 0; i < OwnerForm.WaveViewer.lstLabels.Count; i++) {
				WaveFormLabel new_item = (WaveFormLabel)OwnerForm.WaveViewer.lstLabels[i].Clone();
				// The clone is detached from its parent control while it sits in the history.
				new_item.Parent = null;
				undo.lstLabels.Add(new_item);
			}
			for (int i = 0; i < OwnerForm.WaveViewer.lstBookmarks.Count; i++) {
				Bookmark new_item = (Bookmark)OwnerForm.WaveViewer.lstBookmarks[i].Clone();
				new_item.Parent = null;
				undo.lstBookmarks.Add(new_item);
			}
			// The newest entry goes first. With a maximum of 10, the 11th insert brings the count
			// to 11, and the entry at index 10, the oldest, is cleared and removed.
			UndoActions.Insert(0, undo);
			if (UndoActions.Count > UndoActionsMaximum) {

				if (!SimpleMP3Cutter.Properties.Settings.Default.UndoUnlimited) {
					ClearUndoAction(UndoActions[UndoActions.Count - 1]);
					UndoActions.RemoveAt(UndoActions.Count - 1);
				}
			}
			SetupUndoMenuItems();
			// Forces a collection after the snapshot is built.
			GC.Collect();
		}

		/// <summary>
		/// Releases a snapshot's labels, bookmarks, wave items and temporary file. It does nothing
		/// if the file is protected or is the one the viewer currently shows. Afterwards the label
		/// and bookmark lists are null, so the snapshot can't be restored or cleared again.
		/// </summary>
		public void ClearUndoAction(UndoAction undo) {
			if (DoNotDeleteTmpFiles.IndexOf(undo.UndoTmpFile) < 0 && OwnerForm.WaveViewer.ActiveFile != undo.UndoTmpFile) {
				undo.lstLabels.Clear();
				undo.lstLabels = null;
				undo.lstBookmarks.Clear();
				undo.lstBookmarks = null;
				// A failed delete is ignored and leaves the file on disk.
				try {
					if (System.IO.File.Exists(undo.UndoTmpFile)) {
						File.Delete(undo.UndoTmpFile);
					}
				}
				catch {
				}
				undo.UndoWaveItems.Clear();
			}
		}

		/// <summary>
		/// Returns a new list holding the same UndoAction objects. It also protects each of their
		/// files from deletion, so these entries stay restorable until
		/// UpdateUndoActionsForMultipleActions lifts the protection.
		/// </summary>
		public List<UndoAction> CloneUndoActions() {
			List<UndoAction> new_list = new List<UndoAction>();
			for (int i = 0; i < UndoActions.Count; i++) {
				new_list.Add(UndoActions[i]);
				DoNotDeleteTmpFiles.Add(UndoActions[i].UndoTmpFile);
			}
			return new_list;
		}


		/// <summary>
		/// Installs the given list as the history of the viewer's UndoManager and lifts all file
		/// protection. The redo entry is left unchanged.
		/// </summary>
		public void UpdateUndoActionsForMultipleActions(List<UndoAction> undo_actions) {
			OwnerForm.WaveViewer.UndoManager.UndoActions = undo_actions;
			OwnerForm.WaveViewer.UndoManager.DoNotDeleteTmpFiles.Clear();
		}

		/// <summary>
		/// Rebuilds the Undo dropdown newest-first. For example, the third item passes index 2 and
		/// undoes three steps at once. The Redo dropdown is cleared and gets no entries; only its
		/// enabled state follows RedoActions.
		/// </summary>
		public void SetupUndoMenuItems() {
			OwnerForm.tsiUndo.DropDownItems.Clear();
			OwnerForm.tsiRedo.DropDownItems.Clear();
			for (int i = 0; i < UndoActions.Count; i++) {
				System.Windows.Forms.ToolStripMenuItem tsi = new ToolStripMenuItem(UndoActions[i].ToString());
				tsi.Tag = i;
				tsi.Click += new EventHandler(tsi_Click);
				OwnerForm.tsiUndo.DropDownItems.Add(tsi);
			}
			OwnerForm.tsiUndo.Enabled = UndoActions.Count > 0;
			OwnerForm.tsbtUndo.Enabled = UndoActions.Count > 0;
			OwnerForm.tsiRedo.Enabled = RedoActions.Count > 0;
			OwnerForm.tsbtRedo.Enabled = RedoActions.Count > 0;
		}



		/// <summary>
		/// Undo certain action.
		/// </summary>
		public void UndoAction(int undoindex) {
			if (undoindex < 0 || undoindex >= UndoActions.Count) {
				return;
			}
			// Captures the current state; this becomes the redo entry.
			UndoAction old_undo = new UndoAction();
			old_undo.MsecsLength = OwnerForm.WaveViewer.MSecsLength;
			old_undo.SamplesPerPixel = OwnerForm.WaveViewer.SamplesPerPixel;
			old_undo.WaveLength = OwnerForm.WaveViewer.WaveLength;
			old_undo.WaveWidth = OwnerForm.WaveViewer.WaveWidth;
			for (int o = 0; o < OwnerForm.WaveViewer.lstLabels.Count; o++) {
				WaveFormLabel new_item = (WaveFormLabel)OwnerForm.WaveViewer.lstLabels[o].Clone();
				new_item.Parent = null;
				old_undo.lstLabels.Add(new_item);
				// The live label is disposed after cloning. Its list slot is set to null, and the
				// whole list is cleared further down.
				OwnerForm.WaveViewer.lstLabels[o].Dispose();
				OwnerForm.WaveViewer.lstLabels[o] = null;
			}
			for (int o = 0; o < OwnerForm.WaveViewer.lstBookmarks.Count; o++) {
				Bookmark new_item = (Bookmark)OwnerForm.WaveViewer.lstBookmarks[o].Clone();
				new_item.Parent = null;
				old_undo.lstBookmarks.Add(new_item);
				OwnerForm.WaveViewer.lstBookmarks[o].Dispose();
				OwnerForm.WaveViewer.lstBookmarks[o] = null;
			}
			old_undo.UndoTmpFile = OwnerForm.WaveViewer.ActiveFile;
			old_undo.UndoWaveItems = new WaveItems(OwnerForm.WaveViewer);
			old_undo.UndoWaveItems.InsertRange(0, OwnerForm.WaveViewer.WaveItems);
			// From here on the viewer shows the chosen snapshot's file and values.
			OwnerForm.WaveViewer.ActiveFile = UndoActions[undoindex].UndoTmpFile;
			OwnerForm.WaveViewer.UpdateWaveStream(UndoActions[undoindex].UndoTmpFile);
			OwnerForm.WaveViewer.WaveItems = UndoActions[undoindex].UndoWaveItems;
			OwnerForm.WaveViewer.WaveLength = UndoActions[undoindex].WaveLength;
			OwnerForm.WaveViewer.MSecsLength = UndoActions[undoindex].MsecsLength;
			OwnerForm.WaveViewer.SamplesPerPixel = UndoActions[undoindex].SamplesPerPixel;
			OwnerForm.WaveViewer.StartMsecs = UndoActions[undoindex].StartMsecs;
			OwnerForm.WaveViewer.EndMsecs = UndoActions[undoindex].EndMsecs;
			// The redo entry takes the undone step's type and selection, so its menu text and
			// restored selection match that step.
			old_undo.UndoActionType = UndoActions[undoindex].UndoActionType;
			old_undo.StartMsecs = UndoActions[undoindex].StartMsecs;
			old_undo.EndMsecs = UndoActions[undoindex].EndMsecs;
			// True only when labels appear or vanish entirely. For example, 0 labels now and 2 in
			// the snapshot gives true, as does 3 now and 0 in the snapshot; going from 2 to 5
			// gives false.
			bool DoSetupWaveFormHeight = (OwnerForm.WaveViewer.lstLabels.Count == 0 && UndoActions[undoindex].lstLabels.Count > 0 || UndoActions[undoindex].lstLabels.Count == 0 && OwnerForm.WaveViewer.lstLabels.Count > 0);
			OwnerForm.fplLabels.Controls.Clear();
			OwnerForm.WaveViewer.lstLabels.Clear();
			for (int o = 0; o < UndoActions[undoindex].lstLabels.Count; o++) {
				// The snapshot's own label objects become live controls without cloning. That is
				// why this entry is later removed without ClearUndoAction.
				WaveFormLabel new_item = UndoActions[undoindex].lstLabels[o];
				OwnerForm.fplLabels.Controls.Add(new_item);
				OwnerForm.WaveViewer.lstLabels.Add(new_item);
			}
			OwnerForm.WaveViewer.lstBookmarks.Clear();
			for (int o = 0; o < UndoActions[undoindex].lstBookmarks.Count; o++) {
				Bookmark new_item = UndoActions[undoindex].lstBookmarks[o];
				OwnerForm.WaveViewer.Controls.Add(new_item);
				OwnerForm.WaveViewer.lstBookmarks.Add(new_item);
			}
			OwnerForm.WaveViewer.WaveWidth = UndoActions[undoindex].WaveWidth;
			// Drops every newer snapshot, clearing each one. For example, undoindex 2 with 4
			// entries clears and removes the first two, then removes the restored one, leaving one
			// entry.
			for (int i = 0; i < undoindex; i++) {
				ClearUndoAction(UndoActions[0]);
				UndoActions.RemoveAt(0);
			}
			// Not cleared, because its file is now the active file and its labels are in use.
			UndoActions.RemoveAt(0);
			// The earlier redo state is discarded. Redo now returns to the state before this undo
			// in one step, even when the undo jumped back several steps.
			if (RedoActions.Count > 0) {
				ClearUndoAction(RedoActions[0]);
			}
			RedoActions.Clear();
			RedoActions.Add(old_undo);
			SetupUndoMenuItems();

			// The form height is recomputed only when labels appeared or vanished.
			if (DoSetupWaveFormHeight) {
				OwnerForm.SetupWaveFormHeight();
			}

			// Redraws the selection, waveform, overview and labels from the restored values.
			OwnerForm.WaveViewer.SelectMsecs(OwnerForm.WaveViewer.StartMsecs, OwnerForm.WaveViewer.EndMsecs);
			OwnerForm.WaveViewer.UpdateWaveViewer();
			OwnerForm.CompleteWaveForm.Update();
			OwnerForm.WaveViewer.UpdateLabels(null);
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}

		/// <summary>
		/// Redo certain action.
		/// </summary>
		public void RedoAction() {
			if (RedoActions.Count == 0) {
				return;
			}
			// Pushes the current state through the overload that leaves RedoActions untouched, so
			// RedoActions[0] is still available below.
			AddUndoAction(new UndoAction() { UndoActionType = RedoActions[0].UndoActionType });
			// That overload does not set the selection, so it is copied from the redo entry. The
			// count check covers UndoActionsMaximum being 0, when nothing was added.
			if (UndoActions.Count > 0) {
				UndoActions[0].StartMsecs = RedoActions[0].StartMsecs;
				UndoActions[0].EndMsecs = RedoActions[0].EndMsecs;
			}
			OwnerForm.WaveViewer.ActiveFile = RedoActions[0].UndoTmpFile;
			OwnerForm.WaveViewer.UpdateWaveStream(RedoActions[0].UndoTmpFile);
			OwnerForm.WaveViewer.WaveItems = RedoActions[0].UndoWaveItems;
			OwnerForm.WaveViewer.MSecsLength = RedoActions[0].MsecsLength;
			OwnerForm.WaveViewer.SamplesPerPixel = RedoActions[0].SamplesPerPixel;
			OwnerForm.WaveViewer.WaveLength = RedoActions[0].WaveLength;
			OwnerForm.WaveViewer.WaveWidth = RedoActions[0].WaveWidth;
			OwnerForm.WaveViewer.StartMsecs = RedoActions[0].StartMsecs;
			OwnerForm.WaveViewer.EndMsecs = RedoActions[0].EndMsecs;
			bool DoSetupWaveFormHeight = (OwnerForm.WaveViewer.lstLabels.Count == 0 && RedoActions[0].lstLabels.Count > 0 || RedoActions[0].lstLabels.Count == 0 && OwnerForm.WaveViewer.lstLabels.Count > 0);
			OwnerForm.fplLabels.Controls.Clear();
			OwnerForm.WaveViewer.lstLabels.Clear();
			for (int i = 0; i < RedoActions[0].lstLabels.Count; i++) {
				// Unlike in UndoAction, the stored labels and bookmarks are cloned, and the stored
				// originals are disposed.
				WaveFormLabel new_item = (WaveFormLabel)RedoActions[0].lstLabels[i].Clone();
				OwnerForm.fplLabels.Controls.Add(new_item);
				OwnerForm.WaveViewer.lstLabels.Add(new_item);
				RedoActions[0].lstLabels[i].Dispose();
				RedoActions[0].lstLabels[i] = null;
			}
			OwnerForm.WaveViewer.lstBookmarks.Clear();
			for (int i = 0; i < RedoActions[0].lstBookmarks.Count; i++) {
				Bookmark new_item = (Bookmark)RedoActions[0].lstBookmarks[i].Clone();
				OwnerForm.WaveViewer.Controls.Add(new_item);
				OwnerForm.WaveViewer.lstBookmarks.Add(new_item);
				RedoActions[0].lstBookmarks[i].Dispose();
				RedoActions[0].lstBookmarks[i] = null;
			}
			// Removed without ClearUndoAction, because its file is now the active file.
			RedoActions.RemoveAt(0);
			SetupUndoMenuItems();

			if (DoSetupWaveFormHeight) {
				OwnerForm.SetupWaveFormHeight();
			}

			OwnerForm.WaveViewer.SelectMsecs(OwnerForm.WaveViewer.StartMsecs, OwnerForm.WaveViewer.EndMsecs);
			OwnerForm.WaveViewer.UpdateWaveViewer();
			OwnerForm.CompleteWaveForm.Update();
			OwnerForm.WaveViewer.UpdateLabels(null);
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}


		private void tsi_Click(object sender, EventArgs e) {
			// The tag holds the history index set in SetupUndoMenuItems.
			int ind = (int)((ToolStripMenuItem)sender).Tag;
			UndoAction(ind);
		}


	}



	/// <summary>
	/// One snapshot of viewer state. StartMsecs and EndMsecs stay -1 unless a caller sets them.
	/// </summary>
	public class UndoAction
	{
		/// <summary>
		/// Builds the menu text: the translated name of the action type, followed by the start and
		/// end times. A type not listed here gives an empty name, so the text then starts with a
		/// space.
		/// </summary>
		public string ToString() {
			string ret_str = "";
			if (UndoActionType == SimpleMP3Cutter.UndoActionType.Cut) {
				ret_str = TranslateHelper.Translate("Cut");
			}
			else if (UndoActionType == SimpleMP3Cutter.UndoActionType.Delete) {
				ret_str = TranslateHelper.Translate("Delete");
			}
			else if (UndoActionType == SimpleMP3Cutter.UndoActionType.Import_Audio) {
				ret_str = TranslateHelper.Translate("Import Audio");
			}
			else if (UndoActionType == SimpleMP3Cutter.UndoActionType.Paste) {
				ret_str = TranslateHelper.Translate("Paste");
			}
			else if (UndoActionType == SimpleMP3Cutter.UndoActionType.SelectionToSilence) {
				ret_str = TranslateHelper.Translate("Selection to Silence");
			}
			else if (UndoActionType == SimpleMP3Cutter.UndoActionType.GenerateSilence) {
				ret_str = TranslateHelper.Translate("Generate Silence");
			}
			else if (UndoActionType == SimpleMP3Cutter.UndoActionType.Trim) {
				ret_str = TranslateHelper.Translate("Trim");
			}
			else if (UndoActionType == SimpleMP3Cutter.UndoActionType.Move) {
				ret_str = TranslateHelper.Translate("Move");
			}
			else if (UndoActionType == SimpleMP3Cutter.UndoActionType.Effect) {
				ret_str = TranslateHelper.Translate("Effect");
			}
			else if (UndoActionType == SimpleMP3Cutter.UndoActionType.FadeIn) {
				ret_str = TranslateHelper.Translate("Fade In");
			}
			else if (UndoActionType == SimpleMP3Cutter.UndoActionType.FadeOut) {
				ret_str = TranslateHelper.Translate("Fade Out");
			}
			else if (UndoActionType == SimpleMP3Cutter.UndoActionType.CrossFade) {
				ret_str = TranslateHelper.Translate("Cross Fade");
			}
			else if (UndoActionType == SimpleMP3Cutter.UndoActionType.SetVolume) {
				ret_str = TranslateHelper.Translate("Set Volume");
			}
			else if (UndoActionType == SimpleMP3Cutter.UndoActionType.Record) {
				ret_str = TranslateHelper.Translate("Record");
			}
			else if (UndoActionType == SimpleMP3Cutter.UndoActionType.MixAudio) {
				ret_str = TranslateHelper.Translate("Mix Audio");
			}
			else if (UndoActionType == SimpleMP3Cutter.UndoActionType.Silence) {
				ret_str = TranslateHelper.Translate("Silence");
			}
			return ret_str + " " + TimeUpDownControl.MsecsToString(StartMsecs) + " - " + TimeUpDownControl.MsecsToString(EndMsecs);
		}
		public int StartMsecs = -1;
		public int EndMsecs = -1;
		public UndoActionType UndoActionType = UndoActionType.Paste;
		public string UndoTmpFile = "";
		public WaveItems UndoWaveItems;
		public List<WaveFormLabel> lstLabels = new List<WaveFormLabel>();
		public List<Bookmark> lstBookmarks = new List<Bookmark>();
		public int MsecsLength;
		public long WaveLength;
		public decimal SamplesPerPixel;
		public int WaveWidth;
	}
}
