/*
 * Draws a combo-box look-alike whose click opens and closes the frmSelectFormat popup beneath it,
 * in place of a drop-down list. The text before " - " is drawn bold and the rest in regular type
 * beside it. isActivated tracks whether the popup is open: clicks toggle it, the popup's
 * VisibleChanged sets it from the popup's visibility, and the popup's Deactivate clears it and
 * hands the chosen format title to frmOutputFormat.FillEncoders.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SimpleMP3Cutter
{
    public class ComboBoxPopUp : Control
    {
        private Size arrowSize;
        private Rectangle arrowRectangle;
        private Rectangle topTextBoxRectangle;
        private Rectangle bottomTextBoxRectangle;
        private ComboBoxState textBoxState = ComboBoxState.Normal;
        private ComboBoxState arrowState = ComboBoxState.Normal;
        private string bottomText = "Using ComboBoxRenderer";
        private bool isActivated;
        private const int minHeight = 38;
        private const int minWidth = 40;

        public ComboBoxPopUp()
        {
            this.BackColor = SystemColors.Control;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The layout is computed when the control is created, from its size at that moment.
            // Example: a client area 200 pixels wide puts the 18 by 20 arrow at x = 181, y = 1,
            // inside a top box 22 pixels high.
            arrowSize = new Size(18, 20);
            arrowRectangle = new Rectangle(ClientRectangle.X + ClientRectangle.Width - arrowSize.Width - 1, ClientRectangle.Y + 1, arrowSize.Width, arrowSize.Height);
            topTextBoxRectangle = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width, arrowSize.Height + 2);
            bottomTextBoxRectangle = new Rectangle(ClientRectangle.X, ClientRectangle.Y + topTextBoxRectangle.Height, ClientRectangle.Width, topTextBoxRectangle.Height - 6);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            // Without visual styles (Mono) the renderer throws: a sunken box and a plain combo
            // button are drawn instead.
            if (ComboBoxRenderer.IsSupported)
                ComboBoxRenderer.DrawTextBox(e.Graphics, topTextBoxRectangle, "", this.Font, textBoxState);
            else
                ControlPaint.DrawBorder3D(e.Graphics, topTextBoxRectangle, Border3DStyle.Sunken);

            string txt = this.Text;

            int yDelta = 4;

            int yDeltaRegular = 3;
            // idxSpace is one past the start of " - ", so the bold part keeps the space. Example:
            // "MP3 - MPEG Audio" splits into "MP3 " in bold and "- MPEG Audio" in regular type.
            int idxSpace = txt.IndexOf(" - ") + 1;

            // Bold part
            if (txt.IndexOf(" - ") < 0)
            {
                SizeF szText = e.Graphics.MeasureString(txt, this.Font);
                e.Graphics.DrawString(txt, this.Font, Brushes.Black, new RectangleF(topTextBoxRectangle.X, topTextBoxRectangle.Y + yDelta, szText.Width, topTextBoxRectangle.Height));
            }
            else
            {
                string txtBold = txt.Substring(0, idxSpace);
                string txtRegular = txt.Substring(idxSpace);


                System.Drawing.Font fReg = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Regular);
                System.Drawing.Font fBold = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
                SizeF szBold = e.Graphics.MeasureString(txtBold, fBold);
                e.Graphics.DrawString(txtBold, fBold, Brushes.Black, new RectangleF(topTextBoxRectangle.X, topTextBoxRectangle.Y + yDelta, szBold.Width, topTextBoxRectangle.Height));

                SizeF szSmall = e.Graphics.MeasureString(txtRegular, fReg);
                // The regular part starts where the bold text's measured width ends, and it is
                // drawn one pixel higher than the bold part (3 against 4).
                e.Graphics.DrawString(txtRegular, fReg, Brushes.Black, new RectangleF(topTextBoxRectangle.X + szBold.Width, topTextBoxRectangle.Y + yDeltaRegular, szBold.Width + szSmall.Width, topTextBoxRectangle.Height));
                fReg.Dispose();
                fBold.Dispose();
            }

            // The arrow uses the same fallback; without visual styles, the Pressed state maps to a
            // pushed button.
            if (ComboBoxRenderer.IsSupported)
                ComboBoxRenderer.DrawDropDownButton(e.Graphics, arrowRectangle, arrowState);
            else
                ControlPaint.DrawComboButton(e.Graphics, arrowRectangle, arrowState == ComboBoxState.Pressed ? ButtonState.Pushed : ButtonState.Normal);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            arrowState = ComboBoxState.Pressed;

            // A click while the popup is closed opens it, and a click while it is open hides it.
            if (!isActivated)
            {
                textBoxState = ComboBoxState.Pressed;
                isActivated = true;
                
                // A popup is created only when frmSelectFormat.Instance is null; otherwise the
                // existing one is moved and shown again.
                if( frmSelectFormat.Instance == null)
                    new frmSelectFormat();

                System.Drawing.Point p = this.PointToScreen(new System.Drawing.Point(0, 0));
                                       
                frmSelectFormat.Instance.Top = p.Y + this.Height;
                frmSelectFormat.Instance.Left = p.X;
                frmSelectFormat.Instance.Show();
                frmSelectFormat.Instance.BringToFront();

                // The position is set again after Show so that the popup ends up right under this
                // control once shown.
                frmSelectFormat.Instance.Top = p.Y + this.Height;
                frmSelectFormat.Instance.Left = p.X;
                // Hooked once however often the popup opens.
                frmSelectFormat.Instance.VisibleChanged -= new EventHandler(Instance_VisibleChanged);
                frmSelectFormat.Instance.VisibleChanged += new EventHandler(Instance_VisibleChanged);
                frmSelectFormat.Instance.Deactivate -= new EventHandler(Instance_Deactivate);
                frmSelectFormat.Instance.Deactivate += new EventHandler(Instance_Deactivate);
            }
            else
            {
                textBoxState = ComboBoxState.Normal;
                isActivated = false;
                frmSelectFormat.Instance.Hide();
            }

            this.Invalidate();
        }

        private void Instance_Deactivate(object sender, EventArgs e)
        {
            if (isActivated)
            {
                // Clearing the flag here means the next click on this control opens the popup
                // again.
                isActivated = false;

                frmOutputFormat.Instance.FillEncoders(frmSelectFormat.Instance.ucSelectFormat.SelectedFormatTitle);
            }
        }

        private void Instance_VisibleChanged(object sender, EventArgs e)
        {
            Form f = (Form)sender;

            // Hiding the popup from anywhere, not only through this control, resets the flag so
            // that the next click opens it.
            isActivated = f.Visible;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // The arrow returns to its normal look only when the button is released over it and
            // visual styles are available. Otherwise it keeps the pressed look.
            if (arrowRectangle.Contains(e.Location) && ComboBoxRenderer.IsSupported)
            {
                arrowState = ComboBoxState.Normal;
                this.Invalidate();
            }
        }
    }
 }
