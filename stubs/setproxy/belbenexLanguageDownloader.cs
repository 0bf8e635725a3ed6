// Stand-in for the maker's helper belbenexLanguageDownloader.exe, which Help > Set Update Proxy
// runs from the program folder with -setproxy: asks for the proxy (host:port, empty for none)
// that the version check goes through and keeps it in proxy.txt in the program's application
// data folder. Exits with 1 when it could not. The build compiles it with mcs into the output folder.
using System;
using System.IO;
using System.Windows.Forms;

static class SetProxy
{
    [STAThread]
    static int Main(string[] args)
    {
        if (args.Length == 0 || args[0] != "-setproxy") return 1;
        string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Audio Cutter", "proxy.txt");
        Form frm = new Form() { Text = "Update Proxy (host:port)", ClientSize = new System.Drawing.Size(320, 70), FormBorderStyle = FormBorderStyle.FixedDialog };
        TextBox txt = new TextBox() { Left = 10, Top = 10, Width = 300, Text = File.Exists(file) ? File.ReadAllText(file) : "" };
        Button ok = new Button() { Left = 225, Top = 38, Text = "OK", DialogResult = DialogResult.OK };
        frm.Controls.AddRange(new Control[] { txt, ok });
        frm.AcceptButton = ok;
        if (frm.ShowDialog() != DialogResult.OK) return 0;
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            if (txt.Text.Trim() == "") File.Delete(file); else File.WriteAllText(file, txt.Text.Trim());
            return 0;
        }
        catch
        {
            return 1;
        }
    }
}
