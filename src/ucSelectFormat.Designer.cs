namespace SimpleMP3Cutter
{
    partial class ucSelectFormat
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

        private void InitializeComponent()
        {
            this.fplSelectFormat = new System.Windows.Forms.FlowLayoutPanel();
            this.fplFormatCategories = new System.Windows.Forms.FlowLayoutPanel();
            this.txtDesc = new System.Windows.Forms.RichTextBox();
            this.txtSearchFormat = new CustomTextBoxLabel();
            this.SuspendLayout();
            // 
            // fplSelectFormat
            // 
            this.fplSelectFormat.AutoScroll = true;
            this.fplSelectFormat.Location = new System.Drawing.Point(271, 3);
            this.fplSelectFormat.Name = "fplSelectFormat";
            this.fplSelectFormat.Size = new System.Drawing.Size(325, 433);
            this.fplSelectFormat.TabIndex = 0;
            // 
            // fplFormatCategories
            // 
            this.fplFormatCategories.Location = new System.Drawing.Point(3, 6);
            this.fplFormatCategories.Name = "fplFormatCategories";
            this.fplFormatCategories.Size = new System.Drawing.Size(262, 478);
            this.fplFormatCategories.TabIndex = 1;
            // 
            // txtDesc
            // 
            this.txtDesc.BackColor = System.Drawing.Color.White;
            this.txtDesc.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtDesc.Location = new System.Drawing.Point(271, 439);
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.ReadOnly = true;
            this.txtDesc.Size = new System.Drawing.Size(325, 77);
            this.txtDesc.TabIndex = 2;
            this.txtDesc.Text = "";
            // 
            // txtSearchFormat
            // 
            this.txtSearchFormat.Caption = "Search ...";
            this.txtSearchFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSearchFormat.Location = new System.Drawing.Point(5, 490);
            this.txtSearchFormat.Name = "txtSearchFormat";
            this.txtSearchFormat.Size = new System.Drawing.Size(260, 22);
            this.txtSearchFormat.TabIndex = 0;
            this.txtSearchFormat.TextChanged += new System.EventHandler(this.txtSearchFormat_TextChanged);
            // 
            // ucSelectFormat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtDesc);
            this.Controls.Add(this.fplFormatCategories);
            this.Controls.Add(this.txtSearchFormat);
            this.Controls.Add(this.fplSelectFormat);
            this.Name = "ucSelectFormat";
            this.Size = new System.Drawing.Size(603, 517);
            this.VisibleChanged += new System.EventHandler(this.ucSelectFormat_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel fplSelectFormat;
        private CustomTextBoxLabel txtSearchFormat;
        public System.Windows.Forms.FlowLayoutPanel fplFormatCategories;
        public System.Windows.Forms.RichTextBox txtDesc;
    }
}
