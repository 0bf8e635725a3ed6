using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SimpleMP3Cutter.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithMenusHintAndFreeTitle()
        {
            TestApp.Messages.Clear();
            frmMain frm = TestApp.NewMainWindow();
            Assert.EndsWith("FREE FOR PERSONAL USE ONLY - PLEASE DONATE !", frm.Text);
            MenuStrip menu = frm.Controls.OfType<MenuStrip>().First();
            Assert.Contains(menu.Items.Cast<ToolStripItem>(), i => i.Text.Replace("&", "") == "File");
            Assert.All(menu.Items.Cast<ToolStripItem>(), i => Assert.False(string.IsNullOrEmpty(i.Text)));
            Assert.Contains(frm.Controls.OfType<ToolStrip>(), t => t.Items.Count > 5);
            Assert.Empty(TestApp.Messages);
            frm.Dispose();
        }

        [Fact]
        public void LogViewerShowsWhatWasWrittenOnlyWithTheSettingOn()
        {
            Properties.Settings.Default.WriteToLog = false;
            frmLog.WriteToLog("not kept", true);
            Properties.Settings.Default.WriteToLog = true;
            frmLog.WriteToLog("Executing FFMPEG", true);
            frmLog.WriteToLog(null);
            Properties.Settings.Default.WriteToLog = false;
            string shown = new frmLog().txtLog.Text;
            Assert.Contains("Executing FFMPEG", shown);
            Assert.DoesNotContain("not kept", shown);
        }

        [Fact]
        public void ClosingTheLastWindowDeletesTheTemporaryFiles()
        {
            string tmp = Path.Combine(TestApp.TempDir, "generated.wav");
            File.WriteAllText(tmp, "x");
            Module.GeneratedTemporaryFiles.Add(tmp);
            MiscHelper.CurrentDomain_ProcessExit(null, null);
            Assert.False(File.Exists(tmp));
        }

        [Fact]
        public void TimeStringsRoundTripAsTheTimeBoxesUseThem()
        {
            Assert.Equal("00:03:25.470", TimeUpDownControl.MsecsToString(205470));
            Assert.Equal(205470, TimeUpDownControl.StringToMsecs("00:03:25.47"));
            Assert.Equal(205470, TimeUpDownControl.StringToMsecs("00:03:25.470"));
            Assert.Equal(61500, TimeUpDownControl.StringToMsecs("(01:01.5)"));
            Assert.Equal(1500, TimeUpDownControl.StringToMsecs("01.5"));
            Assert.Equal("1.5", TimeUpDownControl.MsecsToSecsString(1500));
            Assert.Equal(12346, TimeUpDownControl.StringSecsToMsecs("12.3456"));
        }

        [Fact]
        public void TimeBoxKeepsItsLastValidTimeAfterABadEntry()
        {
            TimeUpDownControl t = new TimeUpDownControl();
            t.Time = System.TimeSpan.FromMilliseconds(1500);
            t.Text = "not a time";
            t.txtBox.GetType().GetMethod("OnValidating", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(t.txtBox, new object[] { new System.ComponentModel.CancelEventArgs() });
            Assert.Equal(1500, t.MSecsValue);
        }

        [Fact]
        public void PlayPositionStaysInsideItsRangeAndDecimalsUseAPoint()
        {
            MsPositionControl p = new MsPositionControl() { Minimum = 0, Maximum = 1000 };
            p.Value = 5000;
            Assert.Equal(1000, p.Value);
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            Assert.Equal("0.5", Module.DecimalToString(0.5m));
            Assert.Equal(128000m, Module.StringToDecimal("128K"));
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        }
    }
}
