/*
 * Holds a single process-wide static flag, RenMove, which starts false.
 */
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public class SettingsHelper
    {
        public static bool RenMove = false;
    }
}
