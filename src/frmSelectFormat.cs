using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// The borderless popup of the output format combo (ComboBoxPopUp): it holds the format
    /// picker and hides itself as soon as it loses focus. Each dialog gets its own: Mono disables
    /// every form that exists when a modal dialog opens, so a popup kept from an earlier dialog
    /// would take no input.
    /// </summary>
    public partial class frmSelectFormat : CustomForm
    {
        public static frmSelectFormat Instance = null;
        public ucSelectFormat ucSelectFormat = new ucSelectFormat();

        public frmSelectFormat()
        {
            Instance = this;
            frmOutputFormat.Instance.FormClosed += delegate { Instance = null; Dispose(); };
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            // A one-pixel frame around the picker.
            this.BackColor = Color.DimGray;
            this.Padding = new Padding(1);
            this.ucSelectFormat.Location = new Point(1, 1);
            this.ucSelectFormat.BackColor = Color.White;
            this.ClientSize = new Size(this.ucSelectFormat.Width + 2, this.ucSelectFormat.Height + 2);
            this.Controls.Add(this.ucSelectFormat);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The Deactivate handlers (the combo's, which applies the hovered format) run first,
        /// then the popup hides.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            this.Hide();
        }
    }
}
