/*
 * Module holds the program's shared static state and helper calls. It stores the command line, the
 * application names, the list of temporary files that MiscHelper's exit handler deletes, and the
 * media patterns used by the open-file filter and the video check. Message boxes run through
 * TranslateHelper, and errors also go through frmLog. The decimal helpers convert numbers to and
 * from text with '.' as the decimal point whatever the user's culture is.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public static class Module
    {
        /// <summary>
        /// Main stores its arguments here before the first window opens, so the field stays null
        /// until then.
        /// </summary>
        public static string[] args = null;

        public static string ApplicationName = "Audio Cutter Joiner Editor";
        public static string ApplicationTitle = "Audio Cutter Joiner Editor";
        public static string ShortApplicationTitle = "Audio Cutter";
        public static string ShortAppName = "AudioCutter";

        public static string HelpURL = "https://vendor.example/help/audio-cutter.html";
        public static string BuyURL = "https://vendor.example/buy/audio-cutter.html";

        /// <summary>
        /// Files that the program made; they are deleted when the last main window closes.
        /// </summary>
        public static List<string> GeneratedTemporaryFiles = new List<string>();

        /// <summary>
        /// The program's folder of the user's application data, ending with a separator.
        /// </summary>
        public static string AppDataDirectory
        {
            get
            {
                // The separator is a hard-coded backslash, and the result ends with one, so
                // callers can append a file name directly, as in "<ApplicationData>\Audio
                // Cutter\".
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + ShortApplicationTitle + "\\";
            }
        }

        /// <summary>
        /// Every entry has the form "*.ext;", including the last one, and the same string serves as
        /// both the label text and the pattern in OpenFilesFilter.
        /// </summary>
        public static string AcceptableMediaInputPattern = "*.mp3;*.wav;*.wma;*.ogg;*.oga;*.opus;*.flac;*.m4a;*.m4b;*.aac;*.ac3;*.aif;*.aiff;*.amr;*.ape;*.au;*.mka;*.mp2;*.mpc;*.ra;*.wv;*.mp4;*.m4v;*.avi;*.mkv;*.mov;*.wmv;*.flv;*.webm;*.mpg;*.mpeg;*.3gp;*.vob;*.ts;";

        /// <summary>
        /// This is the video-only subset in the same "*.ext;" form, which IsVideoInput searches.
        /// </summary>
        private static string VideoInputPattern = "*.mp4;*.m4v;*.avi;*.mkv;*.mov;*.wmv;*.flv;*.webm;*.mpg;*.mpeg;*.3gp;*.vob;*.ts;";

        public static string OpenFilesFilter
        {
            get
            {
                // The result has the form "label|pattern|label|pattern"; only the labels are
                // translated, never the patterns.
                return TranslateHelper.Translate("Audio and Video Files") + " (" + AcceptableMediaInputPattern + ")|" + AcceptableMediaInputPattern + "|" + TranslateHelper.Translate("All Files") + " (*.*)|*.*";
            }
        }

        public static bool IsVideoInput(string filepath)
        {
            // Wrapping the extension in "*" and ";" stops partial hits. For "C:\a\Clip.MP4" the
            // search is for "*.mp4;", which is found, so the result is true. A file with no
            // extension searches for "*;", which is not found, so the result is false.
            return VideoInputPattern.IndexOf("*" + Path.GetExtension(filepath).ToLower() + ";") >= 0;
        }

        public static bool IsWindows64Bit
        {
            get { return Environment.Is64BitOperatingSystem; }
        }

        public static bool IsDebugMode
        {
            get { return System.Diagnostics.Debugger.IsAttached; }
        }

        /// <summary>
        /// Disposes every child of parent, which also takes each off it, before the parent is
        /// filled anew.
        /// </summary>
        public static void DisposeControls(Control parent)
        {
            // The loop runs backwards because disposing a child removes it from Controls, and a
            // forward index would then skip every other control.
            for (int i = parent.Controls.Count - 1; i >= 0; i--) parent.Controls[i].Dispose();
        }

        public static void ShowMessage(string msg)
        {
            // Only the text is translated; the caption stays ApplicationTitle.
            MessageBox.Show(TranslateHelper.Translate(msg), ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowError(Exception ex)
        {
            ShowError("Error", ex);
        }

        public static void ShowError(string msg, Exception ex)
        {
            // The log receives the full exception text, while the box shows only the translated
            // msg followed by ex.Message.
            frmLog.WriteToLog(msg + " " + ex.ToString(), true);
            MessageBox.Show(TranslateHelper.Translate(msg) + "\n\n" + ex.Message, ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowQuestionDialog(string msg, string caption)
        {
            // Button2 (No) is the default, so pressing Enter declines; msg is shown as given,
            // untranslated.
            return MessageBox.Show(msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }

        public static DialogResult ShowQuestionDialogYesFocus(string msg, string caption)
        {
            return MessageBox.Show(msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ShowQuestionDialogWithCancelYesFocus(string msg, string caption)
        {
            return MessageBox.Show(msg, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// The text goes into FFmpeg arguments, so the decimal point is always '.'.
        /// </summary>
        public static string DecimalToString(decimal d)
        {
            return d.ToString(CultureInfo.InvariantCulture);
        }

        public static string DecimalToString(decimal d, int decimals)
        {
            // Math.Round on decimal rounds half to even, so 2.345 at 2 places gives "2.34" and
            // 2.355 gives "2.36".
            return Math.Round(d, decimals).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads "44100", "0.5", "0,5" or "128K" (K stands for thousand).
        /// </summary>
        public static decimal StringToDecimal(string str)
        {
            // A comma is read only as a decimal point, so "1,000.5" becomes "1.000.5" and
            // decimal.Parse throws FormatException. A null str throws at Trim.
            str = str.Trim().Replace(",", ".");
            decimal mult = 1;
            if (str.EndsWith("k") || str.EndsWith("K"))
            {
                // "128K" becomes 128 times 1000, giving 128000; an empty string or a bare "K"
                // makes Parse throw.
                mult = 1000;
                str = str.Substring(0, str.Length - 1);
            }
            return decimal.Parse(str, CultureInfo.InvariantCulture) * mult;
        }
    }
}
