/*
 * Runs the effect dialogs end to end and measures the audio they leave behind. Each test generates
 * a WAV with FFmpeg and opens it in a new main window. It then applies an effect through the
 * Effects menu, a toolbar handler called by reflection, or a frmEffect shown directly. Finally it
 * exports the viewer's audio back to samples and compares peaks taken at fractions of the length.
 * Modal dialogs are answered by a WinForms timer, so WhenShown must be started before the click
 * that opens the dialog. TestApp.Pump then lets queued window work run.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SimpleMP3Cutter.Tests
{
    public class EffectsTests
    {
        /// <summary>
        /// A 2 s mono ramp rising from 0 to 0.8 (the program opens it as stereo).
        /// </summary>
        static string Ramp()
        {
            // The same path is used on each call, so every test that calls Ramp writes ramp.wav in
            // the shared temp folder.
            string path = Path.Combine(TestApp.TempDir, "ramp.wav");
            // The expression 0.4*t over d=2 seconds gives 0 at the start and 0.4*2 = 0.8 at the
            // end, sampled at 44100 Hz.
            TestApp.FFmpeg("-f lavfi -i \"aevalsrc=0.4*t:s=44100:d=2\" \"" + path + "\"");
            return path;
        }

        static frmMain Open(string path)
        {
            // Clearing before the window exists keeps any message shown while the file loads, so
            // it counts toward later checks of Messages.Count.
            TestApp.Messages.Clear();
            frmMain frm = TestApp.NewMainWindow();
            frm.AddFile(path);
            // Pumps so that work the load queued on the window runs before callers read
            // WaveViewer.
            TestApp.Pump();
            return frm;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // The true argument also searches nested containers; if no control has the name, the
            // [0] index throws instead of returning null.
            return (T)parent.Controls.Find(name, true)[0];
        }

        static object Call(object o, string method, params object[] args)
        {
            // Reaches the form's non-public instance handlers by name; args must match the
            // method's parameters, e.g. (null, null) for a click handler.
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// When a dialog of type T opens, runs setup on it and presses its OK button.
        /// </summary>
        static void WhenShown<T>(Action<T> setup) where T : Form
        {
            // The timer ticks on the UI thread, so it keeps firing inside the modal dialog's own
            // message loop while ShowDialog blocks the caller. That is why it is started before
            // the opening click.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer() { Interval = 50 };
            t.Tick += (s, e) =>
            {
                // Only a form that is both modal and visible counts, so a non-modal T that is
                // already open is passed over.
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Modal && x.Visible);
                if (f == null) return;
                // Stopped before setup runs, so one dialog is handled once even if setup itself
                // pumps messages.
                t.Stop();
                if (setup != null) setup(f);
                ((Button)(f.AcceptButton ?? Find<Button>(f, "btnOK"))).PerformClick();
            };
            t.Start();
        }

        /// <summary>
        /// Clicks the effect's item of the Effects menu (as tsiEffect_Click maps it); setup runs on the
        /// dialog before OK.
        /// </summary>
        static void ApplyFromMenu(frmMain frm, frmEffect.EffectType type, Action<frmEffect> setup)
        {
            // Armed first because PerformClick on the menu item opens the modal frmEffect and
            // returns only after it closes.
            WhenShown<frmEffect>(setup);
            ToolStripMenuItem effects = (ToolStripMenuItem)typeof(frmMain).GetField("tsiEffects", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
            // The effect items are taken as the last 26 entries of the Effects drop-down, in
            // EffectType order. For example, with 30 entries, type 0 is index 4 and type 25 is the
            // last entry.
            effects.DropDownItems[effects.DropDownItems.Count - 26 + (int)type].PerformClick();
            TestApp.Pump();
        }

        /// <summary>
        /// The samples of a WAV in any PCM width (the viewer works on 32-bit files, which NAudio
        /// 1.10 does not read as samples).
        /// </summary>
        static float[] Samples(string path)
        {
            // Re-encodes through FFmpeg to 16-bit PCM beside the source file, so any input width
            // becomes something ReadSamples can read.
            string wav16 = path + ".16.wav";
            TestApp.FFmpeg("-i \"" + path + "\" -c:a pcm_s16le \"" + wav16 + "\"");
            return TestApp.ReadSamples(wav16);
        }

        static float[] Audio(frmMain frm)
        {
            // A fresh GUID name per call keeps repeated exports from the same window from
            // overwriting one another.
            string path = Path.Combine(TestApp.TempDir, Guid.NewGuid() + ".wav");
            // Exports from 0 to MSecsLength - 1, the whole length as the viewer counts it.
            frm.WaveViewer.WriteToFile(0, frm.WaveViewer.MSecsLength - 1, path);
            return Samples(path);
        }

        /// <summary>
        /// The peak between two fractions of the length.
        /// </summary>
        static float Peak(float[] s, double from, double to)
        {
            // Example: on 88200 samples, from 0.23 to 0.27 skips 20286 and takes 3528. Max throws
            // on an empty sequence, so the span must cover at least one sample.
            return s.Skip((int)(s.Length * from)).Take((int)(s.Length * (to - from))).Max(x => Math.Abs(x));
        }

        [Fact]
        public void ReverseFromTheMenuTurnsARisingRampIntoAFallingOne()
        {
            // Peak of the untouched ramp, about 0.8, is the reference for after the reverse.
            frmMain frm = Open(Ramp());
            float top = Peak(Audio(frm), 0, 1);
            ApplyFromMenu(frm, frmEffect.EffectType.Reverse, null);
            float[] s = Audio(frm);
            Assert.InRange(frm.WaveViewer.MSecsLength, 1990, 2010);
            // After reversing, sample 100 must sit near the old top and sample Length-100 near
            // zero, so the rise has become a fall.
            Assert.True(s[100] > top * 0.98f && s[s.Length - 100] < top * 0.02f);
            frm.Dispose();
        }

        [Fact]
        public void TwoEffectsTogetherAreOneUndoStep()
        {
            frmMain frm = Open(Ramp());
            float[] before = Audio(frm);
            // The menu choice opens the dialog on Reverse. The setup also checks Volume and sets
            // it to 50 %, so both effects run in one pass.
            ApplyFromMenu(frm, frmEffect.EffectType.Reverse, fe =>
            {
                CheckedListBox lst = Find<CheckedListBox>(fe, "lstEffect");
                lst.SelectedIndex = (int)frmEffect.EffectType.Volume;
                lst.SetItemChecked((int)frmEffect.EffectType.Volume, true);
                ((ucVolume)Find<FlowLayoutPanel>(fe, "fplEffect").Controls[0]).nudVolume.Value = 50;
                // Leaving Volume keeps the arguments its box shows then.
                lst.SelectedIndex = (int)frmEffect.EffectType.Reverse;
            });
            float[] s = Audio(frm);
            // The reversed ramp starts near 0.8; at half volume that is about 0.4, a ratio of
            // about 0.5 to the original peak.
            Assert.InRange(s[100] / Peak(before, 0, 1), 0.48f, 0.51f);
            Assert.True(s[s.Length - 100] < 0.01f);
            // Both effects together leave exactly one undo action.
            Assert.Equal(1, frm.WaveViewer.UndoManager.UndoActions.Count);
            frm.tsbtUndo.PerformClick();
            TestApp.Pump();
            float[] after = Audio(frm);
            Assert.Equal(before.Length, after.Length);
            // Undo restores the original samples within 0.001 each, with the same count.
            Assert.True(before.Zip(after, (a, b) => Math.Abs(a - b)).Max() < 0.001f);
            frm.Dispose();
        }

        [Fact]
        public void FadeInFromTheMenuStartsAtSilence()
        {
            // FadeIn's default, shown in the culture test below, is afade over d=1 second with a
            // tri curve.
            frmMain frm = Open(TestApp.MakeTone("fadein.wav", 2000, 44100, 1));
            ApplyFromMenu(frm, frmEffect.EffectType.FadeIn, null);
            float[] s = Audio(frm);
            // The last quarter lies after the fade, so its peak is the tone's full level.
            float full = Peak(s, 0.75, 1);
            Assert.True(full > 0.05f);
            Assert.True(Peak(s, 0, 0.002) < full * 0.02f);
            // If the tone lasts 2 s, a quarter of the way in lies halfway through the 1 s linear
            // fade, so the peak there is about half of full.
            Assert.InRange(Peak(s, 0.23, 0.27), full * 0.4f, full * 0.6f);
            frm.Dispose();
        }

        [Fact]
        public void SilenceRemoveFromTheMenuDropsTheSilenceAtBothEnds()
        {
            string path = Path.Combine(TestApp.TempDir, "silence-tone-silence.wav");
            // adelay adds 1 s of silence before the 2 s sine and apad adds 1 s after, 4 s in all.
            // Removing both ends should leave about 2 s.
            TestApp.FFmpeg("-f lavfi -i \"sine=d=2\" -af \"adelay=1000:all=1,apad=pad_dur=1\" \"" + path + "\"");
            frmMain frm = Open(path);
            // An FFmpeg error would show its box and wait for OK.
            WhenShown<frmError>(null);
            // With no setup, the dialog's defaults apply: start and stop periods of 1 at -60dB.
            ApplyFromMenu(frm, frmEffect.EffectType.SilenceRemove, null);
            Assert.InRange(frm.WaveViewer.MSecsLength, 1990, 2050);
            frm.Dispose();
        }

        [Fact]
        public void VolumeButtonHalvesThePeakAndNeedsASelection()
        {
            frmMain frm = Open(TestApp.MakeTone("volume.wav", 2000, 44100, 1));
            float full = Peak(Audio(frm), 0, 1);
            // A 1 ms selection counts as no selection, so the Volume and Fade In buttons each show
            // a message instead of a dialog.
            frm.WaveViewer.SelectMsecs(500, 501);
            Call(frm, "tsbtVolume_Click", null, null);
            Call(frm, "tsbtFadeIn_Click", null, null);
            // Under Mono the closer sees only the box's button, not its text.
            Assert.Equal(2, TestApp.Messages.Count);
            // Neither refused button changed the audio, so the undo list is still empty.
            Assert.Empty(frm.WaveViewer.UndoManager.UndoActions);
            frm.WaveViewer.SelectAll();
            // With the whole file selected, frmVolume opens and its box is set to 50 % before OK.
            WhenShown<frmVolume>(f => f.VolumeControl.nudVolume.Value = 50);
            Call(frm, "tsbtVolume_Click", null, null);
            TestApp.Pump();
            Assert.InRange(Peak(Audio(frm), 0, 1), full * 0.48f, full * 0.52f);
            frm.Dispose();
        }

        [Fact]
        public void PreviewPlaysTheEditedSelectionWithTheFadeAtItsEnd()
        {
            frmMain frm = Open(TestApp.MakeTone("preview.wav", 4000, 44100, 1));
            float full = Peak(Audio(frm), 0, 1);
            frm.WaveViewer.SelectAll();
            // Halves the whole file first, so the preview must carry this earlier edit.
            frmEffect.Volume("0.5", frm.WaveViewer, frm);
            // The selection 1000..2999 is 1999 ms long.
            frm.WaveViewer.SelectMsecs(1000, 2999);
            frmEffect fe = new frmEffect(frmEffect.EffectType.FadeOut, frm);
            fe.Show(frm);
            ucFade f = (ucFade)Find<FlowLayoutPanel>(fe, "fplEffect").Controls[0];
            f.chkFadeOut.Checked = true;
            // A 0.5 s fade at the end of a 1.999 s selection starts at 1.999 - 0.5 = 1.499 s,
            // which is what the preview arguments must contain.
            f.nudDuration.Value = 0.5m;
            Find<Button>(fe, "btnPreview").PerformClick();
            Assert.Contains("st=1.499:", fe.PreviewArgs);
            // The preview holds only the selection, about 2 s, not the 4 s file.
            Assert.InRange(TestApp.ProbeMsecs(fe.PreviewFilepath), 1990, 2010);
            float[] s = Samples(fe.PreviewFilepath);
            // The first half of the preview keeps the earlier halving, and its last 0.2 % has
            // faded to near silence.
            Assert.InRange(Peak(s, 0, 0.5), full * 0.48f, full * 0.52f);
            Assert.True(Peak(s, 0.998, 1) < full * 0.02f);
            fe.Close();
            frm.Dispose();
        }

        [Fact]
        public void EqualizerPresetAndAddedBandShapeTheFilter()
        {
            frmMain frm = Open(TestApp.MakeTone("eq.wav", 1000));
            frmEffect fe = new frmEffect(frmEffect.EffectType.Equalizer, frm);
            fe.Show(frm);
            RichTextBox args = Find<RichTextBox>(fe, "txtEffectArgs");
            // The Equalizer panel gives no arguments until a preset or band gains are set.
            Assert.Equal("", args.Text);
            ComboBox presets = Find<ComboBox>(fe, "cmbPreset");
            presets.SelectedIndex = presets.Items.IndexOf("Bass Boost");
            // The preset puts a volume preamp of -3dB before its equalizer bands, each with w=200
            // and width_type=h.
            Assert.StartsWith("volume=volume=-3dB,equalizer=f=20:g=6:w=200:width_type=h,", args.Text);
            // frmNumericUpDown asks for the new band's frequency; 5000 Hz is entered before OK.
            WhenShown<frmNumericUpDown>(f => f.nudValue.Value = 5000);
            Find<Button>(fe, "btnAddFrequency").PerformClick();
            ucEqualizer eq = (ucEqualizer)Find<FlowLayoutPanel>(fe, "fplEffect").Controls[0];
            eq.Controls.OfType<EqualizerSlider>().Single(s => s.Hz == 5000).GainValue = -4;
            // Calls the dialog's non-public argument builder directly, so the text shows the gain
            // just set on the slider.
            Call(fe, "UpdateArgsTxt");
            Assert.Contains("equalizer=f=5000:g=-4:w=200", args.Text);

            // A range that a slider's gain does not fit is refused and changes no slider.
            EqualizerSlider k1 = eq.Controls.OfType<EqualizerSlider>().Single(s => s.Hz == 1000);
            // A gain of 10 cannot fit a maximum of 6, so the range below must be refused.
            k1.GainValue = 10;
            eq.Controls["txtmax"].Text = "6";
            eq.UpdateSlidersMinMax();
            Assert.Contains("Minimum Gain and Maximum Gain", TestApp.Messages.Last());
            // The refused maximum is put back to 12, and every slider keeps its trackbar Maximum
            // of 24.
            Assert.Equal("12", eq.Controls["txtmax"].Text);
            Assert.All(eq.Controls.OfType<EqualizerSlider>(), s => Assert.Equal(24, s.tbGain.Maximum));
            Assert.Equal(10, k1.GainValue);

            // A range without 0 (3..9) keeps each gain and spans the whole slider.
            foreach (EqualizerSlider sl in eq.Controls.OfType<EqualizerSlider>()) sl.GainValue = 5;
            eq.Controls["txtmin"].Text = "3";
            eq.Controls["txtmax"].Text = "9";
            eq.UpdateSlidersMinMax();
            Assert.Equal(5, k1.GainValue);
            k1.tbGain.Value = k1.tbGain.Maximum;
            // Setting the trackbar to its top gives the range's maximum, 9 dB, as the gain.
            Assert.Equal(9, k1.GainValue);
            // Invert and Clear stop at the range's end where -9 dB and 0 dB lie outside it.
            Find<Button>(fe, "btnInvert").PerformClick();
            Assert.Equal(3, k1.GainValue);
            Find<Button>(fe, "btnClear").PerformClick();
            // Clear's 0 dB also falls below the minimum of 3, so every slider ends at 3.
            Assert.All(eq.Controls.OfType<EqualizerSlider>(), sl => Assert.Equal(3, sl.GainValue));

            // A preset saved with no name is read back with the others, and so is a preset of the
            // file that has no preamp.
            string file = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Module.ShortApplicationTitle + "\\equalizer-presets.txt";
            // The appended section has band data but no preamp line.
            File.AppendAllText(file, "[No Preamp]\nnew_eq_data=20|1\n");
            Find<ucEqualizerDetails>(fe, "ucEqualizerDetails").LoadEqualizerPresets();
            // An empty preset name is saved as well and then listed among the others.
            presets.Text = "";
            Find<Button>(fe, "btnSavePreset").PerformClick();
            Assert.Contains("Bass Boost", presets.Items.Cast<string>());
            Assert.Contains("No Preamp", presets.Items.Cast<string>());
            Assert.Contains("", presets.Items.Cast<string>());
            // Deleting the file keeps the presets saved here out of later runs.
            File.Delete(file);
            fe.Close();
            frm.Dispose();
        }

        [Fact]
        public void EachPanelGivesItsFilterWithADecimalPointInAGermanCulture()
        {
            frmMain frm = Open(TestApp.MakeTone("args.wav", 1000));
            // de-DE writes decimals with a comma, so each expected value below, such as w=0.71,
            // proves that a point is used whatever the culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            frmEffect fe = new frmEffect(frmEffect.EffectType.FadeIn, frm);
            fe.Show(frm);
            CheckedListBox lst = Find<CheckedListBox>(fe, "lstEffect");
            string[] expected = {
                "afade=t=in:st=0:curve=tri:d=1", "afade=t=out:st=0:curve=tri:d=1", "aecho=0.6:0.3:1000:0.5",
                "allpass=f=3000:width_type=q:w=0.71", "aphaser=in_gain=0.4:out_gain=0.74:delay=3:decay=0.4:speed=0.5:type=t",
                "atempo=1", "bandpass=f=3000:width_type=q:w=0.5:csg=0", "bandreject=f=3000:width_type=q:w=0.71",
                "bass=g=0:f=100:width_type=q:w=0.5", "bs2b=fcut=700:feed=45", "chorus=0.4:0.4:55:0.4:0.5:2", "earwax", "",
                "flanger=delay=0:depth=2:regen=0:width=71:speed=0.5:shape=sinusoidal:phase=25:interp=linear",
                "highpass=p=2:f=3000:width_type=q:w=0.707", "lowpass=p=2:f=500:width_type=q:w=0.707",
                "silenceremove=start_periods=1:start_duration=0:start_threshold=-60dB:stop_periods=1:stop_duration=0:stop_threshold=-60dB:start_silence=0:stop_silence=0",
                "treble=g=0:f=100:width_type=q:w=0.5", "volume=1", "", "areverse", "pan=2c|c0=.5*c0+.5*c1|c1=.5*c0+.5*c1",
                "highpass=f=200, lowpass=f=3000", "", "", "" };
            // Selecting each of the 26 list rows shows that effect's default arguments; the empty
            // strings are rows whose panel gives none by default.
            for (int i = 0; i < expected.Length; i++)
            {
                lst.SelectedIndex = i;
                Assert.Equal(expected[i], Find<RichTextBox>(fe, "txtEffectArgs").Text);
            }
            lst.SelectedIndex = (int)frmEffect.EffectType.MuteStereoChannels;
            ((ucMuteStereoChannels)Find<FlowLayoutPanel>(fe, "fplEffect").Controls[0]).cmbMuteChannels.SelectedIndex = 1;
            // Unchecking row 0 drops the fade-in that the dialog opened with.
            lst.SetItemChecked(0, false);
            lst.SetItemChecked((int)frmEffect.EffectType.Equalizer, true);
            lst.SetItemChecked((int)frmEffect.EffectType.Reverse, true);
            lst.SetItemChecked((int)frmEffect.EffectType.Tempo, true);
            lst.SetItemChecked((int)frmEffect.EffectType.MuteStereoChannels, true);
            Find<Button>(fe, "btnOK").PerformClick();
            // Resets to the invariant culture, not to the culture in place before, ahead of the
            // assertion.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // The filters appear in list order, atempo before areverse, not in the order they were
            // checked. Equalizer adds nothing, its arguments being empty, and the channel mute
            // becomes -map_channel options outside -af.
            Assert.Equal(" -y -i \"EFFECT_INPUT_FILEPATH\" -af \"atempo=1,areverse\"  -map_channel 0.0.0 -map_channel -1   \"EFFECT_OUTPUT_FILEPATH\"", fe.EffectArgs);
            fe.Close();
            frm.Dispose();
        }
    }
}
