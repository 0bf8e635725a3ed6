using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Base of every form of the program.
    /// </summary>
    public class CustomForm : Form
    {
    }
}
