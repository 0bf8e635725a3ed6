/*
 * Drives assorted features of the program in-process: sharing, the weekly version check, the
 * licence-key and consent dialogs, language, CD import, printing and time parsing. Message boxes
 * are captured into TestApp.Messages and dismissed by TestApp.StartMessageCloser, so a test that
 * looks for a message clears the list and starts the closer before the code that shows it. Private
 * handlers are reached through reflection. A handler that opens a modal dialog does not return
 * until that dialog closes, so a WinForms timer, whose Tick runs inside the dialog's message loop,
 * fills in and confirms the dialog.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Drawing.Printing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SimpleMP3Cutter.Tests
{
    public class MiscTests
    {
        [Fact]
        public void ShareTwitterOpensTheTweetAddressWithTheProgramsName()
        {
            // TestApp.Opened runs the action and returns the address the program tried to open;
            // only the prefix is compared, so anything appended after it may vary.
            Assert.StartsWith("https://twitter.com/intent/tweet?text=Audio+Cutter+Joiner+Editor&url=https%3a%2f%2fvendor.example", TestApp.Opened(ShareHelper.ShareTwitter));
        }

        /// <summary>
        /// Checks for a new version as many times as asked, against the version server's stand-in,
        /// which answers the latest version given.
        /// </summary>
        static void CheckVersion(string latest, int times)
        {
            // Started first so that the "latest version" box or the download question cannot block
            // the check.
            TestApp.StartMessageCloser();
            // Without the record of the last check, the first call really asks the server; each
            // later call within the week then finds that record and skips the check.
            File.Delete(Module.AppDataDirectory + "lastversioncheck.txt");
            // The script path is relative to the test output folder, four levels up.
            // UseShellExecute = false makes python3 start directly and keeps a Process whose Kill
            // can end it.
            using (Process server = Process.Start(new ProcessStartInfo("python3", "../../../../stubs/version-server.py " + latest) { UseShellExecute = false }))
            {
                try
                {
                    // Gives the server a second to start listening before the first request; a
                    // slower start makes the check fail.
                    Thread.Sleep(1000);
                    for (int i = 0; i < times; i++) UpdateHelper.InitializeCheckVersionWeek();
                }
                finally
                {
                    // In finally, so the server process is ended even when a check throws.
                    server.Kill();
                }
            }
        }

        [Fact]
        public void VersionCheckSaysLatestVersionAndDoesNotAskAgainWithinTheWeek()
        {
            TestApp.Messages.Clear();
            // Two calls but one expected message: the second call falls within the week and shows
            // nothing.
            CheckVersion("1.0.0.0", 2);
            Assert.Equal(new[] { "This is the latest version !" }, TestApp.Messages);
        }

        [Fact]
        public void NewVersionAnsweredYesOpensTheDownloadPage()
        {
            // The captured question box returns this answer, here Yes to the download offer. It is
            // cleared afterwards so later tests get the default answer.
            TestApp.Answer = "Yes";
            Assert.Equal(UpdateHelper.DownloadURL, TestApp.Opened(() => CheckVersion("99.0.0.0", 1)));
            TestApp.Answer = null;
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
            // A refused key keeps the dialog open, so its result is not OK.
            Assert.NotEqual(DialogResult.OK, frm.DialogResult);
            Assert.Equal("", frmAbout.LDT);
            frm.Dispose();
        }

        [Fact]
        public void ConsentDialogAsksToOptOutOnlyWhenTheBoxIsUnticked()
        {
            TestApp.StartMessageCloser();
            TestApp.Messages.Clear();
            BrightData.Api api = new BrightData.Api();
            // The setter of ConsentChoice is not public, so reflection sets it to true, meaning
            // consent already given.
            typeof(BrightData.Api).GetProperty("ConsentChoice").SetValue(api, true);
            frmSettings f = new frmSettings(api);
            MethodInfo save = typeof(frmSettings).GetMethod("buttonOk_Click", BindingFlags.NonPublic | BindingFlags.Instance);
            // With the box ticked, matching the stored choice, saving asks nothing and closes with
            // OK.
            save.Invoke(f, new object[] { null, EventArgs.Empty });
            Assert.Empty(TestApp.Messages);
            Assert.Equal(DialogResult.OK, f.DialogResult);
            ((CheckBox)f.Controls["checkBox1"]).Checked = false;
            // Unticking the box makes the same save ask to opt out; Assert.Single also proves it
            // asked exactly once.
            save.Invoke(f, new object[] { null, EventArgs.Empty });
            Assert.Contains("opt out", Assert.Single(TestApp.Messages));
            f.Dispose();
        }

        [Fact]
        public void SetLanguageAppliesTheSavedCulture()
        {
            string saved = Properties.Settings.Default.Language;
            Properties.Settings.Default.Language = frmLanguage.LangCodes[0];
            frmLanguage.SetLanguage();
            // Restored before the assertions, so a failing assertion cannot leave the setting
            // changed.
            Properties.Settings.Default.Language = saved;
            // SetLanguage sets both the thread's UI culture and the culture of the translated
            // resources; the first language code must therefore be en-US.
            Assert.Equal("en-US", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("en-US", ResTranslate.Culture.Name);
        }

        [Fact]
        public void ImportCDInsertsTheTracksWithALabelEach()
        {
            // ReadTracks reads whatever folder cmbDrive names, so a folder holding 01.wav and
            // 02.wav is read as a disc of two tracks.
            string disc = Path.Combine(TestApp.TempDir, "disc");
            Directory.CreateDirectory(disc);
            TestApp.MakeTone("disc/01.wav", 1000);
            TestApp.MakeTone("disc/02.wav", 2000);
            frmMain frm = TestApp.NewMainWindow();
            // Polls every 100 ms for the import dialog, which tsiImportCD_Click shows modally.
            var answer = new System.Windows.Forms.Timer() { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                frmImportCD dlg = Application.OpenForms.OfType<frmImportCD>().FirstOrDefault();
                if (dlg == null) return;
                // Stopped first, so the dialog is filled in and confirmed only once.
                answer.Stop();
                dlg.cmbDrive.Text = disc;
                dlg.ReadTracks();
                dlg.btnOK.PerformClick();
            };
            answer.Start();
            typeof(frmMain).GetMethod("tsiImportCD_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, null });
            // Each label ends one millisecond before the next starts: track 2 of 2000 ms starts at
            // 1000 and ends at 1000 + 2000 - 1 = 2999.
            Assert.Equal(new[] { "Track 1 0-999", "Track 2 1000-2999" }, frm.WaveViewer.lstLabels.Select(l => l.txtLabel.Text + " " + l.StartMsecs + "-" + l.EndMsecs));
            frm.Dispose();
        }

        [Fact]
        public void ImportCDFromAnEmptyDriveFindsNoTracksAndChoosesNone()
        {
            TestApp.StartMessageCloser();
            TestApp.Messages.Clear();
            frmImportCD dlg = new frmImportCD();
            dlg.cmbDrive.Text = Directory.CreateDirectory(Path.Combine(TestApp.TempDir, "nodisc")).FullName;
            dlg.ReadTracks();
            dlg.btnOK.PerformClick();
            Assert.Contains(TestApp.Messages, m => m.StartsWith("No tracks were found !"));
            Assert.Empty(dlg.SelectedImportCDArgs.Indexes);
            // Choosing no track must not start the ripper's psMPlayer process.
            Assert.Null(frmMain.ripper.psMPlayer);
        }

        [Fact]
        public void PrintWholeClipGivesPagesUntilTheWaveformEnds()
        {
            frmMain frm = TestApp.NewMainWindow();
            frm.AddFile(TestApp.MakeTone("print.wav", 20000));
            // printDocument is a private field, so reflection fetches it.
            PrintDocument doc = (PrintDocument)typeof(frmMain).GetField("printDocument", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
            // PreviewPrintController renders the pages in memory, so no printer is used.
            PreviewPrintController preview = new PreviewPrintController();
            doc.PrintController = preview;
            frmPrintSelect.PrintWholeClip = true;
            doc.Print();
            int pages = preview.GetPreviewPageInfo().Length;
            Assert.True(pages > 1);
            // PrintPage ends one past the last page printed: after 3 pages it reads 4.
            Assert.Equal(pages + 1, frm.WaveViewer.PrintPage);
            // The whole clip was printed, so the last x reached is the full waveform width.
            Assert.Equal(frm.WaveViewer.WaveWidth, frm.WaveViewer.PrintLastX);
            frm.Dispose();
        }

        [Fact]
        public void PrintAndPrintPreviewEachWorkAfterTheOther()
        {
            frmMain frm = TestApp.NewMainWindow();
            frm.AddFile(TestApp.MakeTone("print.wav", 5000));
            // Each finished print job is confirmed by a new file appearing in the PDF folder under
            // the user profile.
            string pdfs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            int previewPages = -1;
            // Presses OK on the Print / Print Setup dialogs; reads the preview's pages and closes it.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer() { Interval = 500 };
            t.Tick += (s, e) =>
            {
                // ToList takes a copy, because closing a form changes Application.OpenForms during
                // the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    if (f is PrintPreviewDialog p)
                    {
                        // Its pages are made when it is first painted.
                        Array pages = (Array)typeof(PrintPreviewControl).GetField("page_infos", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p.PrintPreviewControl);
                        // page_infos stays null until the preview is painted, so a later tick
                        // tries again.
                        if (pages == null) continue;
                        previewPages = pages.Length;
                        p.Close();
                    }
                    else
                        f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }
            };
            t.Start();
            int Printed(int atLeast)
            {
                // Waits up to 100 × 100 ms = 10 s for the folder to hold at least atLeast files; a
                // missing folder counts as 0.
                for (int i = 0; i < 100 && (Directory.Exists(pdfs) ? Directory.GetFiles(pdfs).Length : 0) < atLeast; i++) Thread.Sleep(100);
                return Directory.Exists(pdfs) ? Directory.GetFiles(pdfs).Length : 0;
            }
            Action<string> menu = name => typeof(frmMain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, null });
            // With atLeast 0 the wait ends at once and gives the current count.
            int before = Printed(0);
            menu("tsiPrint_Click");
            Assert.Equal(before + 1, Printed(before + 1));
            menu("tsiPrintPreview_Click");
            // The timer has already read and closed the preview, since the handler returns only
            // after it closes.
            Assert.True(previewPages > 0);
            menu("tsiPrint_Click");
            Assert.Equal(before + 2, Printed(before + 2));
            t.Stop();
            frm.Dispose();
        }

        [Fact]
        public void MPlayerStatusTimesReadAsMilliseconds()
        {
            // Minutes and hours are optional: "03:32.0" is 3 × 60000 + 32000 = 212000, and
            // "1:02:05.3" is 3600000 + 120000 + 5000 + 300 = 3725300.
            Assert.Equal(1000, TimeUpDownControl.StringToMsecs("01.0"));
            Assert.Equal(212000, TimeUpDownControl.StringToMsecs("03:32.0"));
            Assert.Equal(3725300, TimeUpDownControl.StringToMsecs("1:02:05.3"));
        }
    }
}
