using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace SimpleMP3Cutter.Tests
{
    public class MiscTests
    {
        [Fact]
        public void ShareTwitterOpensTheTweetAddressWithTheProgramsName()
        {
            string log = Path.Combine(TestApp.TempDir, "xdg-open.log");
            File.Delete(log);
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);
            ShareHelper.ShareTwitter();
            for (int i = 0; i < 100 && !File.Exists(log); i++) Thread.Sleep(50);
            Assert.StartsWith("https://twitter.com/intent/tweet?text=Audio+Cutter+Joiner+Editor&url=https%3a%2f%2fvendor.example", File.ReadAllText(log));
        }

        [Fact]
        public void VersionCheckSaysLatestVersionAndDoesNotAskAgainWithinTheWeek()
        {
            TestApp.StartMessageCloser();
            TestApp.Messages.Clear();
            File.Delete(Module.AppDataDirectory + "lastversioncheck.txt");
            using (Process server = Process.Start(new ProcessStartInfo("python3", "../../../../stubs/version-server.py") { UseShellExecute = false }))
            {
                try
                {
                    Thread.Sleep(1000);
                    UpdateHelper.InitializeCheckVersionWeek();
                    UpdateHelper.InitializeCheckVersionWeek();
                }
                finally
                {
                    server.Kill();
                }
            }
            Assert.Equal(new[] { "This is the latest version !" }, TestApp.Messages);
        }

        [Fact]
        public void LicenceKeyDialogRefusesAKey()
        {
            TestApp.StartMessageCloser();
            TestApp.Messages.Clear();
            frmAdeia frm = new frmAdeia();
            frm.Show();
            frm.txtKey.Text = "ABCDE-12345-FGHIJ";
            frm.btnOK.PerformClick();
            Assert.Contains(TestApp.Messages, m => m.Contains("Invalid License Key !"));
            Assert.NotEqual(System.Windows.Forms.DialogResult.OK, frm.DialogResult);
            Assert.Equal("", frmAbout.LDT);
            frm.Dispose();
        }

        [Fact]
        public void SetLanguageAppliesTheSavedCulture()
        {
            string saved = Properties.Settings.Default.Language;
            Properties.Settings.Default.Language = frmLanguage.LangCodes[0];
            frmLanguage.SetLanguage();
            Properties.Settings.Default.Language = saved;
            Assert.Equal("en-US", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("en-US", ResTranslate.Culture.Name);
        }

        [Fact]
        public void MPlayerStatusTimesReadAsMilliseconds()
        {
            Assert.Equal(1000, TimeUpDownControl.StringToMsecs("01.0"));
            Assert.Equal(212000, TimeUpDownControl.StringToMsecs("03:32.0"));
            Assert.Equal(3725300, TimeUpDownControl.StringToMsecs("1:02:05.3"));
        }
    }
}
