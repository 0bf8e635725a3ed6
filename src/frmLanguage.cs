using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// The languages the program has texts for (only the neutral English texts ship) and the
    /// applying of the chosen one; the main window's Language menu lists them.
    /// </summary>
    public partial class frmLanguage : CustomForm
    {
        public static List<string> LangCodes = new List<string>() { "en-US" };
        public static List<string> LangDesc = new List<string>() { "English" };
        public static List<System.Drawing.Image> LangImg = new List<System.Drawing.Image>() { new System.Drawing.Bitmap(16, 11) };

        /// <summary>
        /// Applies Settings.Language to the texts and to number and date formats; an empty setting
        /// keeps the system's language.
        /// </summary>
        public static void SetLanguage()
        {
            if (Properties.Settings.Default.Language == string.Empty) return;

            CultureInfo culture = new CultureInfo(Properties.Settings.Default.Language);
            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
            ResTranslate.Culture = culture;
        }
    }
}
