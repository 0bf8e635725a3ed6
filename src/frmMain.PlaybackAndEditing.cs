/*
 * Runs playback, selection, editing, printing and import for one editor window, with most audio
 * work passed on to WaveViewer. Play commands set PlayStartMsecs, PlayEndMsecs, LoopPlay, NewMsPos
 * and SetMsPosCount, then call PlayPause. NAudioPlayPause moves PlayerState between Stopped,
 * Playing and Paused, opening a WaveFileReader on WaveViewer.ActiveFile and a WaveOut device and
 * enabling MicroTimer. tsbStop_Click takes all of that down again. PlayMainForm can point at
 * another window, so one window can stop another's playback. OpenedfrmMainForms lists the open
 * windows, and closing the last one deletes the temporary files and ends the process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;

using com.softpcapps.download_software;

using NAudio.Wave;
using NAudio.Wave.SampleProviders;

namespace SimpleMP3Cutter
{
	public partial class frmMain : CustomForm
	{
		/// <summary>
		/// A do_not_pause of true forces a restart instead of a pause toggle. A position_msecs of
		/// -1 starts at PlayStartMsecs; any other value starts there and also moves the slider and
		/// the play line to that point.
		/// </summary>
		public void NAudioPlayPause(bool do_not_pause, int position_msecs)
		{
			// Update Label Postition
			if (PlayerState == PlayerStateEnum.Stopped || position_msecs != -1)
			{
				// The label is parented to the viewer 40 pixels above its bottom edge and left
				// blank; a new play fills it through SetPlayPositionLabel at the end of the
				// Stopped branch.
				lblPlayPosition.Parent = WaveViewer;
				lblPlayPosition.Top = WaveViewer.Height - 40;
				lblPlayPosition.Text = "";
				lblPlayPosition.Visible = true;
				lblPlayPosition.BringToFront();
			}

			// tsbStop_Click sets PlayerState to Stopped, so the chain below falls into the
			// new-play branch. The result is a restart from the requested position rather than a
			// pause.
			if (do_not_pause && PlayerState != PlayerStateEnum.Stopped)
			{
				MicroTimer.Enabled = false;
				tsbStop_Click(null, null);
			}
			// Pause and resume keep the same device and reader open, so Play continues from the
			// byte where Pause left off. Only the Stopped branch opens new ones.
			if (PlayerState == PlayerStateEnum.Playing)
			{
				tsbPlayPreview.Image = Properties.Resources.media_play;
				SoundOutput.Pause();
				MicroTimer.Enabled = false;
				PlayerState = PlayerStateEnum.Paused;
			}
			else if (PlayerState == PlayerStateEnum.Paused)
			{
				tsbPlayPreview.Image = Properties.Resources.media_pause;
				MicroTimer.Enabled = true;
				SoundOutput.Play();
				PlayerState = PlayerStateEnum.Playing;
			}
			else if (PlayerState == PlayerStateEnum.Stopped)	// New Playing
			{
				// With Start 5000 and End 5000 the message is shown and nothing is opened, so
				// PlayerState stays Stopped.
				if (PlayEndMsecs <= PlayStartMsecs)
				{
					Module.ShowMessage("The selected Start Time exceeds End Time !");
					return;
				}
				PlayMainForm = this;
				if (position_msecs == -1)
				{
					// The value is set here against the slider's current range; the range is reset
					// to the play span below and the value is set again afterwards.
					msPosition.Value = msPosition.Minimum;
				}
				else
				{
					msPosition.Value = position_msecs;
				}

				// Any earlier reader is closed so that each new play opens a fresh reader on the
				// viewer's ActiveFile.
				if (SoundOutputWaveFileReader != null)
				{
					SoundOutputWaveFileReader.Close();
					SoundOutputWaveFileReader.Dispose();
				}
				SoundOutputWaveFileReader = new WaveFileReader(this.WaveViewer.ActiveFile);

				// A new output device is made for each play, and the speaker combo's selected
				// index picks the device number.
				SoundOutput = new WaveOut();
				SoundOutput.DeviceNumber = cmbSpeakers.SelectedIndex;

				// The working WAV (16 or 32 bit PCM) goes to the device as it is.
				SoundOutput.Init(SoundOutputWaveFileReader);

				// The state changes before the seek and Play, so timer code that runs from here on
				// sees Playing.
				PlayerState = PlayerStateEnum.Playing;

				if (position_msecs == -1)
				{
					// Position is a byte offset in the WAV data, so the millisecond start goes
					// through the viewer's BytesIndexFromMsecs conversion.
					SoundOutputWaveFileReader.Position = WaveViewer.BytesIndexFromMsecs(PlayStartMsecs);
				}
				else
				{
					SoundOutputWaveFileReader.Position = WaveViewer.BytesIndexFromMsecs(position_msecs);
				}
				SoundOutput.Play();

				// The slider range covers only the played span, so its value follows milliseconds
				// within that span.
				msPosition.Minimum = PlayStartMsecs;
				msPosition.Maximum = PlayEndMsecs;
				if (position_msecs == -1)
				{
					msPosition.Value = PlayStartMsecs;
				}
				else
				{
					msPosition.Value = position_msecs;
				}
				tsbStop.Enabled = true;
				tsbPlayPreview.Image = Properties.Resources.media_pause;

				// The one-pixel red line is made once per window and kept afterwards; it is
				// parented to the form and spans the waveform panel's height.
				if (picPlayLine == null)
				{
					picPlayLine = new PictureBox();
					picPlayLine.Width = 1;
					picPlayLine.Height = fplWaveform.Height;
					picPlayLine.BackColor = Color.Red;
					picPlayLine.Parent = this;
					picPlayLine.Top = fplWaveform.Top;
					picPlayLine.BringToFront();
				}

				// The X position is the start's pixel minus the scroll offset plus the panel's
				// left edge and 3. With start pixel 1200, scroll 1000 and panel left 10, the line
				// sits at 1200 - 1000 + 13 = 213.
				int left = fplWaveform.Left + 3;

				if (position_msecs == -1)
				{
					picPlayLine.Left = WaveViewer.PixelsFromMSecs(msPosition.Minimum)
						- HScrollBar.Value
						+ left;
				}
				else
				{
					picPlayLine.Left = WaveViewer.PixelsFromMSecs(position_msecs)
						- HScrollBar.Value
						+ left;
				}
				picPlayLine.BringToFront();
				// When the line falls right of the visible panel, the view scrolls one panel
				// width, capped at Maximum, and the line is placed again. With width 800, scroll 0
				// and line at 913, scroll becomes 800 and the line moves to 113.
				if (picPlayLine.Left > fplWaveform.Width)
				{
					HScrollBar.Value = Math.Min(HScrollBar.Value + fplWaveform.Width, HScrollBar.Maximum);
					if (position_msecs == -1)
					{
						picPlayLine.Left = WaveViewer.PixelsFromMSecs(msPosition.Minimum)
							- HScrollBar.Value
							+ left;
					}
					else
					{
						picPlayLine.Left = WaveViewer.PixelsFromMSecs(position_msecs)
							- HScrollBar.Value
							+ left;
					}
					WaveViewer.UpdateWaveViewer();
				}

				// Start the Timer			
				SetPlayPositionLabel(TimeUpDownControl.MsecsToStringDuration(msPosition.Value));
				// An existing note says the timer must stay on here. Pause and stop are the only
				// places in this file that turn it off.
				MicroTimer.Enabled = true; // Timer must be always enabled as every change can also start a play operation, so here always enable it
			}
		}

		/// <summary>
		/// Plays the whole clip once, from 1 ms to one ms before the end, starting at position 0.
		/// </summary>
		private void tsbPlayPreview_Click(object sender, EventArgs e)
		{			
			PlayStartMsecs = 1;
			PlayEndMsecs = WaveViewer.MSecsLength - 1;

			LoopPlay = false;

			NewMsPos = 0;
			SetMsPosCount = 0;
			PlayPause();
		}

		public void tsbStop_Click(object sender, EventArgs e)
		{
			// The timer goes off before the device and reader are disposed, so its ticks do not
			// run against a closing device.
			MicroTimer.Enabled = false;
			PlayerState = PlayerStateEnum.Stopped;
			// The device is closed too, so a device that a new play replaces calls nothing back.
			if (SoundOutput != null)
			{
				SoundOutput.Stop();
				SoundOutput.Dispose();
				SoundOutput = null;
			}
			if (SoundOutputWaveFileReader != null)
			{

				SoundOutputWaveFileReader.Close();
				SoundOutputWaveFileReader.Dispose();
			}
			// The slider goes back to its minimum, the label is hidden and the preview highlight
			// is cleared, so the viewer repaints without play marks.
			msPosition.Value = msPosition.Minimum;
			tsbPlayPreview.Image = Properties.Resources.media_play;
			lblPlayPosition.Visible = false;
			WaveViewer.DrawPlayPreview = false;
			WaveViewer.Invalidate();
		}

		private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Each cleanup step has its own try block, so a failure in one still lets the later
			// steps run.
			try { DisposeWave(); }
			catch { }

			try { MicroTimer.Stop(); }
			catch { }

			try { if (psFFMpeg != null) psFFMpeg.Kill(); }
			catch { }

			try { OpenedfrmMainForms.Remove(this); }
			catch { }

			try
			{
				// Only the last open window deletes the shared temporary files. It then sleeps 400
				// ms and ends the whole process with Environment.Exit.
				if (OpenedfrmMainForms.Count == 0)
				{
					// Make Sure that all Temporary Files are deleted upon closing
					for (int i = 0; i < Module.GeneratedTemporaryFiles.Count; i++)
					{
						if (File.Exists(Module.GeneratedTemporaryFiles[i]))
						{
							try
							{
								File.Delete(Module.GeneratedTemporaryFiles[i]);
							}
							catch
							{
							}
						}
					}
					Thread.Sleep(400);
					Environment.Exit(0);
				}
			}
			catch { }
		}

		private void btnZoomIn_Click(object sender, EventArgs e)
		{
			WaveViewer.ZoomIn(0);
		}

		private void btnZoomOut_Click(object sender, EventArgs e)
		{
			WaveViewer.ZoomOut(0);
		}

		private void HScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			WaveViewer.UpdateWaveViewer();
		}

		private void picHandleLeft_MouseDown(object sender, MouseEventArgs e)
		{
			// The drag begins from the selection's start pixel rather than from where the mouse
			// pressed, so grabbing the handle does not move the edge.
			HandleLeft_Mousedown = true;
			WaveViewer.WaveViewer_MouseDown(new Point(WaveViewer.StartPixels, 0));
		}

		private void picHandleLeft_MouseUp(object sender, MouseEventArgs e)
		{
			HandleLeft_Mousedown = false;
			WaveViewer.WaveViewer_MouseUp(e);
		}

		private void picHandleLeft_MouseMove(object sender, MouseEventArgs e)
		{
			if (HandleLeft_Mousedown)
			{
				// Handle-local mouse coordinates are turned into form coordinates, then into
				// waveform content coordinates by subtracting the panel's left edge and adding the
				// scroll offset. X 310 with panel left 10 and scroll 500 gives 800.
				Point pt2 = this.PointToClient(picHandleLeft.PointToScreen(e.Location));
				WaveViewer.WaveViewer_MouseMove(new Point(pt2.X - fplWaveform.Left + HScrollBar.Value, 0), e);
			}
		}

		private void frmMain_MouseMove(object sender, MouseEventArgs e)
		{
			// Setting Cursor to null puts back the default cursor when the mouse is over the form
			// itself.
			this.Cursor = null;
		}

		private void picHandleRight_MouseDown(object sender, MouseEventArgs e)
		{
			HandleRight_Mousedown = true;
			// Works like the left handle but starts from EndPixels, so dragging moves the
			// selection's end edge.
			WaveViewer.WaveViewer_MouseDown(new Point(WaveViewer.EndPixels, 0));
		}

		private void picHandleRight_MouseMove(object sender, MouseEventArgs e)
		{
			if (HandleRight_Mousedown)
			{
				Point pt2 = this.PointToClient(picHandleRight.PointToScreen(e.Location));
				WaveViewer.WaveViewer_MouseMove(
					new Point(pt2.X - fplWaveform.Left + HScrollBar.Value, 0), e);				
			}
		}

		private void picHandleRight_MouseUp(object sender, MouseEventArgs e)
		{
			HandleRight_Mousedown = false;
			WaveViewer.WaveViewer_MouseUp(e);
		}

		private void btnFitSelection_Click(object sender, EventArgs e)
		{
			WaveViewer.FitSelection();
		}

		private void printDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			// The page count restarts at 1. PrintLastX starts at 0 for the whole clip or at the
			// selection's start pixel, and the PrintPage calls go on from there.
			WaveViewer.PrintPage = 1;
			if (frmPrintSelect.PrintWholeClip)
			{
				WaveViewer.PrintLastX = 0;
			}
			else
			{
				WaveViewer.PrintLastX = WaveViewer.StartPixels;
			}
		}

		private void tsiPrint_Click(object sender, EventArgs e)
		{
			try
			{
				frmPrintSelect fprs = new frmPrintSelect();
				// The whole-or-selection choice is made first and is read through
				// frmPrintSelect.PrintWholeClip in both BeginPrint and PrintPage. After that the
				// printer dialog is shown.
				if (fprs.ShowDialog(this) == DialogResult.OK)
				{
					PrintDialog prtdg = new PrintDialog();
					prtdg.Document = printDocument;
					if (prtdg.ShowDialog(this) == DialogResult.OK)
					{
						// Mono's print dialog and preview leave their own print controller on the document.
						printDocument.PrintController = new System.Drawing.Printing.StandardPrintController();
						printDocument.Print();
					}
				}
			}
			catch (Exception ex)
			{
				Module.ShowError(ex);
			}
		}

		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			if (frmPrintSelect.PrintWholeClip)
			{
				WaveViewer.PrintWholeClip(e);
			}
			else
			{
				WaveViewer.PrintSelection(e);
			}
		}

		private void tsiPrintPreview_Click(object sender, EventArgs e)
		{
			try
			{
				frmPrintSelect fprs = new frmPrintSelect();
				if (fprs.ShowDialog(this) == DialogResult.OK)
				{
					PrintPreviewDialog prp = new PrintPreviewDialog();
					prp.Document = printDocument;
					// The standard controller is set before the preview opens, just as in
					// tsiPrint_Click.
					printDocument.PrintController = new System.Drawing.Printing.StandardPrintController();
					prp.ShowDialog(this);
				}
			}
			catch (Exception ex)
			{
				Module.ShowError(ex);
			}
		}

		private void tsiPrintSetup_Click(object sender, EventArgs e)
		{
			PrintDialog prtdg = new PrintDialog();
			prtdg.Document = printDocument;
			prtdg.ShowDialog(this);
		}		
		
		private void btnFitScreen_Click(object sender, EventArgs e)
		{
			WaveViewer.FitToScreen();
		}

		private void tsiSelectAll_Click(object sender, EventArgs e)
		{
			WaveViewer.SelectAll();
		}

		private void tsiPlaySelection_Click(object sender, EventArgs e)
		{
			// If another player window is playing start playing there
			if (PlayMainForm != null && PlayMainForm != this && !PlayMainForm.IsDisposed)
			{
				PlayMainForm.tsbStop_Click(null, null);
			}
			PlayMainForm = this;
			// A new selection play happens when playback is stopped or the command did not come
			// from the play button. The play button during playback toggles pause through
			// PlayPause(false).
			if (PlayerState == PlayerStateEnum.Stopped || sender != tsbPlayPreview)
			{
				if (WaveViewer.StartMsecs == WaveViewer.EndMsecs)
				{
					Module.ShowMessage("Please specify a selection first !");
					return;
				}

				PlayStartMsecs = WaveViewer.StartMsecs;
				// An end one ms past the start counts as a caret with no span, so play runs to the
				// end of the track. Start 3000 with End 3001 plays 3000 to MSecsLength - 1.
				if (WaveViewer.EndMsecs == WaveViewer.StartMsecs + 1)
				{
					PlayEndMsecs = WaveViewer.MSecsLength - 1;
				}
				else
				{
					PlayEndMsecs = WaveViewer.EndMsecs;
				}

				LoopPlay = false;

				SetMsPosCount = 0;
				NewMsPos = WaveViewer.StartMsecs;
				PlayPause(true);
			}
			else if (sender == tsbPlayPreview)
			{
				PlayPause(false);
			}
			else
			{
				PlayPause(true);
			}

		}

		private void tsiLoopPlay_Click(object sender, EventArgs e)
		{
			// Plays the same whole-clip span as tsbPlayPreview_Click but with LoopPlay set.
			PlayStartMsecs = 1;
			PlayEndMsecs = WaveViewer.MSecsLength - 1;

			LoopPlay = true;

			NewMsPos = 0;
			SetMsPosCount = 0;
			PlayPause();
		}

		private void tsiLoopPlaySeletion_Click(object sender, EventArgs e)
		{
			// Uses the same selection rules as tsiPlaySelection_Click, including the caret case,
			// but with LoopPlay set and without stopping another window.
			if (WaveViewer.StartMsecs == WaveViewer.EndMsecs)
			{
				Module.ShowMessage("Please specify a selection first !");
				return;
			}

			PlayStartMsecs = WaveViewer.StartMsecs;
			if (WaveViewer.EndMsecs == WaveViewer.StartMsecs + 1)
			{
				PlayEndMsecs = WaveViewer.MSecsLength - 1;
			}
			else
			{
				PlayEndMsecs = WaveViewer.EndMsecs;
			}

			LoopPlay = true;

			SetMsPosCount = 0;
			NewMsPos = WaveViewer.StartMsecs;
			PlayPause();
		}

		private void tsiPlayBackSpeed_Click(object sender, EventArgs e)
		{
			frmPlayBackSpeed frmSp = new frmPlayBackSpeed();
			frmSp.ShowDialog(this);
		}

		private void tsiClearSelection_Click(object sender, EventArgs e)
		{
			WaveViewer.ClearSelection();
		}

		private void fplWaveform_Resize(object sender, EventArgs e)
		{			
			// The viewer width follows the panel, so a resize changes how many pixels the waveform
			// gets.
			WaveViewer.Width = fplWaveform.Width;
		}

		private void tsiGoTo_Click(object sender, EventArgs e)
		{
			// The dialog limits input to 0 through DurationMsecs. The wait cursor is reset in
			// finally even if GoTo throws.
			frmGoToMsec frm = new frmGoToMsec(0, DurationMsecs);
			if (frm.ShowDialog(this) == DialogResult.OK)
			{
				int mseconds = frm.mskGoTo.MSecsValue;
				try
				{
					this.Cursor = Cursors.WaitCursor;
					WaveViewer.GoTo(mseconds);
				}
				finally
				{
					this.Cursor = null;
				}
			}			
		}

		private void tsiDelete_Click(object sender, EventArgs e)
		{
			// Edits run under a wait cursor, and the finally block always puts the default cursor
			// back.
			try
			{
				this.Cursor = Cursors.WaitCursor;
				WaveViewer.Delete(false);
			}
			finally
			{
				this.Cursor = null;
			}
		}

		private void tsiCopy_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				WaveViewer.Copy();
			}
			finally
			{
				this.Cursor = null;
			}
		}

		private void tsiCut_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				WaveViewer.Cut();
			}
			finally
			{
				this.Cursor = null;
			}
		}

		private void tsiRedo_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				WaveViewer.UndoManager.RedoAction();
			}
			finally
			{
				this.Cursor = null;
			}
		}

		private void tsiUndo_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// The argument 0 is passed as it is to UndoAction.
				WaveViewer.UndoManager.UndoAction(0);
			}
			finally
			{
				this.Cursor = null;
			}
		}

		private void leftFromEndToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmGoToMsec frm = new frmGoToMsec(0, DurationMsecs);
			frm.Text = TranslateHelper.Translate("Select Left from Cursor");
			if (frm.ShowDialog(this) == DialogResult.OK)
			{
				int mseconds = frm.mskGoTo.MSecsValue;
				// Selects the entered length to the left of the selection start. Caret 10000 with
				// 2500 entered selects 7500 to 10000.
				int caret_msecs = WaveViewer.StartMsecs;
				WaveViewer.SelectMsecs(caret_msecs - mseconds, caret_msecs);
			}
		}

		private void rightFromStartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmGoToMsec frm = new frmGoToMsec(0, DurationMsecs);
			frm.Text = TranslateHelper.Translate("Select Right from Cursor");
			if (frm.ShowDialog(this) == DialogResult.OK)
			{
				int mseconds = frm.mskGoTo.MSecsValue;
				// Selects the entered length to the right of the selection start. Start 10000 with
				// 2500 entered selects 10000 to 12500.
				WaveViewer.SelectMsecs(WaveViewer.StartMsecs, WaveViewer.StartMsecs + mseconds);
			}
		}

		private void trackStartToCursorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Keeps the current selection end and moves the start to 0.
			WaveViewer.SelectMsecs(0, WaveViewer.EndMsecs);														  
		}

		private void trackEndToCursorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Keeps the current start and extends the selection to the last millisecond.
			WaveViewer.SelectMsecs(WaveViewer.StartMsecs, WaveViewer.MSecsLength - 1);							      
		}

		private void toSelectionStartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				WaveViewer.GoTo(WaveViewer.StartMsecs);
			}
			finally
			{
				this.Cursor = null;
			}
		}

		private void toSelectionEndToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				WaveViewer.GoTo(WaveViewer.EndMsecs);
			}
			finally
			{
				this.Cursor = null;
			}
		}

		private void toTrackStartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				WaveViewer.GoTo(0);
			}
			finally
			{
				this.Cursor = null;
			}
		}

		public void toTrackEndToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				WaveViewer.GoTo(WaveViewer.MSecsLength - 1);
			}
			finally
			{
				this.Cursor = null;
			}
		}

		private void btnZoomNormal_Click(object sender, EventArgs e)
		{
			WaveViewer.ZoomNormal();
		}

		private void zoomToolToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The checkbox is the source of the state, and both menu items copy it so all three
			// agree.
			chkZoomTool.Checked = !chkZoomTool.Checked;
			zoomToolToolStripMenuItem.Checked = chkZoomTool.Checked;
			cmsiZoomTool.Checked = chkZoomTool.Checked;
		}

		private void tsiPaste_Click(object sender, EventArgs e)
		{
			// Paste always uses the first clipboard entry; with an empty list only a message is
			// shown.
			if (WaveViewer.WaveClipboardManager.WaveClipboards.Count == 0)
			{
				Module.ShowMessage("Please add first something to the Clipboard !");
				return;
			}

			try
			{
				this.Cursor = Cursors.WaitCursor;
				WaveViewer.Paste(WaveViewer.WaveClipboardManager.WaveClipboards[0]);
			}
			finally
			{
				this.Cursor = null;
			}
		}

		private void tsiSelectionSilence_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				WaveViewer.SelectionToSilence();
			}
			finally
			{
				this.Cursor = null;
			}
		}

		private void tsiGenerateSilence_Click(object sender, EventArgs e)
		{
			// The upper bound is int.MaxValue, so the silence length is not tied to the clip
			// length.
			frmGoToMsec frm = new frmGoToMsec(0, int.MaxValue);
			frm.Text = TranslateHelper.Translate("Enter Amount of Silence Time");
			if (frm.ShowDialog(this) == DialogResult.OK)
			{
				int mseconds = frm.mskGoTo.MSecsValue;
				try
				{
					this.Cursor = Cursors.WaitCursor;
					WaveViewer.GenerateSilence(mseconds);
				}
				finally
				{
					this.Cursor = null;
				}
			}
		}

		private void tsiSelectionNewWindow_Click(object sender, EventArgs e)
		{
			// With no selection there is nothing to copy, so the method returns before any window
			// is made.
			if (WaveViewer.EndMsecs == WaveViewer.StartMsecs)
			{
				Module.ShowMessage("Please select a part of the Clip first !");
				return;
			}
			// Playback is stopped before the selection is copied into a new window that opens its
			// own reader on the edited ActiveFile.
			tsbStop_Click(null, null);
			// The new window keeps this window's file paths and metadata source. Its duration is
			// the selection length, so Start 2000 with End 7000 gives 5000.
			frmMain frmR = new frmMain();			
			frmR.Filepath = Filepath;
			frmR.OriginalFilepath = OriginalFilepath;
			frmR.RecentFilesHelper.AddRecentFile(Filepath);
			frmR.finfo = new FFMPEGInfo(Filepath);
			frmR.tlblFile.Text = Filepath;
			frmR.DurationMsecs = WaveViewer.EndMsecs - WaveViewer.StartMsecs;
			frmR.DurationStr = TimeUpDownControl.MsecsToString(frmR.DurationMsecs);
			frmR.finfo.DurationMsecs = frmR.DurationMsecs;
			frmR.finfo.DurationStr = frmR.DurationStr;
			frmR.mskStart.Text = "00:00:00.000";
			frmR.mskEnd.Text = frmR.DurationStr;
			frmR.mskDuration.Text = frmR.DurationStr;
						
			frmR.WaveViewer.Width = frmR.fplWaveform.Width;
			// The height leaves room for VSHeight, as the resize drag does further down.
			frmR.WaveViewer.Height = frmR.fplWaveform.Height - Custom4dotsWaveViewer.VSHeight;				
			frmR.WaveViewer.Visible = true;
			frmR.WaveViewer.LastPositionX = -1;
			frmR.WaveViewer.MSecsLength = frmR.DurationMsecs;

			// Reset Clipboard and Undo Items
			frmR.tsiPaste.DropDownItems.Clear();
			frmR.tsiUndo.DropDownItems.Clear();
			frmR.WaveViewer.WaveClipboardManager.WaveClipboards.Clear();
			frmR.WaveViewer.UndoManager.UndoActions.Clear();

			// The new window gets its own reader on this window's ActiveFile, which
			// EditSelectionInNewWindow then copies the selection from.
			frmR.waveFileReader = new WaveFileReader(WaveViewer.ActiveFile);
			frmR.WaveViewer.WaveStream = frmR.waveFileReader;
						
			// Copy the current selection from other frmMain to this new frmMain
			frmR.WaveViewer.EditSelectionInNewWindow(WaveViewer);
						
			// The format labels come from this window's finfo, so they describe the source file.
			frmR.tslAudioFormat.Text = finfo.AudioFormat;
			frmR.tslBitrate.Text = finfo.BitRate;
			frmR.tslChannels.Text = finfo.Channels;
			frmR.tslSamplingRate.Text = finfo.SamplingRate;
			frmR.tslDuration.Text = TranslateHelper.Translate("Duration") + " : " + frmR.DurationStr;

			frmR.SetupWaveFormHeight();
			frmR.EnableDisable(true);

			frmR.WindowState = FormWindowState.Normal;
			frmR.Show();
			frmR.BringToFront();
			frmR.WaveViewer.FitToScreen();

			// Paste, undo and redo are turned off in the new window, whose lists are empty.
			frmR.tsbtPaste.Enabled = false;
			frmR.tsiPaste.Enabled = false;
			frmR.tsiUndo.Enabled = false;
			frmR.tsiRedo.Enabled = false;
			frmR.tsbtUndo.Enabled = false;
			frmR.tsbtRedo.Enabled = false;

			// Album art follows the input file, and KeepSameMetadata is cleared before the
			// metadata is filled from the file path.
			frmR.AlbumArtImageFile = FFMpegAlbumArtHelper.SameAsInputFile;
			frmR.SameAsInputAlbumArtImageFile = "";
			frmR.KeepSameMetadata = false;

			frmMetadata.FillInitialMetadata(frmR.Filepath, frmR);

			// Screen Update after fitscreen
			frmR.CompleteWaveForm.Update();
		}

		public void PlayPreview(int startmsecs, int endmsecs)
		{
			// The guard checks the viewer's own play span, not the arguments; when that span is
			// empty the preview does nothing.
			if (WaveViewer.StartMsecsPlay == WaveViewer.EndMsecsPlay)
			{
				return;
			}

            // Stopping comes first because tsbStop_Click clears DrawPlayPreview. Setting it to
            // true after the stop keeps the preview highlight on.
            tsbStop_Click(null, null);
            System.Console.WriteLine("Play Preview " + startmsecs.ToString() + " - " + endmsecs.ToString());
			PlayStartMsecs = startmsecs;
			PlayEndMsecs = endmsecs;
			LoopPlay = false;
			SetMsPosCount = 0;
			NewMsPos = startmsecs;
			WaveViewer.DrawPlayPreview = true;
			WaveViewer.Invalidate();
			PlayPause();
		}

		private void editMetadataToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmMetadata frm = new frmMetadata(this);
			frm.ShowDialog(this);
		}

		private void importAudioToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Files are imported in the grid's row order from its fullpath column, together with
			// the dialog's labels.
			frmJoinAudio frm = new frmJoinAudio(WaveViewer, frmJoinAudio.JoinAudioModeEnum.Normal);
			if (frm.ShowDialog(this) == DialogResult.OK)
			{
				List<string> filepaths = new List<string>();

				for (int i = 0; i < frm.dt.Rows.Count; i++)
				{
					filepaths.Add(frm.dt.Rows[i]["fullpath"].ToString());
				}

				try
				{
					this.Cursor = Cursors.WaitCursor;
					ImportFile(filepaths.ToArray(), frm.labels);
				}
				finally
				{
					this.Cursor = null;
				}
			}
			// This runs whether the dialog was accepted or not.
			WaveViewer.DeleteNotImportantGeneratedFiles();
		}	

		public int[] ImportFile(string[] filepaths)
		{
			// Inserts at the selection start with no new start; the effect index argument gets
			// StartMsecs.
			return ImportFiles(filepaths, false, WaveViewer.StartMsecs, -1, WaveViewer.StartMsecs, false, null);
		}

		public int[] ImportFile(string[] filepaths, List<string> labels)
		{
			return ImportFiles(filepaths, false, WaveViewer.StartMsecs, -1, WaveViewer.StartMsecs, false, labels);
		}

		public void ImportFile(string filepath)
		{
			ImportFile(filepath, false, WaveViewer.StartMsecs, -1, WaveViewer.StartMsecs, false);
		}

		/// <summary>
		/// Forwards with effects_index and new_startmsecs put into the six-parameter order.
		/// </summary>
		public int ImportFile(string filepath, bool for_effects, int startmsecs, int new_startmsecs, int effects_index)
		{
			return ImportFile(filepath, for_effects, startmsecs, effects_index, new_startmsecs, false);
		}

		public int ImportFile(string filepath, bool for_effects, int startmsecs, int effects_index)
		{
			// The new start equals the start.
			return ImportFile(filepath, for_effects, startmsecs, effects_index, startmsecs, false);
		}

		public int ImportFile(string filepath, bool for_effects, int startmsecs, int effects_index, int new_startmsecs, bool no_undo)
		{
			frmLog.WriteToLog("Importing Audio File", true);
			WaveViewer.Visible = true;
			WaveViewer.LastPositionX = -1;
			string converted_filepath = "";
			// For effects, any index other than -12 takes the file as it is. Every other case goes
			// through ConvertAudioVideo, and a null from it makes the method return -1.
			if (for_effects && effects_index != -12)
			{
				converted_filepath = filepath;
			}
			else
			{
				converted_filepath = ConvertAudioVideo(filepath);
			}
			if (converted_filepath == null)
			{
				return -1;
			}

			int return_len_milliseconds = WaveViewer.ImportReadWaveBytes(filepath, converted_filepath, for_effects, startmsecs, new_startmsecs, no_undo, effects_index);

			// The duration fields are read back from the viewer after the import, since the clip
			// length has changed.
			DurationMsecs = WaveViewer.MSecsLength;
			DurationStr = TimeUpDownControl.MsecsToString(DurationMsecs);

			return return_len_milliseconds;
		}

		public int[] ImportFiles(string[] filepaths, bool for_effects, int startmsecs, int new_startmsecs, int effects_index, bool no_undo, List<string> labels)
		{
			frmLog.WriteToLog("Importing Audio Files", true);
			WaveViewer.Visible = true;
			WaveViewer.LastPositionX = -1;
					
			int[] return_len_milliseconds;	

			string[] converted_filepaths = new string[filepaths.Length];
			// All files are converted before any import starts. If one conversion gives null, the
			// result is { -1 } and nothing is imported.
			if (for_effects && effects_index != -12)
			{
				for (int i = 0; i < converted_filepaths.Length; i++)
				{
					converted_filepaths[i] = filepaths[i];
				}
			}
			else
			{
				for (int i = 0; i < converted_filepaths.Length; i++)
				{
					converted_filepaths[i] = ConvertAudioVideo(filepaths[i]);
				}
			}
			if (Array.IndexOf(converted_filepaths, null) >= 0)
			{
				return new int[] { -1 };
			}
			
			return_len_milliseconds = WaveViewer.ImportReadWaveBytes(filepaths, converted_filepaths, for_effects, startmsecs, new_startmsecs, no_undo, effects_index, labels);

			DurationMsecs = WaveViewer.MSecsLength;
			DurationStr = TimeUpDownControl.MsecsToString(DurationMsecs);

			if (labels != null)
			{
				// Add the Labels

				int addition_to_label = 0;
				// Labels are placed end to end from new_startmsecs, or from startmsecs when it is
				// -1. Start 1000 with lengths 3000 and 2000 gives labels from 1000 to 4000 and
				// from 4000 to 6000.
				if (new_startmsecs == -1)
				{
					new_startmsecs = startmsecs;
				}

				for (int i = 0; i < labels.Count; i++)
				{					
					WaveViewer.AddLabel(addition_to_label + new_startmsecs, addition_to_label + new_startmsecs + return_len_milliseconds[i], labels[i], "");
					addition_to_label += return_len_milliseconds[i];
				}
				SetupWaveFormHeight();
				WaveViewer.UpdateWaveViewer();
				CompleteWaveForm.Update();
			}

			return return_len_milliseconds;
		}

		private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmOptions frm = new frmOptions(this);
			if (frm.ShowDialog(this) == DialogResult.OK)
			{
				SetupOptions();				
			}
		}

		private void SetupOptions()
		{
			// New colors apply to every open window, not only to the one that opened Options.
			foreach (frmMain frm in OpenedfrmMainForms)
			{
				frm.WaveViewer.BackColor = Properties.Settings.Default.BackgroundColor;
				frm.WaveViewer.PenColor = Properties.Settings.Default.WaveformColor;
				frm.CompleteWaveForm.BackColor = Properties.Settings.Default.BackgroundColor;
				frm.WaveViewer.UpdateWaveViewer();
				frm.CompleteWaveForm.Update();
			}

			// The undo limit is set once through UndoManager, after all the windows have been
			// updated.
			UndoManager.UndoActionsMaximum = Properties.Settings.Default.MaximumUndoSteps;
		}

		private void picWaveFormResize_MouseDown(object sender, MouseEventArgs e)
		{
			picWaveFormResizeDragging = true;
			// Screen Y is stored because each move step resizes by the change since the last
			// event.
			picWaveFormResizeLastY = Control.MousePosition.Y;
		}

		private void picWaveFormResize_MouseUp(object sender, MouseEventArgs e)
		{
			if (picWaveFormResizeDragging)
			{
				WaveViewer.UpdateWaveViewer();
			}
			picWaveFormResizeDragging = false;			
		}

		private void picWaveFormResize_MouseMove(object sender, MouseEventArgs e)
		{
			if (picWaveFormResizeDragging)
			{
				// The panel grows by the mouse's Y change since the last step; from 400 to 420 it
				// grows by 20. The labels, scroll bar, grip and controls below are then stacked
				// again.
				fplWaveform.Height = fplWaveform.Height + Control.MousePosition.Y - picWaveFormResizeLastY;				
				WaveViewer.Height = fplWaveform.Height - Custom4dotsWaveViewer.VSHeight;				
				if (fplLabels.Visible)
				{
					fplLabels.Top = fplWaveform.Bottom;
					HScrollBar.Top = fplLabels.Bottom;
				}
				else
				{
					HScrollBar.Top = fplWaveform.Bottom;
				}
				picWaveFormResize.Top = HScrollBar.Bottom;
				grpControls.Top = picWaveFormResize.Bottom;
				// The new height is kept in settings, and the last Y is updated so the next step
				// adds only its own change.
				Properties.Settings.Default.WaveViewerPanelHeight = fplWaveform.Height;
				picWaveFormResizeLastY = Control.MousePosition.Y;		
				try
				{
					// The playing window's play line is resized to match its panel, which may
					// belong to another window.
					if (PlayMainForm != null)
					{
						if (PlayMainForm.picPlayLine != null)
						{
							PlayMainForm.picPlayLine.Height = PlayMainForm.fplWaveform.Height;
						}
					}
				}
				catch { }
			}
		}

	}
}
