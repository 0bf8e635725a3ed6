/*
 * Holds echo settings: input and output gain boxes (0 to 1, two decimals) and two scrollable
 * panels listing delay and decay boxes. Add buttons append a box to their panel, and Remove
 * buttons dispose the last one while more than one remains. Load adds one decay and one delay box,
 * so each list starts with a single entry. The gain boxes and panels are public so other code can
 * read the values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public class ucEcho : UserControl
    {
        #region ucEcho implementation

        private System.ComponentModel.IContainer components;
        private Label label2;
        public NumericUpDown nudInputGain;
        private Label label1;
        public NumericUpDown nudOutputGain;
        private GroupBox groupBox1;
        private Button btnAddDelay;
        private Button btnRemoveDelay;
        public FlowLayoutPanel fplDelays;
        private Button btnRemoveDecay;
        private Button btnAddDecay;
        private GroupBox groupBox2;
        public FlowLayoutPanel fplDecays;

        public ucEcho()
        {
            InitializeComponent();
        }

        private void btnAddDelay_Click(object sender, EventArgs e)
        {
            NumericUpDown nud = new NumericUpDown();
            nud.DecimalPlaces = 1;
            nud.Minimum = 0;
            nud.Maximum = 90000;
            nud.Value = 1000;
            this.fplDelays.Controls.Add(nud);
            // A flow break after each box puts it on its own row, so the list reads top to bottom
            // and scrolls once it outgrows the panel.
            this.fplDelays.SetFlowBreak(nud, true);
        }

        private void btnRemoveDelay_Click(object sender, EventArgs e)
        {
            // Removes (disposes) the last box only while more than one exists, so the button never
            // empties a list.
            if (this.fplDelays.Controls.Count > 1)
                this.fplDelays.Controls[this.fplDelays.Controls.Count - 1].Dispose();
        }

        private void btnAddDecay_Click(object sender, EventArgs e)
        {
            NumericUpDown nud = new NumericUpDown();
            nud.DecimalPlaces = 1;
            nud.Minimum = 0;
            nud.Maximum = 1;
            // The cast is needed because double has no implicit conversion to decimal.
            nud.Value = (decimal)0.5;
            this.fplDecays.Controls.Add(nud);
            this.fplDecays.SetFlowBreak(nud, true);
        }

        private void btnRemoveDecay_Click(object sender, EventArgs e)
        {
            if (this.fplDecays.Controls.Count > 1)
                this.fplDecays.Controls[this.fplDecays.Controls.Count - 1].Dispose();
        }

        private void ucEcho_Load(object sender, EventArgs e)
        {
            // The handlers ignore sender and args, so passing null works; this seeded box sits at
            // index 0 and is never the one a Remove click disposes.
            btnAddDecay_Click(null, null);
            btnAddDelay_Click(null,null);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose call; the base call then
            // releases the child controls, including boxes added at run time.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.nudInputGain = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.nudOutputGain = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.fplDelays = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAddDelay = new System.Windows.Forms.Button();
            this.btnRemoveDelay = new System.Windows.Forms.Button();
            this.btnRemoveDecay = new System.Windows.Forms.Button();
            this.btnAddDecay = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.fplDecays = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOutputGain)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(21, 11);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 16);
            this.label2.TabIndex = 132;
            this.label2.Text = "Input Gain :";
            // 
            // nudInputGain
            // 
            this.nudInputGain.DecimalPlaces = 2;
            this.nudInputGain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.nudInputGain.Location = new System.Drawing.Point(156, 9);
            this.nudInputGain.Margin = new System.Windows.Forms.Padding(4);
            this.nudInputGain.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudInputGain.Name = "nudInputGain";
            this.nudInputGain.Size = new System.Drawing.Size(88, 22);
            this.nudInputGain.TabIndex = 133;
            this.nudInputGain.Value = new decimal(new int[] {
            6,
            0,
            0,
            65536});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(21, 46);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 16);
            this.label1.TabIndex = 134;
            this.label1.Text = "Output Gain :";
            // 
            // nudOutputGain
            // 
            this.nudOutputGain.DecimalPlaces = 2;
            this.nudOutputGain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.nudOutputGain.Location = new System.Drawing.Point(156, 43);
            this.nudOutputGain.Margin = new System.Windows.Forms.Padding(4);
            this.nudOutputGain.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudOutputGain.Name = "nudOutputGain";
            this.nudOutputGain.Size = new System.Drawing.Size(88, 22);
            this.nudOutputGain.TabIndex = 135;
            this.nudOutputGain.Value = new decimal(new int[] {
            3,
            0,
            0,
            65536});
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.fplDelays);
            this.groupBox1.Location = new System.Drawing.Point(23, 81);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(158, 166);
            this.groupBox1.TabIndex = 136;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Delays";
            // 
            // fplDelays
            // 
            this.fplDelays.AutoScroll = true;
            this.fplDelays.Location = new System.Drawing.Point(5, 20);
            this.fplDelays.Name = "fplDelays";
            this.fplDelays.Size = new System.Drawing.Size(143, 136);
            this.fplDelays.TabIndex = 0;
            // 
            // btnAddDelay
            // 
            this.btnAddDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddDelay.Image = global::SimpleMP3Cutter.Properties.Resources.add;
            this.btnAddDelay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddDelay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAddDelay.Location = new System.Drawing.Point(201, 89);
            this.btnAddDelay.Name = "btnAddDelay";
            this.btnAddDelay.Size = new System.Drawing.Size(135, 29);
            this.btnAddDelay.TabIndex = 137;
            this.btnAddDelay.Text = "&Add";
            this.btnAddDelay.UseVisualStyleBackColor = true;
            this.btnAddDelay.Click += new System.EventHandler(this.btnAddDelay_Click);
            // 
            // btnRemoveDelay
            // 
            this.btnRemoveDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemoveDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemoveDelay.Image = global::SimpleMP3Cutter.Properties.Resources.delete;
            this.btnRemoveDelay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemoveDelay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRemoveDelay.Location = new System.Drawing.Point(201, 124);
            this.btnRemoveDelay.Name = "btnRemoveDelay";
            this.btnRemoveDelay.Size = new System.Drawing.Size(135, 29);
            this.btnRemoveDelay.TabIndex = 138;
            this.btnRemoveDelay.Text = "&Remove";
            this.btnRemoveDelay.UseVisualStyleBackColor = true;
            this.btnRemoveDelay.Click += new System.EventHandler(this.btnRemoveDelay_Click);
            // 
            // btnRemoveDecay
            // 
            this.btnRemoveDecay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemoveDecay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemoveDecay.Image = global::SimpleMP3Cutter.Properties.Resources.delete;
            this.btnRemoveDecay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemoveDecay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRemoveDecay.Location = new System.Drawing.Point(201, 298);
            this.btnRemoveDecay.Name = "btnRemoveDecay";
            this.btnRemoveDecay.Size = new System.Drawing.Size(135, 29);
            this.btnRemoveDecay.TabIndex = 141;
            this.btnRemoveDecay.Text = "&Remove";
            this.btnRemoveDecay.UseVisualStyleBackColor = true;
            this.btnRemoveDecay.Click += new System.EventHandler(this.btnRemoveDecay_Click);
            // 
            // btnAddDecay
            // 
            this.btnAddDecay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddDecay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddDecay.Image = global::SimpleMP3Cutter.Properties.Resources.add;
            this.btnAddDecay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddDecay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAddDecay.Location = new System.Drawing.Point(201, 263);
            this.btnAddDecay.Name = "btnAddDecay";
            this.btnAddDecay.Size = new System.Drawing.Size(135, 29);
            this.btnAddDecay.TabIndex = 140;
            this.btnAddDecay.Text = "&Add";
            this.btnAddDecay.UseVisualStyleBackColor = true;
            this.btnAddDecay.Click += new System.EventHandler(this.btnAddDecay_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.fplDecays);
            this.groupBox2.Location = new System.Drawing.Point(23, 255);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(158, 166);
            this.groupBox2.TabIndex = 139;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Decays";
            // 
            // fplDecays
            // 
            this.fplDecays.AutoScroll = true;
            this.fplDecays.Location = new System.Drawing.Point(5, 20);
            this.fplDecays.Name = "fplDecays";
            this.fplDecays.Size = new System.Drawing.Size(143, 136);
            this.fplDecays.TabIndex = 0;
            // 
            // ucEcho
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnRemoveDecay);
            this.Controls.Add(this.btnAddDecay);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnRemoveDelay);
            this.Controls.Add(this.btnAddDelay);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudOutputGain);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nudInputGain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ucEcho";
            this.Size = new System.Drawing.Size(412, 393);
            this.Load += new System.EventHandler(this.ucEcho_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudInputGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOutputGain)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
