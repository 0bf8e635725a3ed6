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

        public static void ShareFacebook()
        {
            Process.Start("https://www.facebook.com/sharer/sharer.php?u=" + HttpUtility.UrlEncode(ProgramURL));
        }

        public static void ShareTwitter()
        {
            Process.Start("https://twitter.com/intent/tweet?text=" + HttpUtility.UrlEncode(Module.ApplicationTitle) + "&url=" + HttpUtility.UrlEncode(ProgramURL));
        }

        public static void ShareGooglePlus()
        {
            Process.Start("https://plus.google.com/share?url=" + HttpUtility.UrlEncode(ProgramURL));
        }

        public static void ShareLinkedIn()
        {
            Process.Start("https://www.linkedin.com/shareArticle?mini=true&url=" + HttpUtility.UrlEncode(ProgramURL) + "&title=" + HttpUtility.UrlEncode(Module.ApplicationTitle));
        }

        /// <summary>
        /// A mailto: address; spaces are written as %20, as mail programs expect.
        /// </summary>
        public static void ShareEmail()
        {
            Process.Start("mailto:?subject=" + System.Uri.EscapeDataString(Module.ApplicationTitle) + "&body=" + System.Uri.EscapeDataString(ProgramURL));
        }
    }
}
