/*
 * Shows a borderless progress window for conversion work run by frmMain. It can be shown or hidden
 * from any thread, and a one-second timer updates the elapsed time and an estimate of the
 * remaining time from the progress bar's ratio. Cancel raises frmMain's stop flag and then tries
 * to halt each kind of worker that frmMain exposes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
namespace SimpleMP3Cutter
{
	/// <summary>
	/// Description of frmProgress.
	/// </summary>
	public class frmProgress : CustomForm
	{
		private static frmProgress _Instance;
		private delegate void HideFormDelegate();
	    /// <summary>
	    /// Thread safe hide form method
	    /// </summary>
	    public void HideForm()
	    {
	        // When called from a worker thread, the call is re-run on the UI thread through
	        // Invoke, because controls may only be changed on the thread that created them.
	        if (this.InvokeRequired)
	        {
	            this.Invoke(new HideFormDelegate(this.HideForm));
	            return;
	        }
	        this.Visible = false;
	    }
	  
	    private delegate void ShowFormDelegate();
	    
	    /// <summary>
	    /// Thread safe show form method
	    /// </summary>
	    public void ShowForm()
	    {
	        
	        if (this.InvokeRequired)
	        {
	            this.Invoke(new ShowFormDelegate(this.ShowForm));
	            return;
	        }
	        this.Visible = true;

	    }
	  
		public frmMain frmMainOwner = null;
		public frmProgress(frmMain _frmMain)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			this.InitializeComponent();
			
			frmMainOwner = _frmMain;
		}
		void btnCancel_Click(object sender, EventArgs e)
		{
			// The flag is set before the stop calls. Each call is wrapped on its own, so a process
			// that is not running or a worker that is missing cannot keep the remaining ones from
			// being stopped.
			frmMainOwner.ConversionStopped = true;
			
			try{frmMainOwner.psFFMpeg.Kill();}catch{}
			try{frmMainOwner.bwCut.CancelAsync();}catch{};
			try{frmMainOwner.bwPostProcess.CancelAsync();}catch{};
			try{frmMain.ripper.KillMplayerProcess();}catch{};
		
			this.Hide();
		}
		public int Secs = 0;
		void timTime_Tick(object sender, EventArgs e)
		{
			// Secs counts timer ticks at 1000 ms each and is public, so the owner can reset it
			// before a new run. Hours appear only when nonzero: 75 gives "01:15" and 3725 gives
			// "01:02:05".
			Secs++;
		    TimeSpan ts = new TimeSpan(0,0,Secs);
		    lblElapsedTime.Text = (ts.Hours > 0 ?  ts.Hours.ToString("D2") + ":" : "") + ts.Minutes.ToString("D2") + ":" + ts.Seconds.ToString("D2");
		    
		    // The estimate scales elapsed time by the remaining share of the bar. The Value > 0
		    // guard avoids dividing by zero, and decimal keeps the ratio from truncating. For
		    // example, Maximum 100, Value 25 and Secs 30 give 75 * 30 / 25 = 90 seconds, shown as
		    // "01:30".
		    if(progressBar1.Value > 0){
			    decimal progressSoFar = progressBar1.Value;
			    decimal secsSoFar = Secs;
			    
			    int s = (int)((progressBar1.Maximum - progressBar1.Value) * secsSoFar / progressSoFar);
			    
				ts = new TimeSpan(0,0,s);
			    lblRemainingTime.Text = (ts.Hours > 0 ?  ts.Hours.ToString("D2") + ":" : "") + ts.Minutes.ToString("D2") + ":" + ts.Seconds.ToString("D2");
		    	
		    }else{
		    	lblRemainingTime.Text = "";
		    }
		    
		    
		}
	protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			
			// Draws a gray frame just inside the edges, since the form has no border of its own.
			e.Graphics.DrawRectangle(Pens.Gray,new Rectangle(2,2,this.Width - 4,this.Height-4));
		}
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#endregion
		
		#region  Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProgress));
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.lblCaption = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblElapsedTime = new System.Windows.Forms.Label();
			this.timTime = new System.Windows.Forms.Timer(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblRemainingTime = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Maximum = 0;
			this.progressBar1.Name = "progressBar1";
			// 
			// lblCaption
			// 
			resources.ApplyResources(this.lblCaption, "lblCaption");
			this.lblCaption.BackColor = System.Drawing.Color.Transparent;
			this.lblCaption.Name = "lblCaption";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblElapsedTime
			// 
			resources.ApplyResources(this.lblElapsedTime, "lblElapsedTime");
			this.lblElapsedTime.BackColor = System.Drawing.Color.Transparent;
			this.lblElapsedTime.Name = "lblElapsedTime";
			// 
			// timTime
			// 
			this.timTime.Interval = 1000;
			this.timTime.Tick += new System.EventHandler(this.timTime_Tick);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.DarkBlue;
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ForeColor = System.Drawing.Color.DarkBlue;
			this.label2.Name = "label2";
			// 
			// lblRemainingTime
			// 
			resources.ApplyResources(this.lblRemainingTime, "lblRemainingTime");
			this.lblRemainingTime.BackColor = System.Drawing.Color.Transparent;
			this.lblRemainingTime.Name = "lblRemainingTime";
			// 
			// frmProgress
			// 
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblRemainingTime);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblElapsedTime);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblCaption);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmProgress";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnCancel;
		public System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label lblElapsedTime;
		public System.Windows.Forms.Timer timTime;
		public System.Windows.Forms.Label lblCaption;
		public System.Windows.Forms.Label label1;
		public System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblRemainingTime;
		#endregion
		
	}
}
