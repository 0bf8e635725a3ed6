// Plain stand-in for the maker's DownloadSoftwareToolStripMenuItem (its menu of the maker's other
// programs, served by the maker's site): an empty menu item, so the main window's menu builds.
using System.Windows.Forms;

namespace com.softpcapps.download_software
{
    public class DownloadSoftwareToolStripMenuItem : ToolStripMenuItem
    {
    }
}
