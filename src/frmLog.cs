using System;
using System.Text;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Keeps what the program writes to its log (when the WriteToLog setting is on) and shows it.
    /// </summary>
    public partial class frmLog : CustomForm
    {
        private static StringBuilder Log = new StringBuilder();

        public static void WriteToLog(string str)
        {
            WriteToLog(str, false);
        }

        /// <summary>
        /// Called from the threads that read process output too; a null line writes nothing. A
        /// line marked important is stamped with the time.
        /// </summary>
        public static void WriteToLog(string str, bool important)
        {
            if (str == null || !Properties.Settings.Default.WriteToLog) return;

            lock (Log)
            {
                if (important)
                    Log.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " ");
                Log.Append(str + Environment.NewLine);
            }
        }

        public static string LogText
        {
            get
            {
                lock (Log) return Log.ToString();
            }
        }

        public TextBox txtLog;
        private Button btnClose;

        public frmLog()
        {
            txtLog = new TextBox() { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
            btnClose = new Button() { Text = TranslateHelper.Translate("Close"), Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(txtLog);
            Controls.Add(btnClose);
            AcceptButton = btnClose;
            Text = TranslateHelper.Translate("Log");
            Width = 700;
            Height = 500;
            StartPosition = FormStartPosition.CenterParent;
            txtLog.Text = LogText;
        }
    }
}
