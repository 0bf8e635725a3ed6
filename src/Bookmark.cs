/*
 * Places time markers on the wave viewer and keeps three things in step: the Bookmark controls in
 * the viewer's Controls, the viewer's lstBookmarks list, and the menu items after
 * tiSepBookmarksList in tiBookmarks. The menu item for lstBookmarks[i] sits at the separator's
 * index plus 1 plus i, and adding, removing, renaming and clearing all rely on that. AddBookmark
 * toggles, so a second call at the same millisecond removes the marker.
 */
using System;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class Bookmark : UserControl, ICloneable
    {
        /// <summary>
        /// Vertical offset of every marker inside the viewer. The constructor subtracts it from the
        /// viewer's height so each marker ends at the viewer's bottom edge.
        /// </summary>
        private static int WaveViewerTop = 12;

        public int Msecs;
        public string Caption = "";
        public frmMain frmMainOwner;
        public int ID;

        public Bookmark(int _Msecs, frmMain _frmMainOwner, string txt)
        {
            InitializeComponent();

            Msecs = _Msecs;
            frmMainOwner = _frmMainOwner;
            picHandle.Left = 0;
            picHandle.Top = 0;
            this.Width = picHandle.Width;
            this.Height = frmMainOwner.WaveViewer.Height - WaveViewerTop;

            // IDs come from the viewer's shared counter, which is raised before use, so the first
            // marker after ClearBookmarks is #1. Example: MaxBookmarkID 4 gives ID 5 and a caption
            // "#5 - " followed by the time.
            this.ID = ++frmMainOwner.WaveViewer.MaxBookmarkID;
            Caption = "#" + ID.ToString() + " - " + TimeUpDownControl.MsecsToStringDuration(Msecs);

            // A non-empty txt replaces the numbered caption entirely, which is how Clone keeps the
            // caption.
            if (txt != string.Empty)
                Caption = txt;

            toolTip1.SetToolTip(this, Caption);
            toolTip1.SetToolTip(picHandle, Caption);
        }


        public void GoTo()
        {
            frmMainOwner.WaveViewer.GoTo(Msecs);
        }

        private void Bookmark_Click(object sender, EventArgs e)
        {          
            // While playing, a click restarts playback at the marker instead of only moving the
            // view. The play range is widened first so that the marker lies inside it.
            if (frmMainOwner.PlayerState == frmMain.PlayerStateEnum.Playing)
            {
                frmMainOwner.tsbStop_Click(null, null);
                
                int msecs = Msecs;
                               
                // Only one end of the range moves. A marker before the start resets the start to
                // 1, and a marker past the end moves the end to the last millisecond.
                if (msecs < frmMainOwner.PlayStartMsecs)
                {
                    frmMainOwner.PlayStartMsecs = 1;
                }
                else if (msecs > frmMainOwner.PlayEndMsecs)
                {
                    frmMainOwner.PlayEndMsecs = frmMainOwner.WaveViewer.MSecsLength - 1;
                }
                
                

                frmMainOwner.NewMsPos = msecs;
                frmMainOwner.SetMsPosCount = 0;
                frmMainOwner.NAudioPlayPause(true, msecs);
                
                return;
            }

            GoTo();
        }

        public static void AddBookmark(Custom4dotsWaveViewer WaveViewer, int msecs, string txt)
        {
            // Times outside 0 to MSecsLength minus 1 are ignored, which keeps every stored marker
            // below MSecsLength.
            if (msecs < 0 || msecs >= WaveViewer.MSecsLength)
                return;

            bool exists = false;
            int idxToDelete = -1;

            Bookmark bTmp = null;
            
            // check if Bookmark already exists
            for (int i = 0; i < WaveViewer.lstBookmarks.Count; i++)
            {
                bTmp = WaveViewer.lstBookmarks[i];

                if (bTmp.Msecs == msecs)
                {
                    exists = true;
                    idxToDelete = i;
                    break;
                }
            }

            // add 
            if (!exists)
            {
                Bookmark b = new Bookmark(msecs, WaveViewer.OwnerForm, txt);
                WaveViewer.Controls.Add(b);
                b.Top = WaveViewerTop;
                // Centers the marker on its time in the scrolled view. Example: a time at pixel
                // 500, handle width 15 and scroll 200 give Left = 500 - 7 - 200 = 293.
                b.Left = WaveViewer.PixelsFromMSecs(msecs) - b.Width / 2 - WaveViewer.OwnerForm.HScrollBar.Value;                

                WaveViewer.lstBookmarks.Add(b);

                System.Windows.Forms.ToolStripMenuItem ti;
                ti = new  System.Windows.Forms.ToolStripMenuItem();
                ti.Text = b.Caption;
                ti.Click  += new EventHandler(ti_Click);
                ti.Tag = b;

                WaveViewer.OwnerForm.tiBookmarks.DropDownItems.Add(ti);
            }
            else // remove
            {
                // bTmp is the marker found at this time, since the search stops at the first
                // match. Its menu item is found by position, so the item is removed before the
                // list entry that the position counts against.
                WaveViewer.Controls.Remove( bTmp);

                int idxSep = WaveViewer.OwnerForm.tiBookmarks.DropDownItems.IndexOf(WaveViewer.OwnerForm.tiSepBookmarksList);
                WaveViewer.OwnerForm.tiBookmarks.DropDownItems.RemoveAt(idxSep + 1 + idxToDelete);

                WaveViewer.lstBookmarks.Remove(bTmp);
                bTmp.Dispose();
                WaveViewer.UpdateWaveViewer();
            }
        }

        private static  void ti_Click(object  sender, EventArgs  e)
        {
            Bookmark b = (sender as System.Windows.Forms.ToolStripMenuItem).Tag as Bookmark;
            b.frmMainOwner.WaveViewer.GoTo(b.Msecs);
        }

        public static void ClearBookmarks(Custom4dotsWaveViewer WaveViewer)
        {
            foreach (Bookmark b in WaveViewer.lstBookmarks)
            {              
                WaveViewer.Controls.Remove(b);
                b.Dispose();
            }
            WaveViewer.lstBookmarks.Clear();

            WaveViewer.MaxBookmarkID = 0;

            int idxSep = WaveViewer.OwnerForm.tiBookmarks.DropDownItems.IndexOf(WaveViewer.OwnerForm.tiSepBookmarksList);
            int n = WaveViewer.OwnerForm.tiBookmarks.DropDownItems.Count;
            // n is read once, and each pass removes the item right after the separator. Example:
            // with the separator at index 2 and n = 6, three passes each remove index 3, so items
            // 3 to 5 go.
            for (int i = idxSep+1; i < n; i++)
                WaveViewer.OwnerForm.tiBookmarks.DropDownItems.RemoveAt(idxSep+1);
        }

        public static void GoToNextBookmark(Custom4dotsWaveViewer WaveViewer)
        {
            // Picks the earliest marker after the view's start time. bookmarkMsecs starts at
            // MSecsLength, above every stored marker, and drops to each closer one it meets.
            // Example: start 5000 with markers 3000, 8000 and 6000 ends at 6000.
            int startMsecs = WaveViewer.StartMsecs;
            int bookmarkMsecs = WaveViewer.MSecsLength;

            bool found = false;

            foreach (Bookmark b in WaveViewer.lstBookmarks)
            {
                 if (b.Msecs > startMsecs && b.Msecs <=  bookmarkMsecs)
                 {
                     bookmarkMsecs = b.Msecs;
                     found = true;
                 }
            }

            if (! found)
            {
                Module.ShowMessage("Could not find any Next Bookmark !");
                return;
            }

            WaveViewer.GoTo(bookmarkMsecs);
        }
        public static void GoToPreviousBookmark(Custom4dotsWaveViewer WaveViewer)
        {
            // Mirrors GoToNextBookmark: the latest marker before the start time wins. Starting
            // from 0 and comparing with >= lets a marker at 0 count.
            int startMsecs = WaveViewer.StartMsecs;
            int bookmarkMsecs = 0;

            bool found = false;

            foreach (Bookmark b in WaveViewer.lstBookmarks)
            {
                if (b.Msecs < startMsecs &&  b.Msecs >= bookmarkMsecs)
                {
                    bookmarkMsecs = b.Msecs;
                    found = true;
                }
            }

            if (!found)
            {
                Module.ShowMessage("Could not find any Previous Bookmark !");
                return;
            }

            WaveViewer.GoTo(bookmarkMsecs);
        }

        public static System.Collections.Generic.List<Bookmark> ShowCurrentBookmarks(Custom4dotsWaveViewer WaveViewer)
        {
            // Shows and repositions the markers whose pixel lies in the scrolled window, from
            // HScrollBar.Value to that value plus fplWaveform's width, and hides the rest. The
            // result is always null.
            for (int i = 0; i < WaveViewer.lstBookmarks.Count; i++)
            {
                int pixels = WaveViewer.PixelsFromMSecs(WaveViewer.lstBookmarks[i].Msecs);

                if (pixels >= WaveViewer.OwnerForm.HScrollBar.Value && pixels <= WaveViewer.OwnerForm.HScrollBar.Value + WaveViewer.OwnerForm.fplWaveform.Width)
                {
                    WaveViewer.lstBookmarks[i].Top = WaveViewerTop;
                    WaveViewer.lstBookmarks[i].Left = pixels - WaveViewer.lstBookmarks[i].Width / 2 - WaveViewer.OwnerForm.HScrollBar.Value;
                    
                    WaveViewer.lstBookmarks[i].Visible = true;
                }
                else
                {

                    WaveViewer.lstBookmarks[i].Visible = false;
                }
                   
            }

            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(System.Drawing.Pens.Black, this.Width / 2, picHandle.Height, this.Width / 2, this.Height);
        }

        private void editCaptionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmOutputSubFolder frm = new frmOutputSubFolder(true, TranslateHelper.Translate( "Caption") + ":", TranslateHelper.Translate("Enter Caption"), Caption);

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                Caption = frm.txtSubfolder.Text;
                toolTip1.SetToolTip(this, frm.txtSubfolder.Text);
                toolTip1.SetToolTip(picHandle, frm.txtSubfolder.Text);

                int idx = frmMainOwner.WaveViewer.lstBookmarks.IndexOf(this);
                int idxb = frmMainOwner.tiBookmarks.DropDownItems.IndexOf(frmMainOwner.tiSepBookmarksList);
                frmMainOwner.tiBookmarks.DropDownItems[idxb+1+ idx].Text = Caption;
            }
        }

        private void removeBookmarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A marker already exists at this time, so AddBookmark's toggle removes it.
            AddBookmark(frmMainOwner.WaveViewer, Msecs, "");
        }

        #region ICloneable Members

        public object Clone()
        {
            // A new control with the same time, caption and number; the constructor's new number
            // is given back.
            Bookmark b = new Bookmark(Msecs, frmMainOwner, Caption) { ID = ID };
            // Example: with MaxBookmarkID 5, cloning marker #3 makes the constructor raise the
            // counter to 6. The ID is then set back to 3 and the counter back to 5.
            frmMainOwner.WaveViewer.MaxBookmarkID--;
            return b;
        }

        #endregion
    }
}
