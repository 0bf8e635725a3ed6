using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// A box for a time "HH:mm:ss.fff", with the conversions between such texts and milliseconds.
    /// </summary>
    public partial class TimeUpDownControl : UserControl
    {
        public TimeTextBox txtBox;

        /// <summary>
        /// The last text that was a valid time; an invalid entry goes back to it.
        /// </summary>
        public string LastAcceptedValue = "00:00:00.000";

        public TimeUpDownControl()
        {
            txtBox = new TimeTextBox() { Dock = DockStyle.Fill, Text = LastAcceptedValue };
            txtBox.Validating += txtBox_Validating;
            Controls.Add(txtBox);
            Height = txtBox.PreferredHeight;
        }

        private void txtBox_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                StringToMsecs(txtBox.Text);
                LastAcceptedValue = txtBox.Text;
            }
            catch
            {
                txtBox.Text = LastAcceptedValue;
            }
        }

        /// <summary>
        /// While the box's KeyPress handlers run, its text is as it was before the key: it may be
        /// no time yet (the last valid one is read instead), and it is not rewritten under the typing.
        /// </summary>
        [Browsable(true)]
        public override string Text
        {
            get
            {
                try
                {
                    StringToMsecs(txtBox.Text);
                    return txtBox.Text;
                }
                catch
                {
                    return LastAcceptedValue;
                }
            }
            set
            {
                if (!txtBox.InKeyPress)
                    txtBox.Text = value;
            }
        }

        public class TimeTextBox : TextBox
        {
            public bool InKeyPress;

            protected override void OnKeyPress(KeyPressEventArgs e)
            {
                InKeyPress = true;
                base.OnKeyPress(e);
                InKeyPress = false;
            }
        }

        public TimeSpan Time
        {
            get { return TimeSpan.FromMilliseconds(MSecsValue); }
            set { Text = MsecsToString((int)value.TotalMilliseconds); LastAcceptedValue = Text; }
        }

        public int MSecsValue
        {
            get { return StringToMsecs(Text); }
        }

        /// <summary>
        /// 205470 gives "00:03:25.470".
        /// </summary>
        public static string MsecsToString(int msecs)
        {
            return FFMPEGInfo.TimeMsecsToString(msecs);
        }

        public static string MsecsToStringDuration(int msecs)
        {
            return MsecsToString(msecs);
        }

        /// <summary>
        /// "HH:mm:ss.ff", for FFmpeg's -ss and -t.
        /// </summary>
        public static string MsecsToString2DecimalPlaces(int msecs)
        {
            return MsecsToString(msecs).Substring(0, 11);
        }

        /// <summary>
        /// "mm:ss".
        /// </summary>
        public static string MsecsToStringShort(int msecs)
        {
            return MsecsToString(msecs).Substring(3, 5);
        }

        /// <summary>
        /// Plain seconds with a '.' ("1.5" for 1500).
        /// </summary>
        public static string MsecsToSecsString(int msecs)
        {
            return (msecs / 1000m).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Seconds as FFmpeg prints them ("12.3456") to milliseconds.
        /// </summary>
        public static int StringSecsToMsecs(string secs)
        {
            return (int)Math.Round(decimal.Parse(secs.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture) * 1000);
        }

        /// <summary>
        /// Reads "HH:mm:ss.fff", FFmpeg's "HH:mm:ss.ff" and MPlayer's "(mm:ss.f)" or "(ss.f)": the
        /// fraction is a fraction of a second, so ".47" is 470 ms.
        /// </summary>
        public static int StringToMsecs(string str)
        {
            string[] parts = str.Trim().Trim('(', ')').Replace(',', '.').Split(':');
            decimal secs = 0;
            for (int i = 0; i < parts.Length; i++)
            {
                secs = secs * 60 + decimal.Parse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            return (int)Math.Round(secs * 1000);
        }
    }
}
