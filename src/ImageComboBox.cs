/*
 * A drop-down list whose items are drawn by hand, with an optional icon from an ImageList shown
 * before their text. ComboBoxExItem carries each item's text and image index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    internal class ImageComboBox : ComboBox
    {
        private ImageList imageList;

        public ImageList ImageList
        {
            get { return imageList; }
            set { imageList = value; }
        }

        public ImageComboBox()
            : base()
        {
            // Owner drawing with a fixed height makes the control call OnDrawItem for each item,
            // and the list style keeps the text from being edited.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override void OnDrawItem(DrawItemEventArgs ea)
        {
            ea.DrawBackground();
            ea.DrawFocusRectangle();

            ComboBoxExItem item;
            // ImageList must be assigned before any item is drawn, since its size is read outside
            // the try block.
            Size imageSize = imageList.ImageSize;
            Rectangle bounds = ea.Bounds;

            SolidBrush brush = new SolidBrush(ea.ForeColor);
            try
            {
                // Items that are not ComboBoxExItem fail this cast and fall to the catch, which
                // draws their ToString text. Index -1, the closed box with nothing selected, draws
                // the control's Text.
                item = (ComboBoxExItem)Items[ea.Index];

                if (item.ImageIndex != -1)
                {
                    imageList.Draw(ea.Graphics, bounds.Left, bounds.Top, item.ImageIndex);
                    // The text starts after the image width so it does not overlap the icon.
                    ea.Graphics.DrawString(item.Text, ea.Font, brush,
                        bounds.Left + imageSize.Width, bounds.Top);
                }
                else
                {
                    ea.Graphics.DrawString(item.Text, ea.Font, brush,
                        bounds.Left, bounds.Top);
                }
            }
            catch
            {
                if (ea.Index != -1)
                {
                    ea.Graphics.DrawString(Items[ea.Index].ToString(), ea.Font, brush,
                        bounds.Left, bounds.Top);
                }
                else
                {
                    ea.Graphics.DrawString(this.Text, ea.Font, brush,
                        bounds.Left, bounds.Top);
                }
            }

            brush.Dispose();
            base.OnDrawItem(ea); // Raise the DrawItem Event
        }
    }

    internal class ComboBoxExItem
    {
        private string _text;
        private int _imageIndex;

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public int ImageIndex
        {
            get { return _imageIndex; }
            set { _imageIndex = value; }
        }

        public ComboBoxExItem()
            : this("")
        {
        }

        public ComboBoxExItem(string text)
            : this(text, -1)
        {
        }

        public ComboBoxExItem(string text, int imageIndex)
        {
            _text = text;
            _imageIndex = imageIndex;
        }

        /// <summary>
        /// Returning the text lets the fallback drawing show the item's caption.
        /// </summary>
        public override string ToString()
        {
            return _text;
        }
    }
}
