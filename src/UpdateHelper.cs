using System;
using System.IO;
using System.Net;
using System.Web;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Asks the maker's version server for the latest version of the program, at most once a week.
    /// </summary>
    public class UpdateHelper
    {
        /// <summary>
        /// The version server answers the latest released version ("1.2.0.0") of the program named
        /// in the query.
        /// </summary>
        public static string VersionURL = "http://localhost:8765/version?app=";
        public static string DownloadURL = "https://vendor.example/download/audio-cutter.html";

        /// <summary>
        /// The time of the last check is that of this file in the application data folder. The
        /// update proxy, if one is set (Help > Set Update Proxy), is in proxy.txt beside it.
        /// </summary>
        private static string LastCheckFile
        {
            get { return Module.AppDataDirectory + "lastversioncheck.txt"; }
        }

        /// <summary>
        /// Checks unless a check was made in the last seven days, then says that this is the latest
        /// version or offers the new one. A failed check is logged and tried again at the next start.
        /// </summary>
        public static void InitializeCheckVersionWeek()
        {
            try
            {
                if (File.Exists(LastCheckFile) && DateTime.Now < File.GetLastWriteTime(LastCheckFile).AddDays(7))
                {
                    return;
                }
                CheckVersionResult res = CheckVersion();
                Directory.CreateDirectory(Module.AppDataDirectory);
                File.WriteAllText(LastCheckFile, DateTime.Now.ToString("s"));

                if (!res.NewVersionReleased)
                {
                    Module.ShowMessage(res.OutputMessage);
                }
                else if (Module.ShowQuestionDialogYesFocus(res.OutputMessage, TranslateHelper.Translate("Download new version ?")) == DialogResult.Yes)
                {
                    ShareHelper.Open(DownloadURL);
                }
            }
            catch (Exception ex)
            {
                frmLog.WriteToLog("Could not check for a new version: " + ex.Message, true);
            }
        }

        public static CheckVersionResult CheckVersion()
        {
            CheckVersionResult res = new CheckVersionResult();
            using (WebClient wc = new WebClient())
            {
                string proxyfile = Module.AppDataDirectory + "proxy.txt";
                if (File.Exists(proxyfile))
                {
                    wc.Proxy = new WebProxy(File.ReadAllText(proxyfile).Trim());
                }
                Version latest = new Version(wc.DownloadString(VersionURL + HttpUtility.UrlEncode(Module.ShortAppName)).Trim());
                res.NewVersionReleased = latest > typeof(UpdateHelper).Assembly.GetName().Version;
            }
            res.OutputMessage = TranslateHelper.Translate(res.NewVersionReleased ? "A new version has been released. Would you like to download it now ?" : "This is the latest version !");
            return res;
        }
    }
}
