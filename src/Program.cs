using System;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SimpleMP3Cutter.Tests")]
[assembly: System.Reflection.AssemblyVersion("1.0.0.0")]

namespace SimpleMP3Cutter
{
    static class Program
    {
        /// <summary>
        /// Keeps the command line for the first window (it opens args[0]) and applies the saved
        /// language. The message loop runs until the last main window ends the process.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Module.args = args;
            frmLanguage.SetLanguage();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            new frmMain().Show();
            Application.Run();
        }
    }
}
