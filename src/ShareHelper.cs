using System;
using System.Diagnostics;
using System.Web;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Opens the share page of a social site, or a new e-mail, carrying the program's name and
    /// address.
    /// </summary>
    public class ShareHelper
    {
        public static string ProgramURL = "https://vendor.example/audio-cutter.html";

        /// <summary>
        /// Opens the address (or a file) with the system's handler. Mono finds xdg-open for an address
        /// but does not start it, and tries to run a file itself (Win32Exception), so there xdg-open
        /// is started by name.
        /// </summary>
        public static void Open(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (System.ComponentModel.Win32Exception) when (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", "\"" + url + "\"");
            }
        }

        public static void ShareFacebook()
        {
            Open("https://www.facebook.com/sharer/sharer.php?u=" + HttpUtility.UrlEncode(ProgramURL));
        }

        public static void ShareTwitter()
        {
            Open("https://twitter.com/intent/tweet?text=" + HttpUtility.UrlEncode(Module.ApplicationTitle) + "&url=" + HttpUtility.UrlEncode(ProgramURL));
        }

        public static void ShareGooglePlus()
        {
            Open("https://plus.google.com/share?url=" + HttpUtility.UrlEncode(ProgramURL));
        }

        public static void ShareLinkedIn()
        {
            Open("https://www.linkedin.com/shareArticle?mini=true&url=" + HttpUtility.UrlEncode(ProgramURL) + "&title=" + HttpUtility.UrlEncode(Module.ApplicationTitle));
        }

        /// <summary>
        /// A mailto: address; spaces are written as %20, as mail programs expect.
        /// </summary>
        public static void ShareEmail()
        {
            Open("mailto:?subject=" + Uri.EscapeDataString(Module.ApplicationTitle) + "&body=" + Uri.EscapeDataString(ProgramURL));
        }
    }
}
