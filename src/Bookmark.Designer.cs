namespace SimpleMP3Cutter
{
    partial class Bookmark
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picHandle = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editCaptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeBookmarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.picHandle)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // picHandle
            // 
            this.picHandle.ContextMenuStrip = this.contextMenuStrip1;
            this.picHandle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picHandle.Image = global::SimpleMP3Cutter.Properties.Resources.bullet_ball_glass_red;
            this.picHandle.Location = new System.Drawing.Point(0, 0);
            this.picHandle.Name = "picHandle";
            this.picHandle.Size = new System.Drawing.Size(15, 16);
            this.picHandle.TabIndex = 0;
            this.picHandle.TabStop = false;
            this.picHandle.Click += new System.EventHandler(this.Bookmark_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editCaptionToolStripMenuItem,
            this.removeBookmarkToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(175, 70);
            // 
            // editCaptionToolStripMenuItem
            // 
            this.editCaptionToolStripMenuItem.Name = "editCaptionToolStripMenuItem";
            this.editCaptionToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.editCaptionToolStripMenuItem.Text = "&Edit Caption";
            this.editCaptionToolStripMenuItem.Click += new System.EventHandler(this.editCaptionToolStripMenuItem_Click);
            // 
            // removeBookmarkToolStripMenuItem
            // 
            this.removeBookmarkToolStripMenuItem.Name = "removeBookmarkToolStripMenuItem";
            this.removeBookmarkToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.removeBookmarkToolStripMenuItem.Text = "&Remove Bookmark";
            this.removeBookmarkToolStripMenuItem.Click += new System.EventHandler(this.removeBookmarkToolStripMenuItem_Click);
            // 
            // Bookmark
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.picHandle);
            this.DoubleBuffered = true;
            this.Name = "Bookmark";
            this.Size = new System.Drawing.Size(16, 118);
            ((System.ComponentModel.ISupportInitialize)(this.picHandle)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox picHandle;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem editCaptionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeBookmarkToolStripMenuItem;
    }
}
