/*
 * A date-time picker that switches to a custom display format when constructed and otherwise
 * paints like the base control.
 */
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    class CustomDateTimePicker : DateTimePicker
    {
        public CustomDateTimePicker() : base()
        {
            this.Format = DateTimePickerFormat.Custom;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
    }
}
