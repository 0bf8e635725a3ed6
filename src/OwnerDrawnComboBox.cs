/*
 * Provides a drop-down list that paints its own items. Rows in the open list get a configurable
 * background plus edge lines that together frame the whole list. Item text containing " - " is
 * drawn in two fonts. The constructor sets OwnerDrawFixed and DropDownList before assigning the
 * colour defaults, and key presses are suppressed so keys are not passed on to the native combo
 * box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace SimpleMP3Cutter
{
    [ToolboxBitmap(typeof(ComboBox))]
    public class OwnerDrawnComboBox : ComboBox
    {
        public OwnerDrawnComboBox()
        {
            // Owner drawing must be on for OnDrawItem to be called for each item.
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            InitializeComponent();
            // These values match the DefaultValue attributes below, so the designer treats them as
            // unchanged.
            this.DropDownBorderColor = Color.Black;
            this.DropDownBackColor = SystemColors.Control;
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("The border color of the drop down list")]
        [System.ComponentModel.DefaultValue(typeof(Color), "Black")]

        public Color DropDownBorderColor
        {
            get;
            set;
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("The background color of the drop down list")]
        [System.ComponentModel.DefaultValue(typeof(Color), "Control")]

        public Color DropDownBackColor
        {
            get;
            set;
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
        }
        /// <summary>
        /// Draws one item per call, either a row of the open list or the closed edit portion; a
        /// negative e.Index means there is no item to draw, and then nothing is painted.
        /// </summary>
        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            string itemString;
            int subStrPos;
            if (e.Index < 0)
            {
                return;
            }

            base.OnDrawItem(e);

            // The edit portion gets the standard background and no border. Only rows in the open
            // list get the custom background and the border.
            if ((e.State & DrawItemState.ComboBoxEdit) != DrawItemState.ComboBoxEdit)
            {
                // Focused, selected or hot rows keep the system highlight from DrawBackground;
                // other rows are filled with DropDownBackColor.
                if ((e.State & DrawItemState.Focus) == DrawItemState.Focus ||
                    (e.State & DrawItemState.Selected) == DrawItemState.Selected ||
                    (e.State & DrawItemState.HotLight) == DrawItemState.HotLight)
                {
                    e.DrawBackground();
                }
                else
                {
                    Brush backgroundBrush = new SolidBrush(this.DropDownBackColor);
                    e.Graphics.FillRectangle(backgroundBrush, e.Bounds);
                    backgroundBrush.Dispose();
                }
            }
            else
                e.DrawBackground();

            itemString = Items[e.Index].ToString();
            // The split falls after the space before the dash: for "Clip - 01", IndexOf gives 4
            // and subStrPos 5, so "Clip " is drawn in the control font and "- 01" in the regular
            // style of that font. Text without " - " is drawn whole in the control font.
            subStrPos = itemString.IndexOf(" - ") + 1;

            if (itemString.IndexOf(" - ") < 0)
            {
                SizeF size = e.Graphics.MeasureString(itemString, this.Font);

                // Text is always black, even on a highlighted row.
                e.Graphics.DrawString(itemString,
                this.Font,
                Brushes.Black,
                new RectangleF(e.Bounds.X,
                                e.Bounds.Y,
                                size.Width,
                                e.Bounds.Height));
            }
            else
            {
                string firstPart = itemString.Substring(0, subStrPos);
                string secondPart = itemString.Substring(subStrPos);
                // FontR is created on each draw and disposed at the end of this branch.
                Font FontR = new Font(this.Font, FontStyle.Regular);

                SizeF textSize = e.Graphics.MeasureString(firstPart, this.Font);

                e.Graphics.DrawString(firstPart,
                    this.Font,
                    Brushes.Black,
                    new RectangleF(e.Bounds.X,
                                    e.Bounds.Y,
                                    textSize.Width,
                                    e.Bounds.Height));

                SizeF sizeR = e.Graphics.MeasureString(secondPart, FontR);

                // The second part starts where the first part's measured width ends.
                e.Graphics.DrawString(secondPart,
                    FontR,
                    Brushes.Black,
                    new RectangleF(e.Bounds.X + textSize.Width,
                                    e.Bounds.Y,
                                    textSize.Width + sizeR.Width,
                                    e.Bounds.Height));
                FontR.Dispose();
            }

            if ((e.State & DrawItemState.Focus) == DrawItemState.Focus)
            {
                e.DrawFocusRectangle();
            }

            // Each list row gets a left and a right edge; the first row also gets a top edge and
            // the last row a bottom edge, so together they outline the whole list.
            if ((e.State & DrawItemState.ComboBoxEdit) != DrawItemState.ComboBoxEdit)
            {
                Pen borderPen = new Pen(this.DropDownBorderColor);
                Point startPoint;
                Point endPoint;

                if (e.Index == 0)
                {
                    startPoint = new Point(e.Bounds.Left, e.Bounds.Top);
                    endPoint = new Point(e.Bounds.Left + e.Bounds.Width - 1, e.Bounds.Top);
                    e.Graphics.DrawLine(borderPen, startPoint, endPoint);
                }

                startPoint = new Point(e.Bounds.Left, e.Bounds.Top);
                endPoint = new Point(e.Bounds.Left, e.Bounds.Top + e.Bounds.Height - 1);
                e.Graphics.DrawLine(borderPen, startPoint, endPoint);

                startPoint = new Point(e.Bounds.Left + e.Bounds.Width - 1, e.Bounds.Top);
                endPoint = new Point(e.Bounds.Left + e.Bounds.Width - 1, e.Bounds.Top + e.Bounds.Height - 1);
                e.Graphics.DrawLine(borderPen, startPoint, endPoint);

                if (e.Index == this.Items.Count - 1)
                {
                    startPoint = new Point(e.Bounds.Left, e.Bounds.Top + e.Bounds.Height - 1);
                    endPoint = new Point(e.Bounds.Left + e.Bounds.Width - 1, e.Bounds.Top + e.Bounds.Height - 1);
                    e.Graphics.DrawLine(borderPen, startPoint, endPoint);
                }
                borderPen.Dispose();
            }
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // Setting SuppressKeyPress also marks the key as handled, so the key is not passed on
            // to the native combo box; KeyDown subscribers are still called by base.OnKeyDown.
            e.SuppressKeyPress = true;
            base.OnKeyDown(e);
        }
        
        /// <summary>
        /// Makes the combo a drop-down list whose edit portion cannot be typed into.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.DropDownStyle = ComboBoxStyle.DropDownList;

            this.ResumeLayout(false);
        }

    }
}
