/*
 * Checks startup and shared behaviour: the main window's title, menus and toolbar, the log
 * setting, temporary-file cleanup on exit, time text conversion and the time boxes, settings
 * reload, and number formatting under another culture. There is no snapshot of settings here, so a
 * test that changes one sets it back itself. Type feeds keys to a time box the way the keyboard
 * does, so its KeyPress and Validating handlers run.
 */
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
            // Cleared so that the Empty check below shows opening produced no message box.
            TestApp.Messages.Clear();
            frmMain frm = TestApp.NewMainWindow();
            Assert.EndsWith("FREE FOR PERSONAL USE ONLY - PLEASE DONATE !", frm.Text);
            MenuStrip menu = frm.Controls.OfType<MenuStrip>().First();
            // The & mnemonic marker is stripped before comparing menu texts.
            Assert.Contains(menu.Items.Cast<ToolStripItem>(), i => i.Text.Replace("&", "") == "File");
            Assert.All(menu.Items.Cast<ToolStripItem>(), i => Assert.False(string.IsNullOrEmpty(i.Text)));
            Assert.Contains(frm.Controls.OfType<ToolStrip>(), t => t.Items.Count > 5);
            Assert.Empty(TestApp.Messages);
            frm.Dispose();
        }

        [Fact]
        public void LogViewerShowsWhatWasWrittenOnlyWithTheSettingOn()
        {
            // Text written while the setting is off must not reach the log.
            Properties.Settings.Default.WriteToLog = false;
            frmLog.WriteToLog("not kept", true);
            Properties.Settings.Default.WriteToLog = true;
            frmLog.WriteToLog("Executing FFMPEG", true);
            frmLog.WriteToLog(null);
            // Turned off again so that other tests do not write to the log.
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
            // Calls the exit handler directly. Every registered temporary file must then be gone.
            MiscHelper.CurrentDomain_ProcessExit(null, null);
            Assert.False(File.Exists(tmp));
        }

        [Fact]
        public void TimeStringsRoundTripAsTheTimeBoxesUseThem()
        {
            // 205470 ms is 3 min 25 s 470 ms. Reading ".47" as 470 ms shows the fraction is
            // decimal seconds.
            Assert.Equal("00:03:25.470", TimeUpDownControl.MsecsToString(205470));
            Assert.Equal(205470, TimeUpDownControl.StringToMsecs("00:03:25.47"));
            Assert.Equal(205470, TimeUpDownControl.StringToMsecs("00:03:25.470"));
            // Parentheses and a missing hour field are accepted: 1 min 1.5 s is 61500.
            Assert.Equal(61500, TimeUpDownControl.StringToMsecs("(01:01.5)"));
            Assert.Equal(1500, TimeUpDownControl.StringToMsecs("01.5"));
            Assert.Equal("1.5", TimeUpDownControl.MsecsToSecsString(1500));
            // 12.3456 s rounds to 12346 ms.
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
            // The bad text must not replace the last valid time.
            Assert.Equal(1500, t.MSecsValue);
        }

        /// <summary>
        /// Types the keys into the box as a text box takes them: its KeyPress handlers run before each
        /// key reaches the text; Tab leaves the box (Validating).
        /// </summary>
        static void Type(TimeUpDownControl box, string keys)
        {
            // Everything is selected first, so the typed text replaces the old value.
            box.txtBox.SelectAll();
            foreach (char c in keys)
            {
                if (c == '\t')
                {
                    typeof(Control).GetMethod("OnValidating", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(box.txtBox, new object[] { new System.ComponentModel.CancelEventArgs() });
                    continue;
                }
                // KeyPress handlers see each key before it reaches the text.
                typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(box.txtBox, new object[] { new KeyPressEventArgs(c) });
                if (c != '\r')
                    box.txtBox.SelectedText = c.ToString();
            }
        }

        [Fact]
        public void TypingIntoTheTimeBoxesSelectsWhatWasTyped()
        {
            frmMain frm = TestApp.NewMainWindow();
            frm.AddFile(TestApp.MakeTone("tone6000.wav", 6000));
            Type(frm.mskStart, "00:00:01.000\t");
            Type(frm.mskEnd, "00:00:03.500\r");
            Assert.Equal(1000, frm.WaveViewer.StartMsecs);
            Assert.Equal(3500, frm.WaveViewer.EndMsecs);
            Type(frm.mskDuration, "1.5\t");
            // Start 1000 plus a duration of 1.5 s gives an end of 2500, and the duration box is
            // rewritten in full time format.
            Assert.Equal(2500, frm.WaveViewer.EndMsecs);
            Assert.Equal("00:00:01.500", frm.mskDuration.Text);
            Type(frm.mskEnd, "x\t");
            // An invalid entry restores the end shown before it.
            Assert.Equal("00:00:02.500", frm.mskEnd.Text);
            Type(frm.mskEnd, "9999999999\t");
            // An end past the clip is limited to its last millisecond.
            Assert.Equal(frm.WaveViewer.MSecsLength - 1, frm.WaveViewer.EndMsecs);
            frm.Dispose();
        }

        [Fact]
        public void UnchangedSettingsKeepTheirValuesAfterSaveAndReload()
        {
            // Saving and reloading must leave these unchanged defaults as they were.
            Properties.Settings.Default.Save();
            Properties.Settings.Default.Reload();
            Assert.Equal(System.Drawing.Color.White, Properties.Settings.Default.BackgroundColor);
            Assert.Equal("-c:a libmp3lame -b:a 192k -ar 48000 -ac 2", Properties.Settings.Default.Arguments);
            Assert.Equal(48000, Properties.Settings.Default.DefaultWorkingSamplingRate);
        }

        [Fact]
        public void PlayPositionStaysInsideItsRangeAndDecimalsUseAPoint()
        {
            MsPositionControl p = new MsPositionControl() { Minimum = 0, Maximum = 1000 };
            p.Value = 5000;
            // A value above Maximum is limited to Maximum.
            Assert.Equal(1000, p.Value);
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            // Under de-DE, which uses a decimal comma, output still uses a point and "128K" reads
            // as 128000.
            Assert.Equal("0.5", Module.DecimalToString(0.5m));
            Assert.Equal(128000m, Module.StringToDecimal("128K"));
            // Set to the invariant culture afterwards, not to whatever culture the thread had
            // before.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        }
    }
}
