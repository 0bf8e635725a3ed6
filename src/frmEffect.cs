/*
 * Hosts the audio effect dialog: a checked list of effects, a panel with one settings control for
 * the selected effect, and a text box showing that effect's FFmpeg filter text. Selecting an
 * effect makes ShowEffect rebuild the panel and GetArgs turn its controls into a filter string,
 * stored per list index in lstArgs. GetTotalArgs joins the checked entries into one -af chain plus
 * -map_channel options, which btnOK_Click wraps into EffectArgs around placeholder paths. Preview
 * writes the start of the selection to a WAV, runs FFmpeg on a BackgroundWorker and plays the
 * result through NAudio while a one-second timer drives the progress bar. Static helpers apply
 * fade, crossfade, silence and volume straight to the wave viewer's selection with undo entries,
 * and CrossFadeFromEffectsForm applies the dialog's crossfade settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using NAudio.Wave;
using System.Diagnostics;
using Microsoft.Win32;
using SimpleMP3Cutter.Properties;

namespace SimpleMP3Cutter
{
    public partial class frmEffect : CustomForm
    {       
        #region "Variables"
        /// <summary>
        /// The order of these values must match the order of the items added to lstEffect in
        /// frmEffect_Load and the entries in lstFFMpegEffects. The code casts between EffectType
        /// and the list index in both directions.
        /// </summary>
        public enum EffectType
        {
            FadeIn,
            FadeOut,
            Echo,
            AllPass,
            Phaser,
            Tempo,
            BandPass,
            BandReject,
            Bass,
            Bs2b,
            Chorus,
            EarWax,
            Equalizer,
            Flanger,
            Highpass,
            Lowpass,
            SilenceRemove,
            Treble,
            Volume,
            Normalize,
            Reverse,
            StereoToMono,
            NoiseReduction,
            SwapStereoChannels,
            MuteStereoChannels,
            CrossFade
        }

        /// <summary>
        /// The effect whose settings control ShowEffect builds and whose branch GetArgs runs. The
        /// constructor sets it from the caller, and lstEffect_SelectedIndexChanged replaces it by
        /// casting the selected list index, so it relies on the enum order matching the list.
        /// </summary>
        public EffectType CurrentEffectType;

        /// <summary>
        /// FFmpeg filter name per list index, filled in frmEffect_Load and read by btnInfo_Click to
        /// find that filter's section in the help text. Entries for effects without a single named
        /// filter are empty strings.
        /// </summary>
        List<string> lstFFMpegEffects = new List<string>();

        /// <summary>
        /// Full command line built by btnOK_Click, with EFFECT_INPUT_FILEPATH and
        /// EFFECT_OUTPUT_FILEPATH tokens in place of real paths. It is left untouched when
        /// Crossfade is checked and emptied when no checked effect contributes anything.
        /// </summary>
        public string EffectArgs = "";

        /// <summary>
        /// TotalArgs receives the comma-joined -af chain when OK is pressed. OtherArgs holds the
        /// -map_channel options of the checked channel effects and is rebuilt from scratch on every
        /// GetTotalArgs call.
        /// </summary>
        public string TotalArgs = "";
        public string OtherArgs = "";

        /// <summary>
        /// The main form supplies the speaker choice, the wave viewer whose audio is previewed and
        /// the labels offered in frmLabels.
        /// </summary>
        private frmMain frmMainOwner;

        /// <summary>
        /// One stored argument string per list index, created as empty strings in frmEffect_Load
        /// before the first selection so GetArgs and ShowEffect can index it. Filter effects store
        /// a filter, the two channel effects store -map_channel options, and an empty entry is
        /// skipped by GetTotalArgs. SpeakersIndex is the output device number for preview playback.
        /// LastIndex is the list index whose text box contents ShowEffect saves before switching;
        /// -1 means nothing has been shown yet.
        /// </summary>
        List<string> lstArgs = new List<string>();
        int SpeakersIndex = -1;
        int LastIndex = -1;

        /// <summary>
        /// Label indexes chosen in frmLabels when chkApplyEffectsToSelectedLabels is checked;
        /// cancelling that dialog keeps the previous list.
        /// </summary>
        public List<int> lstSelectedLabels = new List<int>();

        /// <summary>
        /// Crossfade settings copied from the fade control by GetArgs while Crossfade is shown: the
        /// duration in milliseconds (2.5 seconds gives 2500), the curve name, and whether the start
        /// and the end of the track also get a fade. CrossFadeFromEffectsForm reads the duration
        /// and the two flags.
        /// </summary>
        public bool CrossFadeSelected = false;
        public int CrossFadeDuration = -1;
        public string CrossFadeType = "";
        public bool CrossFadeFadeIn = false;
        public bool CrossFadeFadeOut = false;

        /// <summary>
        /// Fade length in milliseconds, set by GetArgs only when the Fade Out control's chkFadeOut
        /// is checked; btnPreview_Click subtracts it from the preview length to fill the fade-out
        /// start placeholder.
        /// </summary>
        public int FadeOutMsecs = -1;

        /// <summary>
        /// PreviewArgs is the FFmpeg argument string of the last preview without its output path,
        /// which Preview appends. PreviewFilepath is the WAV that FFmpeg writes and NAudio then
        /// plays.
        /// </summary>
        public string PreviewArgs = "";
        public string PreviewFilepath = "";
        /// <summary>
        /// Reader and player of the current preview. They are created on the worker thread in
        /// bwPreview_DoWork and disposed before the next preview and when the form closes, so the
        /// preview file can be replaced.
        /// </summary>
        WaveFileReader SoundOutputWaveFileReader;
        WaveOut SoundOutput = null;
        /// <summary>
        /// Preview length in whole seconds; it becomes the progress bar maximum so the timer
        /// advances one step per second of audio.
        /// </summary>
        int PreviewTime = 0;

        /// <summary>
        /// Temp WAV paths made unique per dialog instance; InputFilepath receives the slice of
        /// audio cut out for the preview.
        /// </summary>
        public string InputFilepath = "";
        public string OutputFilepath = "";
        #endregion

        /// <summary>
        /// InitializeComponent has to run before anything touches the designer controls. Each path
        /// is TempPath joined by plain concatenation with a new GUID, so TempPath must end with a
        /// directory separator for the files to land inside it.
        /// </summary>
        public frmEffect(EffectType effect_type , frmMain _frmMainOwner)
        {
            InitializeComponent();
            this.CurrentEffectType = effect_type;
            this.frmMainOwner = _frmMainOwner;
            this.PreviewFilepath = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            this.InputFilepath = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            this.OutputFilepath = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            // The index is copied once here, so later changes to the main form's speaker selection
            // do not reach this dialog.
            this.SpeakersIndex = frmMainOwner.cmbSpeakers.SelectedIndex;
        }
                
        /// <summary>
        /// Fills the list, lstArgs and lstFFMpegEffects in enum order, then selects and checks the
        /// starting effect. The three lists are indexed by the same integers, so an entry added to
        /// one must be added to the others and to EffectType at the same position.
        /// </summary>
        private void frmEffect_Load(object sender, EventArgs e)
        {
            lstEffect.Items.Add(TranslateHelper.Translate("Fade In"));
            lstEffect.Items.Add(TranslateHelper.Translate("Fade Out"));
            lstEffect.Items.Add(TranslateHelper.Translate("Echo"));
            lstEffect.Items.Add(TranslateHelper.Translate("All-Pass Filter"));
            lstEffect.Items.Add(TranslateHelper.Translate("Phaser"));
            lstEffect.Items.Add(TranslateHelper.Translate("Tempo"));
            lstEffect.Items.Add(TranslateHelper.Translate("Bandpass Filter"));
            lstEffect.Items.Add(TranslateHelper.Translate("Bandreject Filter"));
            lstEffect.Items.Add(TranslateHelper.Translate("Bass"));
            lstEffect.Items.Add(TranslateHelper.Translate("Bauer stereo to binaural transf."));
            lstEffect.Items.Add(TranslateHelper.Translate("Chorus"));
            lstEffect.Items.Add(TranslateHelper.Translate("Earwax"));
            lstEffect.Items.Add(TranslateHelper.Translate("Equalizer"));
            lstEffect.Items.Add(TranslateHelper.Translate("Flanger"));
            lstEffect.Items.Add(TranslateHelper.Translate("Highpass"));
            lstEffect.Items.Add(TranslateHelper.Translate("Lowpass"));
            lstEffect.Items.Add(TranslateHelper.Translate("Silence Remove"));
            lstEffect.Items.Add(TranslateHelper.Translate("Treble"));
            lstEffect.Items.Add(TranslateHelper.Translate("Volume"));            
            lstEffect.Items.Add(TranslateHelper.Translate("Normalize"));
            lstEffect.Items.Add(TranslateHelper.Translate("Reverse"));
            lstEffect.Items.Add(TranslateHelper.Translate("Stereo to Mono"));
            lstEffect.Items.Add(TranslateHelper.Translate("Noise Reduction"));
            lstEffect.Items.Add(TranslateHelper.Translate("Swap Stereo Channels"));
            lstEffect.Items.Add(TranslateHelper.Translate("Mute Stereo Channels"));
            lstEffect.Items.Add(TranslateHelper.Translate("Crossfade"));

            // lstArgs must be sized before SelectedIndex is set below, because the
            // SelectedIndexChanged that assignment raises calls GetArgs, which writes lstArgs at
            // that index.
            for (int i = 0; i < this.lstEffect.Items.Count; i++)
            {
                lstArgs.Add("");
            }

            // Both fades map to afade, so btnInfo_Click shows the same help section for Fade In
            // and Fade Out.
            lstFFMpegEffects.Add("afade");
            lstFFMpegEffects.Add("afade");
            lstFFMpegEffects.Add("aecho");
            lstFFMpegEffects.Add("allpass");
            lstFFMpegEffects.Add("aphaser");
            lstFFMpegEffects.Add("atempo");
            lstFFMpegEffects.Add("bandpass");
            lstFFMpegEffects.Add("bandreject");
            lstFFMpegEffects.Add("bass");
            lstFFMpegEffects.Add("bs2b");
            lstFFMpegEffects.Add("chorus");
            lstFFMpegEffects.Add("earwax");
            lstFFMpegEffects.Add("equalizer");
            lstFFMpegEffects.Add("flanger");
            lstFFMpegEffects.Add("highpass");
            lstFFMpegEffects.Add("lowpass");
            lstFFMpegEffects.Add("silenceremove");
            lstFFMpegEffects.Add("treble");
            lstFFMpegEffects.Add("volume");
            // Effects with an empty name here have no single FFmpeg filter; btnInfo_Click then
            // searches for the marker with an empty name.
            lstFFMpegEffects.Add(""); //normalize
            lstFFMpegEffects.Add(""); //reverse
            lstFFMpegEffects.Add(""); //stereotomono
            lstFFMpegEffects.Add(""); //Noise Reduction
            lstFFMpegEffects.Add(""); //Swap Stereo Channels
            lstFFMpegEffects.Add(""); //Mute Stereo Channels
            lstFFMpegEffects.Add(""); //Crossfade

            

            // Setting SelectedIndex raises lstEffect_SelectedIndexChanged, which already shows the
            // effect and fills the text box. The explicit ShowEffect call below then saves that
            // text into lstArgs, because LastIndex now equals the selected index, and rebuilds the
            // same control with its defaults.
            this.lstEffect.SelectedIndex = (int)this.CurrentEffectType;
            // Checking the item raises lstEffect_ItemCheck, so starting on Crossfade unchecks
            // everything else and starting on another effect unchecks Crossfade.
            this.lstEffect.SetItemChecked((int)this.CurrentEffectType, true);
            ShowEffect();

            // Centred on the owner, then raised by 35 pixels.
            CenterToParent();
            this.Top -= 35;
        }

        /// <summary>
        /// Replaces the settings panel with a fresh control for CurrentEffectType and wires its
        /// child controls so edits refresh the argument text. A new control starts from its own
        /// defaults, so switching back to an effect does not restore earlier control values; only
        /// the text saved in lstArgs survives. The control type created here must match the cast in
        /// GetArgs for the same effect, or GetArgs throws InvalidCastException.
        /// </summary>
        private void ShowEffect()
        {
            // SwapStereoChannels and MuteStereoChannels are skipped because their
            // lstArgs entries hold -map_channel options that GetArgs writes directly. Saving the
            // text box there would overwrite them with the empty filter string that GetArgs
            // returns for those two effects.
            if (this.LastIndex != -1 && this.LastIndex!=(int)EffectType.SwapStereoChannels && this.LastIndex!=(int)EffectType.MuteStereoChannels)
            {
                lstArgs[this.LastIndex] = txtEffectArgs.Text;
            }

            // Recorded before the panel is rebuilt so the next switch knows which lstArgs entry to
            // save the text box into.
            this.LastIndex = this.lstEffect.SelectedIndex;
            // The panel of the effect shown before is disposed, not only removed.
            Module.DisposeControls(this.fplEffect);
            this.fplEffect.Controls.Clear();
            // The translated item text becomes the group title; SelectedItem must not be null at
            // this point.
            grpEffect.Text = this.lstEffect.SelectedItem.ToString();

            // Preview is enabled for every effect except Normalize, whose branch below turns it
            // off again.
            this.btnPreview.Enabled = true;

            if (this.CurrentEffectType == EffectType.FadeIn)
            {
                ucFade f = new ucFade();                
                this.fplEffect.Controls.Add(f);                
            }
            else if (this.CurrentEffectType == EffectType.FadeOut)
            {
                // Fade Out reuses the fade control with chkFadeOut shown; when it is checked
                // GetArgs uses the fade-out start placeholder instead of starting at zero.
                ucFade f = new ucFade();
                f.chkFadeOut.Visible = true;
                this.fplEffect.Controls.Add(f);
            }
            else if (this.CurrentEffectType == EffectType.Echo)
            {
                ucEcho echo = new ucEcho();
                this.fplEffect.Controls.Add(echo);
            }
            else if (this.CurrentEffectType == EffectType.AllPass)
            {
                ucAllPass allPass = new ucAllPass();
                this.fplEffect.Controls.Add(allPass);
            }
            else if (this.CurrentEffectType == EffectType.Phaser)
            {
                ucPhaser phaser = new ucPhaser();
                this.fplEffect.Controls.Add(phaser);
            }
            else if (this.CurrentEffectType == EffectType.Tempo)
            {
                ucTempo tempo = new ucTempo();
                this.fplEffect.Controls.Add(tempo);
            }
            else if (this.CurrentEffectType == EffectType.BandPass)
            {
                ucBandPass bandPass = new ucBandPass();
                this.fplEffect.Controls.Add(bandPass);
            }
            else if (this.CurrentEffectType == EffectType.BandReject)
            {
                // BandReject builds ucAllPass, and GetArgs casts back to ucAllPass for the
                // bandreject filter, so the two branches are tied together.
                ucAllPass bandReject = new ucAllPass();
                this.fplEffect.Controls.Add(bandReject);
            }
            else if (this.CurrentEffectType == EffectType.Bass)
            {
                ucBass bass = new ucBass();
                this.fplEffect.Controls.Add(bass);
            }
            else if (this.CurrentEffectType == EffectType.Bs2b)
            {
                ucBs2b bs2b = new ucBs2b();

                this.fplEffect.Controls.Add(bs2b);
            }
            else if (this.CurrentEffectType == EffectType.Chorus)
            {
                ucChorus chorus = new ucChorus();
                this.fplEffect.Controls.Add(chorus);
            }
            else if (this.CurrentEffectType == EffectType.EarWax)
            {
                // EarWax has no settings: the panel was cleared above, and GetArgs writes the
                // filter name alone.
                this.fplEffect.Controls.Clear();
            }
            else if (this.CurrentEffectType == EffectType.Equalizer)
            {
                ucEqualizer equalizer = new ucEqualizer();
                this.fplEffect.Controls.Add(equalizer);
            }
            else if (this.CurrentEffectType == EffectType.Highpass)
            {
                ucHighpass highpass = new ucHighpass();
                this.fplEffect.Controls.Add(highpass);
            }
            else if (this.CurrentEffectType == EffectType.Lowpass)
            {
                // Lowpass shares the highpass control, with its frequency set to 500 before it is
                // shown; GetArgs reads the same fields to build the lowpass filter.
                ucHighpass lowpass = new ucHighpass();
                lowpass.nudFrequency.Value = 500;
                this.fplEffect.Controls.Add(lowpass);
            }
            else if (this.CurrentEffectType == EffectType.Treble)
            {
                // Treble reuses the bass control, and GetArgs casts it to ucBass to build the
                // treble filter.
                ucBass treble = new ucBass();
                this.fplEffect.Controls.Add(treble);
            }
            else if (this.CurrentEffectType == EffectType.Flanger)
            {
                ucFlanger flanger = new ucFlanger();
                this.fplEffect.Controls.Add(flanger);
            }
            else if (this.CurrentEffectType == EffectType.Volume)
            {
                ucVolume volume = new ucVolume();
                this.fplEffect.Controls.Add(volume);
            }
            else if (this.CurrentEffectType == EffectType.SilenceRemove)
            {
                ucSilenceRemove silenceRemove = new ucSilenceRemove();
                this.fplEffect.Controls.Add(silenceRemove);
            }
            else if (this.CurrentEffectType == EffectType.Normalize)
            {
                // Normalize has no control and no GetArgs branch, so its lstArgs entry stays empty
                // and GetTotalArgs leaves it out of the filter chain.
                this.btnPreview.Enabled = false;
            }
            else if (this.CurrentEffectType == EffectType.Reverse)
            {
            }
            else if (this.CurrentEffectType == EffectType.StereoToMono)
            {
            }
            else if (this.CurrentEffectType == EffectType.NoiseReduction)
            {
            }
            else if (this.CurrentEffectType == EffectType.SwapStereoChannels)
            {
            }
            else if (this.CurrentEffectType == EffectType.MuteStereoChannels)
            {
                // The mute control's combo decides which channel GetArgs maps to -1.
                ucMuteStereoChannels m = new ucMuteStereoChannels(); 
                this.fplEffect.Controls.Add(m);
            }
            else if (this.CurrentEffectType == EffectType.CrossFade)
            {
                // Crossfade shows the fade control with its two crossfade check boxes; GetArgs
                // copies the values into the CrossFade* fields instead of building a filter.
                ucFade f = new ucFade();
                f.chkCrossfadeFadeIn.Visible = true;
                f.chkCrossfadeFadeOut.Visible = true;
                this.fplEffect.Controls.Add(f);
            }            

            // Only Controls[0], the effect's own control, is walked: its direct children, plus the
            // children of an ucEqualizerDetails. The old control was disposed above, so handlers
            // from earlier effects do not pile up. MouseUp and KeyUp go on every child as well as
            // the type-specific event, so one edit can call UpdateArgsTxt more than once; after
            // the first call the text already matches and is not rewritten.
            if (this.fplEffect.Controls.Count > 0)
            {
                foreach (Control c in this.fplEffect.Controls[0].Controls)
                {
                    c.MouseUp += co_MouseUp;
                    c.KeyUp += co_KeyUp;
                    if (c is ComboBox)
                    {
                        ((ComboBox)c).SelectedIndexChanged += frmEffect_SelectedIndexChanged;
                    }
                    else if (c is NumericUpDown)
                    {
                        // Mono's NumericUpDown raises no MouseUp/KeyUp for typing or its spinner buttons.
                        ((NumericUpDown)c).ValueChanged += co_ValueChanged;
                    }
                    else if (c is CheckBox)
                    {
                        ((CheckBox)c).CheckedChanged += co_ValueChanged;
                    }
                    else if (c is EqualizerSlider)
                    {
                        ((EqualizerSlider)c).tbGain.Scroll+=tbGain_Scroll;
                    }
                    else if (c is ucEqualizerDetails)
                    {
                        foreach (Control c2 in c.Controls)
                        {
                            c2.MouseUp += co_MouseUp;
                            c2.KeyUp += co_KeyUp;
                            if (c2 is ComboBox)
                            {
                                ((ComboBox)c2).SelectedIndexChanged += frmEffect_SelectedIndexChanged;
                            }
                            else if (c2 is NumericUpDown)
                            {
                                ((NumericUpDown)c2).ValueChanged += co_ValueChanged;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Equalizer sliders refresh the text while they are dragged, not only when released.
        /// </summary>
        private void tbGain_Scroll(object sender, EventArgs e)
        {
            UpdateArgsTxt();
        }

        private void frmEffect_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateArgsTxt();
        }

        private void co_ValueChanged(object sender, EventArgs e)
        {
            UpdateArgsTxt();
        }

        private void co_KeyUp(object sender, KeyEventArgs e)
        {
            UpdateArgsTxt();
        }

        private void co_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateArgsTxt();
        }

        /// <summary>
        /// Any selection change rebuilds the panel, writes the new effect's default arguments into
        /// the text box and lstArgs, and recomputes OtherArgs; the returned filter chain of
        /// GetTotalArgs is not used here.
        /// </summary>
        private void lstEffect_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CurrentEffectType = (EffectType)this.lstEffect.SelectedIndex;
            ShowEffect();
            txtEffectArgs.Text = GetArgs();
            GetTotalArgs();
        }

        /// <summary>
        /// Writes the text box only when GetArgs returns something different, so repeated events
        /// for one edit do not rewrite it. GetArgs also updates lstArgs and, for Crossfade, the
        /// CrossFade* fields as a side effect.
        /// </summary>
        private void UpdateArgsTxt()
        {
            string args = GetArgs();
            if (args != txtEffectArgs.Text)
            {
                txtEffectArgs.Text = args;
            }
        }

        /// <summary>
        /// Fades the whole current selection in or out in one step, the fade lasting the full
        /// selection length. The undo action is added and the undo list cloned before the audio
        /// changes, and the clones go back to the undo manager afterwards. For a selection from
        /// 2000 to 7000 ms the filter is afade with st=0 and d set from 5000 ms by
        /// MsecsToSecsString.
        /// </summary>
        public static void FadeInOut(bool fadein , Custom4dotsWaveViewer WaveViewer , frmMain OwnerForm)
        {
            if (fadein)
            {
                WaveViewer.UndoManager.AddUndoAction(UndoActionType.FadeIn);
            }
            else
            {
                WaveViewer.UndoManager.AddUndoAction(UndoActionType.FadeOut);
            }

            List<UndoAction> lstClones = WaveViewer.UndoManager.CloneUndoActions();

            // selected_cut holds the audio before the effect and output_file the result; both are
            // recorded in Module.GeneratedTemporaryFiles.
            string selected_cut = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            string output_file = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            Module.GeneratedTemporaryFiles.Add(selected_cut);
            Module.GeneratedTemporaryFiles.Add(output_file);


            int total_msecs = WaveViewer.EndMsecs - WaveViewer.StartMsecs;
            string in_out = fadein ? "in" : "out";
                        
            // -y lets FFmpeg overwrite the output, -i names the input and -af applies the filter;
            // both paths are quoted so spaces in TempPath do not split them.
            string effects_arg = " -y -i \"" + selected_cut + "\" -af \"";
            effects_arg += "afade=t="+in_out+":st=0:d=" + TimeUpDownControl.MsecsToSecsString(total_msecs);
            
            effects_arg += "\"";
            effects_arg += " \"" + output_file + "\"";
            
            try
            {
                OwnerForm.Cursor = Cursors.WaitCursor;
                
                // The selection must be on disk before ExecuteCutWithArguments runs, since the
                // command reads selected_cut.
                WaveViewer.WriteSelectionToFile(selected_cut);
                frmLog.WriteToLog("Fade In-Out Effect",true);
                CutArguments Args = new CutArguments();

                // These flags are read by ExecuteCutWithArguments; StartMsecs and EndMsecs pass
                // the selection range along with the command.
                Args.IsEffectsArgument = true;
                Args.ProcessWhenFinished = false;
                Args.DoNotShowProgressBar = true;

                Args.CutArgs.Add(effects_arg);
                Args.TotalMsecs = WaveViewer.EndMsecs - WaveViewer.StartMsecs;

                Args.StartMsecs = WaveViewer.StartMsecs;
                Args.EndMsecs = WaveViewer.EndMsecs;

                Args.InputFilename = selected_cut;
                Args.OutputFilenames.Add(output_file);

                // The boolean result is ignored here, and the undo update below runs either way.
                OwnerForm.ExecuteCutWithArguments(Args);
                WaveViewer.UndoManager.UpdateUndoActionsForMultipleActions(lstClones);
                WaveViewer.UndoManager.SetupUndoMenuItems();
            }
            finally
            {
                // Restores the default cursor even when an exception leaves the try block.
                OwnerForm.Cursor = null;
            }
        }

        /// <summary>
        /// Blends the selection with the same length of audio just before it. Example: a selection
        /// of 10000 to 13000 ms gives delta 3000 and start2 6999; the selection is faded in, 6999
        /// to 9999 is faded out, the two are mixed, and 6999 to 13000 is replaced by the mix, so
        /// the track gets shorter by about the selection length. A failed FFmpeg step returns
        /// early, before the undo clones are stored.
        /// </summary>
        public static void CrossFade(Custom4dotsWaveViewer WaveViewer , frmMain OwnerForm)
        {
            frmLog.WriteToLog("Cross Fade Effect",true);
            WaveViewer.UndoManager.AddUndoAction(UndoActionType.CrossFade);
            List<UndoAction> lstClones = WaveViewer.UndoManager.CloneUndoActions();

            string selected_cut = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            string fade_in_file = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            string selected_cut2 = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            string fade_out_file = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            string final_file = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";

            Module.GeneratedTemporaryFiles.Add(selected_cut);
            Module.GeneratedTemporaryFiles.Add(fade_in_file);
            Module.GeneratedTemporaryFiles.Add(selected_cut2);
            Module.GeneratedTemporaryFiles.Add(fade_out_file);
            Module.GeneratedTemporaryFiles.Add(final_file);

            // Both fades use this original selection length, including the fade-out of the earlier
            // region.
            int total_msecs = WaveViewer.EndMsecs - WaveViewer.StartMsecs;

            string effects_arg = " -y -i \"" + selected_cut + "\" -af \"";
            effects_arg += "afade=t=in:st=0:d=" + TimeUpDownControl.MsecsToSecsString(total_msecs);
            effects_arg += "\"";
            effects_arg += " \"" + fade_in_file + "\"";

            string effects_arg2 = " -y -i \"" + selected_cut2 + "\" -af \"";
            effects_arg2 += "afade=t=out:st=0:d=" + TimeUpDownControl.MsecsToSecsString(total_msecs);
            effects_arg2 += "\"";
            effects_arg2 += " \"" + fade_out_file + "\"";

            // amix lowers its inputs when mixing two of them, and volume=2 raises the mix back
            // toward the original level.
            string cross_fade = " -y -i \"" + fade_out_file + "\" -i \"" + fade_in_file + "\" -filter_complex \"";
            cross_fade += "amix=inputs=2,volume=2";
            cross_fade += "\"";
            cross_fade += " \"" + final_file + "\"";

            try
            {
                OwnerForm.Cursor = Cursors.WaitCursor;

                int startmsecs = OwnerForm.WaveViewer.StartMsecs;
                int endmsecs = OwnerForm.WaveViewer.EndMsecs;

                int delta = endmsecs - startmsecs;

                // The earlier region ends one millisecond before the selection; Math.Max stops it
                // at zero, so near the start it is shorter than the selection. Example: a
                // selection of 1000 to 4000 gives start2 0 and an earlier region of 0 to 999.
                int start2 = Math.Max(0, startmsecs - delta-1);

                WaveViewer.WriteSelectionToFile(selected_cut);

                CutArguments Args = new CutArguments();

                Args.IsEffectsArgument = false;
                Args.ProcessWhenFinished = false;
                Args.DoNotShowProgressBar = true;

                Args.CutArgs.Add(effects_arg);
                Args.TotalMsecs = WaveViewer.EndMsecs - WaveViewer.StartMsecs;

                Args.InputFilename = selected_cut;
                Args.OutputFilenames.Add(fade_in_file);
                Args.StartMsecs = WaveViewer.StartMsecs;
                Args.EndMsecs = WaveViewer.EndMsecs;

                // Each step stops the whole crossfade when ExecuteCutWithArguments returns false;
                // the finally block still resets the cursor.
                if (OwnerForm.ExecuteCutWithArguments(Args) == false) return;

                // Moving the selection changes WaveViewer.StartMsecs and EndMsecs, so the
                // TotalMsecs and range in the second Args describe the earlier region, not the
                // original selection.
                WaveViewer.SelectMsecs(start2, startmsecs - 1);
                WaveViewer.WriteSelectionToFile(selected_cut2);

                Args = new CutArguments();

                Args.IsEffectsArgument = false;
                Args.ProcessWhenFinished = false;
                Args.DoNotShowProgressBar = true;

                Args.CutArgs.Add(effects_arg2);
                Args.TotalMsecs = WaveViewer.EndMsecs - WaveViewer.StartMsecs;

                Args.InputFilename = selected_cut2;
                Args.OutputFilenames.Add(fade_out_file);

                Args.StartMsecs = WaveViewer.StartMsecs;
                Args.EndMsecs = WaveViewer.EndMsecs;

                if (OwnerForm.ExecuteCutWithArguments(Args) == false) return;

                Args = new CutArguments();

                Args.IsEffectsArgument = false;
                Args.ProcessWhenFinished = false;
                Args.DoNotShowProgressBar = true;
                
                Args.CutArgs.Add(cross_fade);
                // The mix has two inputs, so TotalMsecs is twice the length of the region selected
                // at that moment.
                Args.TotalMsecs = 2*(WaveViewer.EndMsecs - WaveViewer.StartMsecs);

                Args.InputFilename = selected_cut;
                Args.OutputFilenames.Add(final_file);

                Args.StartMsecs = WaveViewer.StartMsecs;
                Args.EndMsecs = WaveViewer.EndMsecs;

                if (OwnerForm.ExecuteCutWithArguments(Args) == false) return;

                // Selects from the earlier region's start to the original end, deletes it and
                // inserts the mixed file at start2, then reselects the earlier region's old range.
                OwnerForm.WaveViewer.SelectMsecs(start2, endmsecs);
                WaveViewer.Delete(false, true);

                OwnerForm.ImportFile(final_file, true, start2, -1);

                WaveViewer.SelectMsecs(start2, startmsecs - 1);

                WaveViewer.UndoManager.UpdateUndoActionsForMultipleActions(lstClones);
                WaveViewer.UndoManager.SetupUndoMenuItems();
            }
            finally
            {
                OwnerForm.Cursor = null;
            }
        }

        /// <summary>
        /// Applies the dialog's crossfade at the boundary endmsecs, using CrossFadeDuration and the
        /// fade flags that GetArgs set. When startmsecs is 0 and CrossFadeFadeIn is set, the
        /// track's first CrossFadeDuration ms are faded in first. When the fade would reach the
        /// last millisecond, the last CrossFadeDuration ms are faded out if CrossFadeFadeOut is
        /// set, and otherwise the method stops. The boundary step then mixes a faded-out piece
        /// before endmsecs with a faded-in piece after it, replaces both with the mix and adds two
        /// labels.
        /// </summary>
        public void CrossFadeFromEffectsForm(Custom4dotsWaveViewer WaveViewer, frmMain OwnerForm,int startmsecs,int endmsecs)
        {
            // Only a range that begins at the very start of the track gets this extra fade-in.
            if (startmsecs == 0 && this.CrossFadeFadeIn)
            {
                try
                {
                    OwnerForm.Cursor = Cursors.WaitCursor;

                    string fade_in_file = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
                    Module.GeneratedTemporaryFiles.Add(fade_in_file);

                    string fade_in_output_file = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
                    Module.GeneratedTemporaryFiles.Add(fade_in_output_file);
                    int start = 0;
                    // end equals the duration, so the fade in the filter spans the whole written
                    // piece from 0 to CrossFadeDuration ms.
                    int end = this.CrossFadeDuration;

                    WaveViewer.WriteToFile(start,end, fade_in_file);

                    CutArguments CArgs = new CutArguments();
                    CArgs.IsEffectsArgument = true;
                    CArgs.ProcessWhenFinished = false;
                    CArgs.DoNotShowProgressBar = true;

                    CArgs.StartMsecs = start;
                    CArgs.EndMsecs = end;
                    string fade_in_arg = " -y -i \"" + fade_in_file + "\" -af \"";
                    fade_in_arg += "afade=t=in:st=0:d=" + TimeUpDownControl.MsecsToSecsString(end);
                    fade_in_arg += "\"";
                    fade_in_arg += " \"" + fade_in_output_file + "\"";
                    CArgs.CutArgs.Add(fade_in_arg);
                    CArgs.TotalMsecs = end - start;
                    CArgs.InputFilename = fade_in_file;
                    CArgs.OutputFilenames.Add(fade_in_output_file);

                    if (OwnerForm.ExecuteCutWithArguments(CArgs) == false) return;
                }
                finally
                {
                    OwnerForm.Cursor = null;
                }
            }
            
            // Example: duration 2000, endmsecs 58500 and a 60000 ms track give 60500, past the
            // last millisecond 59999, so the tail checks below decide what happens.
            int fade_out_ends_at = this.CrossFadeDuration + endmsecs;

            // Without the fade-out flag nothing further is done once the fade would run past the
            // end of the track.
            if (fade_out_ends_at >= WaveViewer.MSecsLength-1 && !this.CrossFadeFadeOut) return;

            if (fade_out_ends_at >= WaveViewer.MSecsLength-1 && this.CrossFadeFadeOut)
            {
                try
                {
                    OwnerForm.Cursor = Cursors.WaitCursor;

                    string fade_out_file = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
                    Module.GeneratedTemporaryFiles.Add(fade_out_file);

                    string fade_out_output_file = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
                    Module.GeneratedTemporaryFiles.Add(fade_out_output_file);
                    // The tail piece is the last CrossFadeDuration milliseconds, ending at
                    // MSecsLength - 1.
                    int start2 = WaveViewer.MSecsLength-1 - this.CrossFadeDuration;
                    int end2 = WaveViewer.MSecsLength-1;

                    WaveViewer.WriteToFile(start2, end2, fade_out_file);

                    CutArguments CArgs = new CutArguments();
                    CArgs.IsEffectsArgument = true;
                    CArgs.ProcessWhenFinished = false;
                    CArgs.DoNotShowProgressBar = true;

                    CArgs.StartMsecs = start2;
                    CArgs.EndMsecs = end2;
                    string fade_out_arg = " -y -i \"" + fade_out_file + "\" -af \"";
                    fade_out_arg += "afade=t=out:st=0:d=" + TimeUpDownControl.MsecsToSecsString(this.CrossFadeDuration);
                    fade_out_arg += "\"";
                    fade_out_arg += " \"" + fade_out_output_file + "\"";
                    CArgs.CutArgs.Add(fade_out_arg);
                    CArgs.TotalMsecs = end2 - start2;
                    CArgs.InputFilename = fade_out_file;
                    CArgs.OutputFilenames.Add(fade_out_output_file);

                    if (OwnerForm.ExecuteCutWithArguments(CArgs) == false) return;
                }
                finally
                {
                    OwnerForm.Cursor = null;
                }
            }

            // The boundary mix below also runs after the tail fade; fade_length is then cut down
            // to what remains after endmsecs.
            string fade_out_file2 = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            string fade_out_output_file2 = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            string fade_in_file2 = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            string fade_in_output_file2 = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            string final_file = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";            
            Module.GeneratedTemporaryFiles.Add(fade_out_file2);
            Module.GeneratedTemporaryFiles.Add(fade_out_output_file2);
            Module.GeneratedTemporaryFiles.Add(fade_in_file2);
            Module.GeneratedTemporaryFiles.Add(fade_in_output_file2);
            Module.GeneratedTemporaryFiles.Add(final_file);
            // Fade length is capped by the audio left after endmsecs. With the example above,
            // min(2000, 60000 - 1 - 58500) gives 1499.
            int fade_length = Math.Min(this.CrossFadeDuration, WaveViewer.MSecsLength - 1 - endmsecs);

            // effects_arg fades in the piece after the boundary, which is written to
            // fade_out_file2, and effects_arg2 fades out the piece before it, which is written to
            // fade_in_file2.
            string effects_arg = " -y -i \"" + fade_out_file2 + "\" -af \"";
            effects_arg += "afade=t=in:st=0:d=" + TimeUpDownControl.MsecsToSecsString(fade_length);
            effects_arg += "\"";
            effects_arg += " \"" + fade_out_output_file2 + "\"";

            string effects_arg2 = " -y -i \"" + fade_in_file2 + "\" -af \"";
            effects_arg2 += "afade=t=out:st=0:d=" + TimeUpDownControl.MsecsToSecsString(fade_length);
            effects_arg2 += "\"";
            effects_arg2 += " \"" + fade_in_output_file2 + "\"";

            // The faded-out piece and the faded-in piece are mixed into final_file, with volume=2
            // raising the two-input amix back up.
            string cross_fade = " -y -i \"" + fade_in_output_file2 + "\" -i \"" + fade_out_output_file2 + "\" -filter_complex \"";
            cross_fade += "amix=inputs=2,volume=2";
            cross_fade += "\"";
            cross_fade += " \"" + final_file + "\"";

            try
            {
                OwnerForm.Cursor = Cursors.WaitCursor;

                // Example: duration 2000, endmsecs 10000 in a 60000 ms track give fade_length
                // 2000, a piece after the boundary of 10000 to 12000 and deltamsecs 2000.
                int startmsecs2 = endmsecs;
                int endmsecs2 = Math.Min(WaveViewer.MSecsLength - 1, endmsecs + fade_length);
                int deltamsecs = endmsecs2 - startmsecs2;

                int start2 = Math.Max(0, startmsecs2 - deltamsecs - 1);

                WaveViewer.WriteToFile(startmsecs2,endmsecs2,fade_out_file2);
                
                CutArguments Args = new CutArguments();

                Args.IsEffectsArgument = false;
                Args.ProcessWhenFinished = false;
                Args.DoNotShowProgressBar = true;

                Args.StartMsecs = startmsecs2;
                Args.EndMsecs = endmsecs2;
                Args.CutArgs.Add(effects_arg);
                Args.TotalMsecs = endmsecs2 - startmsecs2;

                Args.InputFilename = fade_out_file2;
                Args.OutputFilenames.Add(fade_out_output_file2);

                if (OwnerForm.ExecuteCutWithArguments(Args) == false) return;

                // The piece before the boundary ends one millisecond before endmsecs and starts
                // fade_length plus one earlier, clamped at zero; with the example it is 7999 to
                // 9999.
                start2 = Math.Max(0, endmsecs - fade_length - 1);
                WaveViewer.WriteToFile(start2, endmsecs - 1, fade_in_file2);

                Args = new CutArguments();

                Args.IsEffectsArgument = false;
                Args.ProcessWhenFinished = false;
                Args.DoNotShowProgressBar = true;

                Args.StartMsecs = start2;
                Args.EndMsecs = endmsecs - 1;
                Args.CutArgs.Add(effects_arg2);
                Args.TotalMsecs = (endmsecs - 1) - start2;

                Args.InputFilename = fade_in_file2;
                Args.OutputFilenames.Add(fade_in_output_file2);

                if (OwnerForm.ExecuteCutWithArguments(Args) == false) return;

                Args = new CutArguments();

                Args.IsEffectsArgument = false;
                Args.ProcessWhenFinished = false;
                Args.DoNotShowProgressBar = true;

                Args.CutArgs.Add(cross_fade);
                Args.TotalMsecs = 2* (endmsecs2-startmsecs2);

                Args.InputFilename = fade_out_file2;
                Args.OutputFilenames.Add(final_file);

                Args.StartMsecs = start2;
                Args.EndMsecs = endmsecs2;

                if (OwnerForm.ExecuteCutWithArguments(Args) == false) return;

                // Deletes from start2 to endmsecs2 (7999 to 12000 in the example) and inserts the
                // mix at start2, so the track shortens by about fade_length.
                WaveViewer.Delete(false, true, false, true, start2, endmsecs2);

                OwnerForm.ImportFile(final_file, true, start2, -1);

                // half1 is half the length of the piece before the boundary and half2 half the
                // piece after it; the example gives 1000 and 1000, so labels are added at 7999 and
                // at 10000 - 1000 + 2 = 9002, each with -1000 as the second argument. Decimal
                // division keeps the halving exact before truncation to int.
                int half1 = (int)((endmsecs - 1m - start2) / 2);

                int half2 = (int)((decimal)(endmsecs2-startmsecs2) / 2);

                WaveViewer.AddLabelMsecs(start2, -half1);
                WaveViewer.AddLabelMsecs(startmsecs2-half1+2, -half2);
            }
            finally
            {
                OwnerForm.Cursor = null;
            }
        }

        /// <summary>
        /// Produces silence as long as the selection with FFmpeg's anullsrc source and runs it
        /// through ExecuteCutWithArguments with no input file. The undo action and clones are
        /// handled the same way as in FadeInOut.
        /// </summary>
        public static void Silence(Custom4dotsWaveViewer WaveViewer, frmMain OwnerForm)
        {
            WaveViewer.UndoManager.AddUndoAction(UndoActionType.Silence);
            List<UndoAction> lstClones = WaveViewer.UndoManager.CloneUndoActions();

            string output_file = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            Module.GeneratedTemporaryFiles.Add(output_file);
                       
            int total_msecs = WaveViewer.EndMsecs - WaveViewer.StartMsecs;

            // -f lavfi takes a generated source instead of a file. The length is given in seconds
            // with one decimal, so 2340 ms becomes 2.3, and a decimal comma from the current
            // culture is turned into the dot FFmpeg expects.
            string effects_arg = " -y -f lavfi -i anullsrc -t " + ((float)total_msecs/1000).ToString("#0.0").Replace(",", ".");

            effects_arg += " \"" + output_file + "\"";

            try
            {
                OwnerForm.Cursor = Cursors.WaitCursor;

                frmLog.WriteToLog("Silence Effect",true);
                CutArguments Args = new CutArguments();

                Args.IsEffectsArgument = true;
                Args.ProcessWhenFinished = false;
                Args.DoNotShowProgressBar = true;

                Args.CutArgs.Add(effects_arg);
                Args.TotalMsecs = WaveViewer.EndMsecs - WaveViewer.StartMsecs;

                Args.InputFilename = "";
                Args.OutputFilenames.Add(output_file);
                Args.StartMsecs = WaveViewer.StartMsecs;
                Args.EndMsecs = WaveViewer.EndMsecs;

                OwnerForm.ExecuteCutWithArguments(Args);
                WaveViewer.UndoManager.UpdateUndoActionsForMultipleActions(lstClones);
                WaveViewer.UndoManager.SetupUndoMenuItems();
            }
            finally
            {
                OwnerForm.Cursor = null;
            }
        }

        /// <summary>
        /// Builds the dialog result from the checked effects. Both exits set DialogResult, which
        /// closes the dialog when it is shown modally.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // If the selected effect is not checked, the user is asked whether to add it;
            // answering No leaves it out of the result.
            if (!this.lstEffect.GetItemChecked(this.lstEffect.SelectedIndex))
            {
                if (Module.ShowQuestionDialogYesFocus(TranslateHelper.Translate("Would you like to Add Audio Effect") + " : " + this.lstEffect.Text + " ?",TranslateHelper.Translate("Add Audio Effect")) == System.Windows.Forms.DialogResult.Yes)
                {
                    this.lstEffect.SetItemChecked(this.lstEffect.SelectedIndex, true);
                }
            }

            // The shown effect's entry (and the CrossFade* fields) are read again from its
            // controls, which may have changed without an event that refreshes them.
            UpdateArgsTxt();

            // When Crossfade is checked, the dialog returns without building ffmpeg
            // arguments. The caller then reads the CrossFade* fields, which GetArgs filled in.
            if (this.lstEffect.GetItemChecked((int)EffectType.CrossFade))
            {
                // EffectArgs and TotalArgs keep whatever they held before; only the CrossFade*
                // fields carry the result.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }
            
            // Example: with Echo and Swap Stereo Channels checked, the result is the input token,
            // -af with the aecho filter in quotes, the two -map_channel options, then the quoted
            // output token.
            EffectArgs = " -y -i \"EFFECT_INPUT_FILEPATH\"";
            
            string args = GetTotalArgs();
            
            if (args != string.Empty)
            {
                EffectArgs += " -af \"";
                EffectArgs += args;
                EffectArgs += "\"";
            }

            // The channel options sit between the filter chain and the output; when OtherArgs is
            // empty only spaces are added.
            EffectArgs += " " + this.OtherArgs + " ";
            
            EffectArgs += " \"EFFECT_OUTPUT_FILEPATH\"";

            // With neither filters nor channel options EffectArgs is emptied, for example when
            // only Normalize is checked.
            if (args == string.Empty && this.OtherArgs==string.Empty)
            {
                EffectArgs = string.Empty;
            }

            this.TotalArgs = args;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Reads the control built for CurrentEffectType and returns its filter string, also
        /// storing it in lstArgs at the selected index. Branches that read settings cast
        /// fplEffect.Controls[0] to the type ShowEffect created, so this must run after ShowEffect
        /// for the same effect. An effect with no branch, such as Normalize, yields an empty
        /// string.
        /// </summary>
        private string GetArgs()
        {
            string filter = "";

            if (this.CurrentEffectType == EffectType.FadeIn)
            {
                ucFade f = (ucFade)this.fplEffect.Controls[0];
                // afade with st=0 starts at the beginning of its input; d is the duration in
                // seconds with two decimals and curve comes from the control.
                filter += "afade=t=in:st=0:curve=" + f.GetCurve() + ":d=" + Module.DecimalToString(f.nudDuration.Value, 2);
            }
            else if (this.CurrentEffectType == EffectType.FadeOut)
            {
                ucFade f = (ucFade)fplEffect.Controls[0];
                
                if (f.chkFadeOut.Checked)
                {
                    // The start stays a placeholder because it depends on the length of the audio
                    // the filter runs on; btnPreview_Click replaces it for the preview. Example: a
                    // 2.5 second fade sets FadeOutMsecs to 2500.
                    filter += "afade=t=out:st=EFFECTS_INPUT_FADEOUT_START_MSECS:curve=" + f.GetCurve() + ":d=" + Module.DecimalToString(f.nudDuration.Value, 2);
                    this.FadeOutMsecs = (int)(f.nudDuration.Value * 1000);
                }
                else
                {                    
                    filter += "afade=t=out:st=0:curve=" + f.GetCurve() + ":d=" + Module.DecimalToString(f.nudDuration.Value, 2);
                }
            }
            else if (this.CurrentEffectType == EffectType.CrossFade)
            {
                // Crossfade builds no filter, so its lstArgs entry becomes empty and GetTotalArgs
                // skips it.
                ucFade f = (ucFade)fplEffect.Controls[0];
                CrossFadeType = f.GetCurve();
                CrossFadeDuration = (int)(f.nudDuration.Value * 1000);
                CrossFadeFadeIn = f.chkCrossfadeFadeIn.Checked;
                CrossFadeFadeOut = f.chkCrossfadeFadeOut.Checked;
            }
            else if (this.CurrentEffectType == EffectType.Echo)
            {
                ucEcho f = (ucEcho)this.fplEffect.Controls[0];
                // aecho takes in_gain:out_gain:delays:decays, where delays and decays are
                // '|'-separated lists with one value per NumericUpDown in fplDelays and fplDecays,
                // giving a shape like aecho=a:b:d1|d2:k1|k2.
                filter += "aecho=" + Module.DecimalToString(f.nudInputGain.Value, 1) + ":" + Module.DecimalToString(f.nudOutputGain.Value, 1) + ":";
                 
                for (int i = 0; i < f.fplDelays.Controls.Count; i++)
                {                    
                    NumericUpDown nudDelay = (NumericUpDown)f.fplDelays.Controls[i];
                    if (i != 0) filter += "|";
                    filter += Module.DecimalToString(nudDelay.Value,1);
                }

                filter += ":";

                for (int i = 0; i < f.fplDecays.Controls.Count; i++)
                {
                    NumericUpDown nudDecay = (NumericUpDown)f.fplDecays.Controls[i];
                    if (i != 0) filter += "|";
                    filter += Module.DecimalToString(nudDecay.Value,1);
                }
            }
            else if (this.CurrentEffectType == EffectType.AllPass)
            {
                ucAllPass f = (ucAllPass)this.fplEffect.Controls[0];
                filter += "allpass=f=" + Module.DecimalToString(f.nudFrequency.Value, 2) + ":width_type=" + f.GetWidthType() + ":w=" + Module.DecimalToString(f.nudWidth.Value, 2);
            }
            else if (this.CurrentEffectType == EffectType.Phaser)
            {
                ucPhaser f = (ucPhaser)this.fplEffect.Controls[0];
                filter += "aphaser=in_gain=" + Module.DecimalToString(f.nudInputGain.Value, 2) + ":out_gain=" + Module.DecimalToString(f.nudOutputGain.Value, 2) + ":delay=" + Module.DecimalToString(f.nudDelay.Value,2) + ":decay=" + Module.DecimalToString(f.nudDecay.Value) + ":speed=" + Module.DecimalToString(f.nudSpeed.Value,2) + ":type="+f.GetModulationType();
            }
            else if (this.CurrentEffectType == EffectType.Tempo)
            {
                ucTempo f = (ucTempo)this.fplEffect.Controls[0];
                filter += "atempo=" + Module.DecimalToString(f.nudTempo.Value,2);
            }
            else if (this.CurrentEffectType == EffectType.BandPass)
            {
                ucBandPass f = (ucBandPass)this.fplEffect.Controls[0];
                // csg is 1 when chkCsg is checked and 0 otherwise.
                filter += "bandpass=f=" + Module.DecimalToString(f.nudFrequency.Value, 2) + ":width_type=" + f.GetWidthType() + ":w=" + Module.DecimalToString(f.nudWidth.Value,2) + ":csg=" + (f.chkCsg.Checked ? "1" : "0");
            }
            else if (this.CurrentEffectType == EffectType.BandReject)
            {                
                ucAllPass f = (ucAllPass)this.fplEffect.Controls[0];
                filter += "bandreject=f=" + Module.DecimalToString(f.nudFrequency.Value, 2) + ":width_type=" + f.GetWidthType() + ":w=" + Module.DecimalToString(f.nudWidth.Value,2);
            }
            else if (this.CurrentEffectType == EffectType.Bass)
            {
                ucBass f = (ucBass)this.fplEffect.Controls[0];
                filter += "bass=g=" + Module.DecimalToString(f.nudGain.Value, 2) + ":f=" + Module.DecimalToString(f.nudFrequency.Value, 2) + ":width_type=" + f.GetWidthType() + ":w=" + Module.DecimalToString(f.nudWidth.Value,2);
            }
            else if (this.CurrentEffectType == EffectType.Bs2b)
            {
                ucBs2b f = (ucBs2b)this.fplEffect.Controls[0];
                filter += "bs2b=fcut=" + Module.DecimalToString(f.nudCut.Value) + ":feed=" + Module.DecimalToString(f.nudFeedLevel.Value);
            }
            else if (this.CurrentEffectType == EffectType.Chorus)
            {
                ucChorus f = (ucChorus)this.fplEffect.Controls[0];
                // chorus takes in_gain:out_gain followed by four colon-separated lists of delays,
                // decays, speeds and depths, each built from its panel in that order with '|'
                // between values.
                filter += "chorus=" + Module.DecimalToString(f.nudInputGain.Value, 2) + ":" + Module.DecimalToString(f.nudOutputGain.Value, 2) + ":";

                for (int i = 0; i < f.fplDelays.Controls.Count; i++)
                {
                    NumericUpDown nudDelay = (NumericUpDown)f.fplDelays.Controls[i];
                    if (i != 0) filter += "|";
                    filter += Module.DecimalToString(nudDelay.Value, 1);
                }

                filter += ":";

                for (int i = 0; i < f.fplDecays.Controls.Count; i++)
                {
                    NumericUpDown nudDecay = (NumericUpDown)f.fplDecays.Controls[i];
                    if (i != 0) filter += "|";
                    filter += Module.DecimalToString(nudDecay.Value, 1);
                }

                filter += ":";

                for (int i = 0; i < f.fplSpeeds.Controls.Count; i++)
                {
                    NumericUpDown nudSpeed = (NumericUpDown)f.fplSpeeds.Controls[i];
                    if (i != 0) filter += "|";
                    filter += Module.DecimalToString(nudSpeed.Value, 1);
                }

                filter += ":";

                for (int i = 0; i < f.fplDepths.Controls.Count; i++)
                {
                    NumericUpDown nudDepth = (NumericUpDown)f.fplDepths.Controls[i];
                    if (i != 0) filter += "|";
                    filter += Module.DecimalToString(nudDepth.Value, 1);
                }
            }
            else if (this.CurrentEffectType == EffectType.EarWax)
            {                
                filter += "earwax";
            }
            else if (this.CurrentEffectType == EffectType.Equalizer)
            {
                ucEqualizer f = (ucEqualizer)this.fplEffect.Controls[0];
                // The equalizer control builds its own filter string.
                filter += f.GetArgs();
            }
            else if (this.CurrentEffectType == EffectType.Highpass)
            {
                ucHighpass f = (ucHighpass)this.fplEffect.Controls[0];
                filter += "highpass=p=" + Module.DecimalToString(f.nudPoles.Value) + ":f=" + Module.DecimalToString(f.nudFrequency.Value) + ":width_type=" + f.GetWidthType() + ":w=" + Module.DecimalToString(f.nudWidth.Value,3);
            }
            else if (this.CurrentEffectType == EffectType.Lowpass)
            {
                ucHighpass f = (ucHighpass)this.fplEffect.Controls[0];
                filter += "lowpass=p=" + Module.DecimalToString(f.nudPoles.Value) + ":f=" + Module.DecimalToString(f.nudFrequency.Value) + ":width_type=" + f.GetWidthType() + ":w=" + Module.DecimalToString(f.nudWidth.Value, 3);
            }
            else if (this.CurrentEffectType == EffectType.Treble)
            {
                ucBass f = (ucBass)this.fplEffect.Controls[0];
                filter += "treble=g=" + Module.DecimalToString(f.nudGain.Value, 2) + ":f=" + Module.DecimalToString(f.nudFrequency.Value, 2) + ":width_type=" + f.GetWidthType() + ":w=" + Module.DecimalToString(f.nudWidth.Value,2);
            }
            else if (this.CurrentEffectType == EffectType.Flanger)
            {
                ucFlanger f = (ucFlanger)this.fplEffect.Controls[0];
                filter += "flanger=delay=" + Module.DecimalToString(f.nudDelay.Value, 2) + ":depth=" + Module.DecimalToString(f.nudDepth.Value, 2) + ":regen=" + Module.DecimalToString(f.nudRegen.Value, 2) + ":width=" + Module.DecimalToString(f.nudWidth.Value, 2) + ":speed=" + Module.DecimalToString(f.nudSpeed.Value,2) + ":shape="+f.GetShape()+":phase=" + Module.DecimalToString(f.nudPhase.Value, 2) + ":interp="+f.GetInterpolation();
            }
            else if (this.CurrentEffectType == EffectType.Volume)
            {
                ucVolume f = (ucVolume)this.fplEffect.Controls[0];
                // The volume text comes from the control as it is.
                filter += "volume=" + f.GetVolume();
            }
            else if (this.CurrentEffectType == EffectType.SilenceRemove)
            {
                ucSilenceRemove f = (ucSilenceRemove)this.fplEffect.Controls[0];
                // The stop_* values reuse the start controls, so both sides always receive the
                // same period, duration and threshold. Leave Silence keeps that duration of silence
                // at each end (FFmpeg no longer has leave_silence).
                string leave = f.chkLeaveSilence.Checked ? Module.DecimalToString(f.nudStartDuration.Value, 2) : "0";
                filter += "silenceremove=start_periods=" + Module.DecimalToString(f.nudStartPeriods.Value) + ":start_duration=" + Module.DecimalToString(f.nudStartDuration.Value, 2) + ":start_threshold=" + f.GetStartThreshold() + ":stop_periods=" + Module.DecimalToString(f.nudStartPeriods.Value) + ":stop_duration=" + Module.DecimalToString(f.nudStartDuration.Value, 2) + ":stop_threshold=" + f.GetStartThreshold() + ":start_silence=" + leave + ":stop_silence=" + leave;
            }
            else if (this.CurrentEffectType == EffectType.NoiseReduction)
            {
                // Two filters in one entry keep roughly 200 Hz to 3000 Hz; the comma joins them
                // inside the -af chain in the same way as the commas GetTotalArgs adds.
                filter += "highpass=f=200, lowpass=f=3000";
            }
            else if (this.CurrentEffectType == EffectType.StereoToMono)
            {
                // pan makes two output channels, each half the left input plus half the right, so
                // both carry the same mix.
                filter += "pan=2c|c0=.5*c0+.5*c1|c1=.5*c0+.5*c1";
            }
            else if (this.CurrentEffectType == EffectType.Reverse)
            {   
                filter += "areverse";
            }
            else if (this.CurrentEffectType == EffectType.SwapStereoChannels)
            {
                // Output channel 0 takes input channel 1 and output channel 1 takes input channel
                // 0, which swaps them. The options are written straight into lstArgs and the
                // method returns an empty filter.
                string args = " -map_channel 0.0.1 -map_channel 0.0.0 ";
                this.lstArgs[this.lstEffect.SelectedIndex] = args;
            }
            else if (this.CurrentEffectType == EffectType.MuteStereoChannels)
            {
                string args;
                // Index 0 maps -1 to the first output channel, muting it and keeping the second;
                // any other index keeps the first and mutes the second.
                if (((ucMuteStereoChannels)this.fplEffect.Controls[0]).cmbMuteChannels.SelectedIndex == 0)
                {
                    args = " -map_channel -1 -map_channel 0.0.1 ";
                }
                else
                {
                    args = " -map_channel 0.0.0 -map_channel -1 ";
                }
                this.lstArgs[this.lstEffect.SelectedIndex] = args;
            }

            // The filter is stored for all other effects, including an empty one, so the entry
            // always reflects the current controls.
            if(this.CurrentEffectType!=EffectType.SwapStereoChannels && this.CurrentEffectType!=EffectType.MuteStereoChannels)
            {
                this.lstArgs[this.lstEffect.SelectedIndex] = filter;
            }            

            return filter;
        }

        /// <summary>
        /// Walks all list items in index order, joins the filter entries of checked effects with
        /// commas and collects the options of checked channel effects into OtherArgs. Example: Fade
        /// In and Volume checked give "afade=...,volume=..."; with nothing checked both results are
        /// empty. The chain follows list order, not the order in which effects were checked.
        /// </summary>
        private string GetTotalArgs()
        {
            this.OtherArgs = "";

            string Args = "";

            for (int i = 0; i < this.lstEffect.Items.Count; i++)
            {                
                // SwapStereoChannels and MuteStereoChannels hold -map_channel
                // options rather than filters, so they go to OtherArgs outside the -af chain.
                // Every other checked entry is joined into one comma-separated filter chain.
                if (i != (int)EffectType.MuteStereoChannels && i!=(int)EffectType.SwapStereoChannels)
                {                
                    if (this.lstEffect.GetItemChecked(i) && this.lstArgs[i] != "")
                    {
                        // An unchecked effect is left out even if lstArgs holds text for it, and
                        // so is a checked effect whose entry is empty.
                        Args += this.lstArgs[i] + ",";
                    }
                }
                else
                {
                    if (this.lstEffect.GetItemChecked(i))
                    {
                        //->usually -map_channel 0.0.1 -map_channel 0.0.0
                        OtherArgs += this.lstArgs[i];
                    }
                }
            }

            // Every appended entry ends with a comma, so trimming one character removes only the
            // last separator.
            if (Args.EndsWith(","))
            {
                Args = Args.Substring(0, Args.Length - 1);
            }

            return Args;
        }

        /// <summary>
        /// Renders and plays a short preview of the text box filter plus the checked channel
        /// options, using audio from the start of the selection. The handler blocks in a DoEvents
        /// loop until the worker has run FFmpeg and started playback; the progress bar then
        /// advances on the timer.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            // An earlier preview file is still held by the reader and player, so they are released
            // before deleting it. On the first preview they are null and the inner catch takes the
            // exception, so the delete still runs.
            if (File.Exists(this.PreviewFilepath))
            {
                try
                {
                    try
                    {
                        SoundOutputWaveFileReader.Close();
                        SoundOutputWaveFileReader.Dispose();
                        SoundOutput.Dispose();
                    }
                    catch
                    {
                    }
                    File.Delete(this.PreviewFilepath);
                }
                catch
                {
                }

            }

            // Called for its side effect on OtherArgs; the filter part of the preview comes from
            // txtEffectArgs below.
            string args = GetTotalArgs();

            // The preview is the shorter of the configured seconds and the selection. Example: 10
            // seconds configured and a 4500 ms selection give msecs 4500 and PreviewTime 4 after
            // integer division.
            int msecs = Math.Min(Settings.Default.EffectPreviewSeconds * 1000, frmMainOwner.WaveViewer.EndMsecs - frmMainOwner.WaveViewer.StartMsecs);
            this.PreviewTime = msecs / 1000;

            // The preview reads the edited audio: the start of the selection, written to a WAV.
            Module.GeneratedTemporaryFiles.Add(this.InputFilepath);
            frmMainOwner.WaveViewer.WriteToFile(frmMainOwner.WaveViewer.StartMsecs, frmMainOwner.WaveViewer.StartMsecs + msecs, this.InputFilepath);
            // Only the input is named here; Preview appends the quoted output path.
            this.PreviewArgs = " -y -i \"" + this.InputFilepath + "\"";
            
            // Text typed into the details box is used as it stands, so edited filter text can be
            // previewed.
            if (txtEffectArgs.Text.Trim() != string.Empty)
            {
                this.PreviewArgs += " -af \"";
                this.PreviewArgs += txtEffectArgs.Text;
                this.PreviewArgs += "\"";
            }

            PreviewArgs += " " + this.OtherArgs + " ";

            try
            {
                // The timer is stopped and the bar reset before the run; bwPreview_ProgressChanged
                // starts the timer again once FFmpeg has finished.
                timPreview.Enabled = false;
                lblTime.Text = "";
                lblTime.Visible = true;
                pgPreview.Value = 0;
                pgPreview.Visible = true;
                btnPreview.Enabled = false;
                this.pgPreview.Maximum = this.PreviewTime;

                // The fade-out start is the previewed length minus the fade length, counted from
                // the start of the preview. For example, 8000 ms and FadeOutMsecs 2000 give "6".
                // The result is then substituted into the placeholder.
                string seconds = TimeUpDownControl.MsecsToSecsString(msecs-this.FadeOutMsecs);

                this.PreviewArgs = this.PreviewArgs.Replace("EFFECTS_INPUT_FADEOUT_START_MSECS", seconds);

                // ProgressChanged is raised on the UI thread, which the DoEvents loop keeps
                // pumping while the worker runs.
                bwPreview.RunWorkerAsync(PreviewArgs);

                while (bwPreview.IsBusy) System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside DoWork do not reach this catch; BackgroundWorker passes
                // them to RunWorkerCompleted instead.
                Module.ShowMessage("Error could not Play Preview !");
            }
        }

        /// <summary>
        /// Runs FFmpeg synchronously on the worker thread with the preview arguments and
        /// PreviewFilepath appended as output, waits for it to exit and logs what it wrote to
        /// stderr. The 64-bit or 32-bit executable is chosen from settings and started with the
        /// application folder as working directory. It returns PreviewFilepath whatever the exit
        /// code.
        /// </summary>
        private string Preview(string preview_args)
        {
            frmLog.WriteToLog("Preview Effect",true);    


            Process psFFMpeg = new Process();
            if (Settings.Default.FFMPEG64Bit == 1)
            {
                psFFMpeg.StartInfo.FileName = "ffmpeg64 ";
            }
            else
            {
                psFFMpeg.StartInfo.FileName = "ffmpeg32 ";
            }

            psFFMpeg.StartInfo.WorkingDirectory = Application.StartupPath;
            psFFMpeg.StartInfo.CreateNoWindow = true;
            psFFMpeg.StartInfo.UseShellExecute = false;
            psFFMpeg.StartInfo.RedirectStandardError = true;
            psFFMpeg.StartInfo.RedirectStandardOutput = true;
            // Both streams are redirected and read asynchronously so neither pipe fills up and
            // stalls FFmpeg while WaitForExit waits.
            psFFMpeg.OutputDataReceived += new DataReceivedEventHandler(psFFMpeg_OutputDataReceived);
            psFFMpeg.ErrorDataReceived += new DataReceivedEventHandler(psFFMpeg_ErrorDataReceived);
            psFFMpeg.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            // Reset before each run so the log entry holds only this run's output.
            LastFFMpegOutput = "";
            last_line = "";
            psFFMpeg.StartInfo.Arguments = preview_args + " \"" + PreviewFilepath + "\"";
            frmLog.WriteToLog("Executing FFMPEG with Arguments " + psFFMpeg.StartInfo.Arguments,true);
            psFFMpeg.Start();
            psFFMpeg.BeginErrorReadLine();
            psFFMpeg.BeginOutputReadLine();
            // The parameterless WaitForExit also waits for the asynchronous output handlers to
            // finish, so LastFFMpegOutput is complete when it is logged.
            psFFMpeg.WaitForExit();
            psFFMpeg.Close();
            psFFMpeg.Dispose();
            psFFMpeg = null;
            frmLog.WriteToLog(LastFFMpegOutput);
            return PreviewFilepath;
        }

        private string LastFFMpegOutput = "";
        string last_line = "";
        /// <summary>
        /// Raised for each stderr line, where FFmpeg writes its progress and messages. e.Data is
        /// null once the stream ends, so last_line keeps the last real line while LastFFMpegOutput
        /// gets one empty line for the null.
        /// </summary>
        private void psFFMpeg_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            string line = e.Data;
            Console.WriteLine(line);
            if (line != null)
            {
                last_line = line;
            }
            LastFFMpegOutput += line + "\r\n";
        }

        private void psFFMpeg_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {

        }       

        /// <summary>
        /// After FFmpeg finishes, reports progress 0 to start the timer, then swaps in a new reader
        /// and player for the preview file and starts playback. Play returns at once, so the sound
        /// continues after the worker completes.
        /// </summary>
        private void bwPreview_DoWork(object sender, DoWorkEventArgs e)
        {
            string filepath = Preview(e.Argument.ToString());
            if (filepath != string.Empty)
            {
                bwPreview.ReportProgress(0);

                if (SoundOutputWaveFileReader != null)
                {
                    SoundOutputWaveFileReader.Close();
                    SoundOutputWaveFileReader.Dispose();
                }

                if (SoundOutput != null)
                {
                    SoundOutput.Dispose();
                }

                // WaveChannel32 turns the reader's samples into a 32-bit float stream that WaveOut
                // plays on the device chosen by SpeakersIndex.
                SoundOutputWaveFileReader = new WaveFileReader(filepath);
                SoundOutput = new WaveOut();
                SoundOutput.DeviceNumber = this.SpeakersIndex;
                SoundOutput.Init(new WaveChannel32(SoundOutputWaveFileReader));
                SoundOutput.Play();
            }
        }

        /// <summary>
        /// An exception from DoWork arrives here in e.Error and is not examined.
        /// </summary>
        private void bwPreview_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
        }

        /// <summary>
        /// Progress 0 is the only value reported; it marks the start of playback.
        /// </summary>
        private void bwPreview_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 0)
            {
                pgPreview.Visible = true;
                this.timPreview.Enabled = true;
                this.timPreview.Interval = 1000;
            }
        }

        /// <summary>
        /// Advances the bar one step per second and shows the elapsed time. Example with Maximum 4:
        /// ticks one to four set values 1 to 4, and the fifth tick hides the bar and label, stops
        /// the timer and enables Preview again. With Maximum 0, from a selection under one second,
        /// the first tick does the hiding.
        /// </summary>
        private void timPreview_Tick(object sender, EventArgs e)
        {
            if (this.pgPreview.Value + 1 <= this.pgPreview.Maximum)
            {
                this.pgPreview.Value++;
                lblTime.Text = TimeUpDownControl.MsecsToStringShort(1000 * this.pgPreview.Value);
            }
            else if (this.pgPreview.Value == this.pgPreview.Maximum)
            {
                this.pgPreview.Visible = false;
                lblTime.Visible = false;
                this.timPreview.Enabled = false;
                this.btnPreview.Enabled = true;
            }
        }

        /// <summary>
        /// Removes the preview file and releases the reader and player; failures in either step are
        /// ignored.
        /// </summary>
        private void frmEffect_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (File.Exists(this.PreviewFilepath))
            {
                try
                {
                    File.Delete(this.PreviewFilepath);
                }
                catch
                {
                }

            }

            try
            {
                if (SoundOutputWaveFileReader != null)
                {
                    SoundOutputWaveFileReader.Close();
                    SoundOutputWaveFileReader.Dispose();
                }

                if (SoundOutput != null)
                {
                    SoundOutput.Dispose();
                }

                
            }
            catch
            {
            }
        }
                
        /// <summary>
        /// Applies volume=volumestr to the selection in the same way FadeInOut applies a fade:
        /// write the selection, run FFmpeg through ExecuteCutWithArguments, then store the undo
        /// clones taken before. volumestr goes into the filter unchanged, so it must already be in
        /// FFmpeg's volume syntax.
        /// </summary>
        public static void Volume(string volumestr, Custom4dotsWaveViewer WaveViewer, frmMain OwnerForm)
        {
            frmLog.WriteToLog("Volume Effect",true);
            WaveViewer.UndoManager.AddUndoAction(UndoActionType.SetVolume);
            List<UndoAction> lstClones = WaveViewer.UndoManager.CloneUndoActions();

            string selected_cut = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            string output_file = Settings.Default.TempPath + Guid.NewGuid().ToString() + ".wav";
            Module.GeneratedTemporaryFiles.Add(selected_cut);
            Module.GeneratedTemporaryFiles.Add(output_file);

            int endmsecs = WaveViewer.EndMsecs;
            int startmsecs = WaveViewer.StartMsecs;
            
            string effects_arg = " -y -i \"" + selected_cut + "\" -af \"";
            effects_arg += "volume=" + volumestr;
            effects_arg += "\"";
            effects_arg += " \"" + output_file + "\"";

            try
            {
                OwnerForm.Cursor = Cursors.WaitCursor;

                WaveViewer.WriteSelectionToFile(selected_cut);

                CutArguments Args = new CutArguments();

                Args.IsEffectsArgument = true;
                Args.ProcessWhenFinished = false;
                Args.DoNotShowProgressBar = true;

                Args.CutArgs.Add(effects_arg);
                Args.TotalMsecs = WaveViewer.EndMsecs - WaveViewer.StartMsecs;

                Args.InputFilename = selected_cut;
                Args.OutputFilenames.Add(output_file);

                Args.StartMsecs = WaveViewer.StartMsecs;
                Args.EndMsecs = WaveViewer.EndMsecs;

                OwnerForm.ExecuteCutWithArguments(Args);
                WaveViewer.UndoManager.UpdateUndoActionsForMultipleActions(lstClones);
                WaveViewer.UndoManager.SetupUndoMenuItems();
            }
            finally
            {
                OwnerForm.Cursor = null;
            }
        }

        /// <summary>
        /// Shows the help text for the selected effect's filter from ffmpeg-audio-effects.txt in
        /// the application folder. A section starts at the line containing a space, the filter name
        /// and "# TOC"; the text before that match is kept, and later marker lines starting with
        /// the same text stay in the section while the first that does not ends it. If no line
        /// matches, no dialog is shown.
        /// </summary>
        private void btnInfo_Click(object sender, EventArgs e)
        {
            frmTextBox frm = new frmTextBox();
            frm.btnCancel.Visible = false;
            frm.Width = 600;
            frm.Height = 500;
            frm.txtBox.Font = new Font(frm.txtBox.Font.FontFamily, 10);
            string filter = this.lstFFMpegEffects[this.lstEffect.SelectedIndex];
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("FFMPEG AUDIO FILTER'S INFORMATION FROM DOCUMENTATION");
            sb.AppendLine();

            // The file is opened on every click; if it is missing the StreamReader constructor
            // throws.
            using (StreamReader sr = new StreamReader(Application.StartupPath + "\\ffmpeg-audio-effects.txt"))
            {
                String line;

                while ((line = sr.ReadLine()) != null)
                {                   
                    // The marker is removed from each heading line before it is appended.
                    if (line.Contains(" " + filter + "# TOC"))
                    {
                        int pos = line.IndexOf(" " + filter + "# TOC");
                        string left = line.Substring(0, pos);

                        sb.AppendLine(line.Replace("# TOC", ""));
                            
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (line.Contains("# TOC"))
                            {
                                if (!line.StartsWith(left))
                                {
                                    break;
                                }
                                else
                                {
                                    sb.AppendLine(line.Replace("# TOC", ""));
                                }
                            }
                            else
                            {
                                sb.AppendLine(line);
                            }
                        }

                        frm.txtBox.Text = sb.ToString();
                        frm.ShowDialog(this);
                    }
                }
            }            
            frm.Dispose();
        }

        /// <summary>
        /// Grows the form by 70 pixels to show the argument box. Anchors are set to Top only during
        /// the resize so the list, group, buttons and box keep their positions and sizes, then
        /// restored. The form also moves up by 70, stopping at the top of the screen.
        /// </summary>
        private void detailsShowHideControl1_ShowDetails(object sender, EventArgs e)
        {
            var lstEffectAnchor = this.lstEffect.Anchor;
            var grpEffectAnchor = this.grpEffect.Anchor;
            var btnPreviewAnchor = this.btnPreview.Anchor;
            var pgPreviewAnchor = this.pgPreview.Anchor;
            var txtEffectArgsAnchor = this.txtEffectArgs.Anchor;
            var detailsShowHideAnchor = this.detailsShowHide.Anchor;
            var lblEffectTxtAnchor = this.lblEffectTxt.Anchor;
            this.lstEffect.Anchor = AnchorStyles.Top;
            this.grpEffect.Anchor = AnchorStyles.Top;
            this.btnPreview.Anchor = AnchorStyles.Top;
            this.pgPreview.Anchor = AnchorStyles.Top;
            this.txtEffectArgs.Anchor = AnchorStyles.Top;
            this.detailsShowHide.Anchor = AnchorStyles.Top;
            this.lblEffectTxt.Anchor = AnchorStyles.Top;

            this.txtEffectArgs.Height = 70;
            this.txtEffectArgs.Visible = true;
            this.lblEffectTxt.Visible = true;
            this.Height += 70;
            this.Top = Math.Max(0,this.Top - 70);

            this.lstEffect.Anchor = lstEffectAnchor;
            this.grpEffect.Anchor = grpEffectAnchor;
            this.btnPreview.Anchor = btnPreviewAnchor;
            this.pgPreview.Anchor = pgPreviewAnchor;
            this.txtEffectArgs.Anchor = txtEffectArgsAnchor;
            this.detailsShowHide.Anchor = detailsShowHideAnchor;
            this.lblEffectTxt.Anchor = lblEffectTxtAnchor;
        }

        /// <summary>
        /// Shrinks the form by 70 pixels with the same anchor swap to hide the argument box; the
        /// form's top is left where it is.
        /// </summary>
        private void detailsShowHideControl1_HideDetails(object sender, EventArgs e)
        {
            var lstEffectAnchor = this.lstEffect.Anchor;
            var grpEffectAnchor = this.grpEffect.Anchor;
            var btnPreviewAnchor = this.btnPreview.Anchor;
            var pgPreviewAnchor = this.pgPreview.Anchor;
            var txtEffectArgsAnchor = this.txtEffectArgs.Anchor;
            var detailsShowHideAnchor = this.detailsShowHide.Anchor;
            var lblEffectTxtAnchor = this.lblEffectTxt.Anchor;
            this.lstEffect.Anchor = AnchorStyles.Top;
            this.grpEffect.Anchor = AnchorStyles.Top;
            this.btnPreview.Anchor = AnchorStyles.Top;
            this.pgPreview.Anchor = AnchorStyles.Top;
            this.txtEffectArgs.Anchor = AnchorStyles.Top;
            this.detailsShowHide.Anchor = AnchorStyles.Top;
            this.lblEffectTxt.Anchor = AnchorStyles.Top;

            this.txtEffectArgs.Visible = false;
            this.Height -= 70;
            this.lblEffectTxt.Visible = false;

            this.lstEffect.Anchor = lstEffectAnchor;
            this.grpEffect.Anchor = grpEffectAnchor;
            this.btnPreview.Anchor = btnPreviewAnchor;
            this.pgPreview.Anchor = pgPreviewAnchor;
            this.txtEffectArgs.Anchor = txtEffectArgsAnchor;
            this.detailsShowHide.Anchor = detailsShowHideAnchor;
            this.lblEffectTxt.Anchor = lblEffectTxtAnchor;
        }

        /// <summary>
        /// Checking the box opens frmLabels with the current label list; OK replaces the list and
        /// Cancel unchecks the box. Unchecking raises CheckedChanged again, which does nothing
        /// because Checked is false, and leaves lstSelectedLabels as it was.
        /// </summary>
        private void chkApplyEffectsToSelectedLabels_CheckedChanged(object sender, EventArgs e)
        {
            if (chkApplyEffectsToSelectedLabels.Checked)
            {
                frmLabels frm = new frmLabels(this.frmMainOwner, true,this.lstSelectedLabels);
                DialogResult dr = frm.ShowDialog(this);
                if (dr == System.Windows.Forms.DialogResult.OK)
                {
                    this.lstSelectedLabels = frm.SelectedLabels;
                }
                else
                {
                    chkApplyEffectsToSelectedLabels.Checked = false;
                }
            }
        }

        private void detailsShowHide_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// ItemCheck is raised before the check state changes, so the new state is read from
        /// e.NewValue rather than from the list.
        /// </summary>
        private void lstEffect_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            int index = e.Index;
            // Crossfade is exclusive. Checking it unchecks every other effect, and
            // checking any other effect unchecks Crossfade.
            if (e.NewValue == CheckState.Checked && index == (int)EffectType.CrossFade)
            {
                //crossfade
                //do not check other effects
                for (int i = 0; i < this.lstEffect.Items.Count; i++)
                {
                    if (i != index)
                    {
                        // Each of these calls raises ItemCheck with Unchecked as the new value,
                        // which neither branch acts on.
                        lstEffect.SetItemChecked(i, false);
                    }
                }
            }
            else if (e.NewValue == CheckState.Checked)
            {
                // Calling SetItemChecked raises ItemCheck again for Crossfade, but with Unchecked
                // as the new value, so the handler does nothing and does not recurse.
                lstEffect.SetItemChecked((int)EffectType.CrossFade, false);
            }
        }
    }
}
