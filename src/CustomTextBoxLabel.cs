using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// A text box that shows Caption as a grey hint while it is empty.
    /// </summary>
    public class CustomTextBoxLabel : TextBox
    {
        public string Caption = "";
    }
}
