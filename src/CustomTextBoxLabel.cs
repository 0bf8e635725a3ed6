using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// A text box that shows Caption as a grey hint while it is empty. The hint is a label laid
    /// over the box, so Text stays empty and TextChanged sees only what the user typed.
    /// </summary>
    public class CustomTextBoxLabel : TextBox
    {
        private Label lblCaption = new Label();

        public CustomTextBoxLabel()
        {
            lblCaption.ForeColor = Color.Gray;
            lblCaption.BackColor = Color.Transparent;
            lblCaption.Dock = DockStyle.Fill;
            // A click on the hint goes to the box beneath it.
            lblCaption.Click += delegate(object sender, EventArgs e) { this.Focus(); };
            this.Controls.Add(lblCaption);
        }

        public string Caption
        {
            get { return lblCaption.Text; }
            set { lblCaption.Text = TranslateHelper.Translate(value); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            lblCaption.Visible = this.Text == string.Empty;
            base.OnTextChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            lblCaption.Font = this.Font;
        }
    }
}
